namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Numbering starts at 1, so 0 names no alert type.
    /// </summary>
    public enum CustomerAlertType
    {
        Generic = 1, //General Alerts and Notifications (Previous First Level).
        Transactional = 2 // Transaction Logs and Credit Card Transactions(Previous Second Level, Third level).
    }

}
