/*
 * LC kinds numbered implicitly: Commercial 0, StandBy 1, RedClause 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum LCType
    {
        Commercial,

        StandBy,

        RedClause
    }
}
