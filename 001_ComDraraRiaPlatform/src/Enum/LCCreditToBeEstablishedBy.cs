/*
 * Who establishes the credit; None is 0 and the default.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum LCCreditToBeEstablishedBy
    {
        None,

        Buyer,

        Intermediary
    }
}
