/*
 * Payment document kinds with explicit codes that are not contiguous, from 1 to 70; only the nine
 * listed numbers have names.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum PaymentDocumentType
    {
        PaymentOrder = 1,

        CollectionOrder = 2,

        PaymentRequest = 3,

        Invoice = 6,

        AccountingNote = 11,

        CashMoneyOrder = 47,

        CashCollectionOrder = 51,

        PaymentNote = 66,

        PaymentOrderInForeignCurrency = 70
    }
}
