namespace Com.DraraRia.Platform.Enum
{
    public enum BankRequiredPersonalChannelAuthorisationMechanism
    {
        /// <summary>
        /// 2, 6, 10 and 13 match the same names in DrarariaSupportedAuthorisationMechanism.
        /// </summary>
        DS = 2,
        OTP = 6,
        TOKEN = 10,
		PIN = 13
    }
}
