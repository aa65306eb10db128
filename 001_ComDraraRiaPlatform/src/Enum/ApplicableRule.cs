/*
 * Rule codes 0 to 4 with NONE as the default; BGRule repeats these names and values.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ApplicableRule
    {
        NONE = 0,
        ISPR = 1,
        UCPR = 2,
        URDG = 3,
        OTHR = 4
    }
}
