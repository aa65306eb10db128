namespace Com.DraraRia.Platform.Enum
{
    public enum BankRequiredMobileWalletChannelAuthorisationMechanism
    {
        /// <summary>
        /// MPIN = 1 matches no member of the same name in the supported-mechanism enums, where 1 is
        /// DraraRia.
        /// </summary>
        MPIN = 1
    }
}
