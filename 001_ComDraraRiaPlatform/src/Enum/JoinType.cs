/*
 * Logical join kinds: And is 1 and Or is 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum JoinType
    {
        And = 1,

        Or = 2
    }
}
