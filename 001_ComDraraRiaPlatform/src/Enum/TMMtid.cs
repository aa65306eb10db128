/*
 * TM message type ids in request and response pairs, each response ten above its request, for
 * example 1200 and 1210. 1521 is the repeat of 1520.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum TMMtid
    {
        BalanceEnquiryAndTxn = 1100,
        BalanceEnquiryAndTxnResponse = 1110,
        FinancialMessage = 1200,
        FinancialMessageResponse = 1210,
        Reversal = 1420,
        ReversalResponse = 1430,
        Reconciliation = 1520,
        ReconciliationRepeat = 1521,
        ReconciliationResponse = 1530
    }
}
