/*
 * Component transaction kinds; Normal is 0, the default, and 3 and 4 are timeout variants.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ComponentTransactionType
    {
        Normal = 0,
        Reverse = 1,
        Opposite = 2,
        ReverseDueToTimeout = 3,
        OppositeDueToTimeout = 4
    }
}
