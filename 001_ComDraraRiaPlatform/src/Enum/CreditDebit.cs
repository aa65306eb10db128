/*
 * Credit or debit marker; None is 0, the default, and Business is 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CreditDebit
    {
        None = 0,
        Credit = 1,
        Debit = 2,
        Business = 3
    }
}
