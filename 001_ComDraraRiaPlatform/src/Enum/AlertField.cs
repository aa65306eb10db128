/*
 * Fields an alert can be based on, numbered 1 to 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AlertField
    {
        Service =1,
        Status = 2,
        AmountForService=3
    }
}
