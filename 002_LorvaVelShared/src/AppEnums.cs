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

        /// <summary>What the PIN pad is for; travels as navigation value "8" (a byte, 1 by default).</summary>
        public static class PinPadFlavor
        {
            public const byte AUTHENTICATE = 1;
            public const byte REVIEW = 2;
            public const byte CONFIRM = 3;
        }

        /// <summary>How a transaction OTP is delivered (AppUtility.PasswordDeliveryMethod).</summary>
        public enum TransactionOTPDeliveryMethods
        {
            SMS = 1,
            EMAIL = 2
        }
    }
}
