/*
 * Draft timing kinds, Sight (1) and Usuance (2); 0 has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum DraftAtType
    {
        Sight = 1,
        Usuance = 2
    }

}
