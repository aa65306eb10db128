/*
 * Two instruction kinds: ISSUE is 0 and REQUEST is 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum InstructionTypeBG
    {
        ISSUE,
        REQUEST
    }
}
