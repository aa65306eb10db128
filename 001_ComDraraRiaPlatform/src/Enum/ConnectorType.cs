namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Connector Type
    /// This is the type of connectors
    /// </summary>
    public enum ConnectorType
    {
        /// <summary>
        /// Numbers have gaps, for example from 7 to 11 and from 26 to 40, so each member keeps its
        /// own code.
        /// </summary>
        Default = 0,
        FileRead = 3,
        FileWrite = 4,
        DBFFileRead = 5,
        TXNWrite = 7,
        BFCore = 11,
        SWIFT = 17,
        Bank_ISO20022 = 26,
        DALNEVAN_Api = 40,
        FlexCubeWSConnector = 41,
        OpenShiftConnector=42,
        RenriNex_XERO = 43
    }
}
