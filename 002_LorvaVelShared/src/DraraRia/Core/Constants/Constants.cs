namespace DraraRia.Core.Constants
{
    /// <summary>
    /// Authorisation actions, the texts of the "nothing selected" alert of the authorisation
    /// list, and the day-precision format the date picker compares dates in.
    /// </summary>
    public static class Constants
    {
        public const string APPROVE = "APPROVE";
        public const string DECLINE = "DECLINE";
        public const string WITHDRAW = "WITHDRAW";
        public const string ALERT_TITILE_TEXT = "Alert";
        public const string ALERT_BUTTON_TEXT = "OK";
        public const string SupportedDateFormat = "dd/MM/yyyy";
    }
}
