namespace LorvaVel.Base.Common
{
    /// <summary>Application-wide settings and constants.</summary>
    public static class GlobalSettings
    {
        /// <summary>
        /// Biometric sign-up texts and results. A biometric result is one of the
        /// SupportedBiometricType* prefixes followed by the hash.
        /// </summary>
        public static class ApplicationConstants
        {
            public const string WFAActivateBiometrics = "WFAActivateBiometrics";
            public const string AppDisableBiometricError = "AppDisableBiometricError";
            public const string AppSuccessfullyAuthenticated = "AppSuccessfullyAuthenticated";
            public const string AppSuccessfullyAuthenticatedLocal = "AppSuccessfullyAuthenticatedLocal";

            public const string SupportedBiometricTypeBiometricAuthenticationHash = "BiometricAuthenticationHash:";
            public const string SupportedBiometricTypeFacial = "Facial:";
            public const string SupportedBiometricTypeFingerprint = "Fingerprint:";

            public const string BiometricAuthenticationHash = "BiometricAuthenticationHash";
            public const string Facial = "Facial";
            public const string Fingerprint = "Fingerprint";
            public const string None = "None";
        }
    }
}
