namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Inactive is 0, so a new customer record with no status set reads as inactive.
    /// </summary>
    public enum CustomerStatus
    {
        Inactive = 0, //(New State for Channel Admin to Configure - CIB,PIB,SMS, EASI)
        Active = 1,
        Suspended = 2,//Restore will be in Active State
        AutoSuspended = 3,
        Unsubscribed = 4
    }
}
