namespace Bank_SeldaVel.Common.Constant
{
    /// <summary>
    /// Modes and actions of the international bulk-payment screen (the Type it passes around and
    /// the pop-up action it switches on), and the country of its sample file.
    /// </summary>
    public static class PageConstant
    {
        public const string New = "New";
        public const string Edit = "Edit";
        public const string Reset = "Reset";
        public const string FromScratch = "FromScratch";
        public const string Upload = "Upload";
        public const string UploadedFile = "UploadedFile";
        public const string Validate = "Validate";
        public const string Cancel = "Cancel";
        public const string Done = "Done";
        public const string IndicativeExchangeRate = "IndicativeExchangeRate";
        public const string Malaysia = "Malaysia";
    }
}
