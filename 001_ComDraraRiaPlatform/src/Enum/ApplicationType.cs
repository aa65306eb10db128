namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// The numbers 0 and 1 select bank guarantee and standby letter of credit.
    /// </summary>
    public enum ApplicationType
    {
        BG_TYPE = 0, // for Bank Guarantee Application
        SBLC_TYPE = 1 //for Standby letter of credit application
    }
}
