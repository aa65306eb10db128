namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// These numbers match the DrarariaSupportedAuthorisationMechanism values with the same names,
    /// so casting between the two keeps the meaning.
    /// </summary>
    public enum BankRequiredCorporateChannelAuthorisationMechanism
    {
        OTP=6,
        FACE=8,
        FP=7,		
        BM=9
    }
}
