namespace LorvaVel.Shared.Constants
{
    /// <summary>Fields of instruction rows the authorisation filters read (DeviceConstants).</summary>
    public static class FoundationIdConstants
    {
        /// <summary>INSTRUCTION_TYPE.</summary>
        public const string NEW_USER_ACTIVITY_TYPE = "1444";
        /// <summary>INSTRUCTION_STATUS.</summary>
        public const string RESPONSE_STATUS = "1473";
    }
}
