/*
 * Purposes of a clearing mode transaction, INQUIRY (1) and TRANSFER (2).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ClearingModeEMATransactionPurpose
    {
        INQUIRY = 1,
        TRANSFER = 2
    }
}
