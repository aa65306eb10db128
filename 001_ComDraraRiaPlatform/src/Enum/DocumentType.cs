namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// The values have gaps, for example 6, 11, 47, 51 and 70, so each member keeps the code
    /// written beside it.
    /// </summary>
    public enum DocumentType
    {
        PaymentOrder = 1,
        CollectionOrder = 2,
        paymentRequest = 3,
        InvoiceBill = 6, // DNA Code
        AccountingNote = 11,
        CashMoneyOrder = 47, //Cash Receive Voucher
        CashCollectionOrder = 51, // Cash Payment Voucher
        PaymentOrderForeignCurrency = 70 // Payment Order Foreign Currency 
    }

}
