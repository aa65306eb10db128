/*
 * Marks files as outgoing (1) or incoming (2); a default 0 names neither.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum FileDirection
    {
        Out = 1,
        In = 2,
    }
}
