namespace Com.DraraRia.Platform.Enum
{
    public enum DrarariaSupportedAuthenticationMechanism
    {
        /// <summary>
        /// Values 1 to 9 are the same as the first nine values of
        /// DrarariaSupportedAuthorisationMechanism.
        /// </summary>
        DraraRia = 1,
        DS = 2,
        SMA = 3,
        SmartCard = 4,
        ME = 5,
        OTP = 6,
        FP = 7,
        FACE = 8,
        BM = 9
    }
}
