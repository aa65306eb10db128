/*
 * Biller properties: VENDOR_ID (1) and five invoice-verification choices, one of which skips
 * verification.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BillerProp
    {
        VENDOR_ID = 1,
        VERIFY_ONLY_INVOICE = 2,
        VERIFY_INVOICE_WITH_AMOUNT = 3,
        INVOICE_VERIFICATION_NOT_REQUIRED = 4,
        VERIFY_INVOICE_WITH_AMOUNT_AND_CURRENCY = 5,
        VERIFY_INVOICE_WITH_CURRENCY = 6
    }
}
