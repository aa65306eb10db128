namespace LorvaVel.Shared.Common
{
    /// <summary>
    /// Back-end field codes (DeviceConstants) under the names the instruction-maintenance screen
    /// uses, plus the app-property keys of a transfer in progress.
    /// </summary>
    public static class PropertyIDs
    {
        /// <summary>The bundle type of a response row (DATA_BUNDLE_NAME).</summary>
        public const string ResponseCode = "1017";
        /// <summary>The bundle type of a request row; see ChannelIds.</summary>
        public const string ChannelId = "1017";
        /// <summary>SERVICE_NAME.</summary>
        public const string ServiceType = "1253";
        public const string ReturnBankBranch = "2154";

        // Instruction rows.
        public const string InstructionIdentifier = "1439";
        public const string InstructionIdentifierCreditCard = "1440";
        public const string InstructionShortDescription = "1067";
        public const string CustomArrangementOwnerName = "1297";
        public const string BankArrangmentIdentifier = "1078";
        public const string TransactionStatus = "1066";
        public const string TransactionStatusDateTime = "1046";
        public const string LanguageCode = "1414";
        public const string PayeeType = "1453";
        public const string UserName = "1509";

        // App properties of a transfer in progress.
        public const string CustomArrangementIdentifierCorporate = "CustomArrangementIdentifierCorporate";
        public const string XferCurrencyBalance = "XferCurrencyBalance";
        public const string XferUserName = "XferUserName";
        public const string XferPromoCode = "XferPromoCode";
        public const string XferDescriptionOfTransfer = "XferDescriptionOfTransfer";
    }

    /// <summary>
    /// The request bundle the corporate channel sends under PropertyIDs.ChannelId: a generic-data
    /// bundle (GENERIC_DATA_DATA_BUNDLE).
    /// </summary>
    public static class ChannelIds
    {
        public const string Corporate = "62";
    }

    /// <summary>Response bundle types (values of PropertyIDs.ResponseCode).</summary>
    public static class ReponseIndicators
    {
        public const string RemoveInstructionSuccessful = "43";
        public const string CurrencyRates = "46";
        public const string InstructionDetails = "22";
    }
}
