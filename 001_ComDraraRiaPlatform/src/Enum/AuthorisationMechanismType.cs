namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Sms is 3 here but 12 in DrarariaSupportedAuthorisationMechanism, so values cannot be cast
    /// between the two types.
    /// </summary>
    public enum AuthorisationMechanismType
    {
        None = 0,
        TOKEN = 1,
        UsbAuthorisation = 2,
        Sms = 3
    }
}
