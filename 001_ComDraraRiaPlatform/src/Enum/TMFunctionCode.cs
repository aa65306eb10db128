/*
 * TM function codes banded by hundreds: 1xx for amounts, 200 for the original request, 4xx for
 * reversals, 500 for reconciliation, and 8xx for security and echo test.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum TMFunctionCode
    {
        AmountAccurate = 100,
        AmountEstimated = 101,
        AmountNotSpecified = 108,
        OriginalFinancialRequest = 200,
        FullReversal = 400,
        PartialReversal = 401,
        FinalReconciliation = 500,
        SystemSecurity = 814,
        CommunicationChannelEchoTest = 831
    }
}
