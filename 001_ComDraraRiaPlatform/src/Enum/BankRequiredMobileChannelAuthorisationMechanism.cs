namespace Com.DraraRia.Platform.Enum
{
    public enum BankRequiredMobileChannelAuthorisationMechanism
    {
        /// <summary>
        /// 7, 8, 10 and 13 match the same names in DrarariaSupportedAuthorisationMechanism.
        /// </summary>
        FP = 7,
        FACE = 8,
        TOKEN = 10,
        PIN = 13
    }
}
