namespace LorvaVel.Shared
{
    /// <summary>Two-letter ISO language codes of the app's languages.</summary>
    public static class StringConstants
    {
        public const string STRING_ENGLISH = "en";
        public const string STRING_KHMER = "km";
        public const string STRING_CHINESE = "zh";
        public const string STRING_FRENCH = "fr";
        public const string STRING_LAOS = "lo";
    }
}
