/*
 * Two uppercase transfer kinds, MULTI as 0 and PROLL as 1.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum TransferMultipleTypes
    {
        MULTI,
        PROLL
    }
}
