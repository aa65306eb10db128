namespace LorvaVel.Shared
{
    /// <summary>Enumerations shared by the screens.</summary>
    public static class AppEnums
    {
        /// <summary>
        /// Which flow a completion screen closes back to; its name travels as navigation value
        /// "74".
        /// </summary>
        public enum CloseNavigationIdentifier
        {
            ownaccounttransfer
        }

        /// <summary>The level that leads a message sent to the server's device log.</summary>
        public enum LogLevelType
        {
            APP_EXCEPTION
        }
    }
}
