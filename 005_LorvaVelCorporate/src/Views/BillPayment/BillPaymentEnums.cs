namespace LorvaVel.Corporate.Views.BillPayment;

// The biller's invoice-validation codes (1881, read into BillPaymentMerchantFieldListModel.InvoiceValidation)
// and user-amount code (1880) as BillPaymentMerchantInfo compares them. Absent from the tree; the values
// follow the page's own literal comparisons: "3" sends the typed amount (1036) with the invoice
// look-up and looks the invoice up again when the amount changes.

/// <summary>What the invoice look-up does for a biller.</summary>
public enum enumInvoiceValidationActions : byte
{
    NoValidation = 0,
    CaptureInvoice = 1,
    AmountDue = 3,
}

/// <summary>How the biller's invoice is validated.</summary>
public enum InvoiceValidation
{
    Directly = 1,
    Pending = 2,
    Validate = 3,
    StaticEntry = 6,
}

/// <summary>The phase in which the invoice is validated.</summary>
public enum InvoiceValidationPhase
{
    PostpaidDetailsValidation = 3,
}

/// <summary>Biller payment codes.</summary>
public static class BillerPayment
{
    /// <summary>Who sets the amount (1880).</summary>
    public enum UserAmount
    {
        BILLERLIMIT = 0,
    }
}
