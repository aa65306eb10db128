/*
 * Five exception categories, numbered 0 to 4 in declaration order.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum ExceptionSeverity
    {
        Runtime,
        Technical,
        Business,
        Framework,
        Validation
    }
}
