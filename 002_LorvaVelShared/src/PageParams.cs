namespace LorvaVel.Shared
{
    /// <summary>
    /// Navigation slots of the completion pop-ups (NavigationParamConstants numbers), written as
    /// $"{(int)PAGE_PARAMS.X}". STATUS carries the MTCN text and BFD the transaction row.
    /// </summary>
    public enum PAGE_PARAMS
    {
        BFD = 34,
        IsMTCNVisible = 165,
        TransactionMessage = 166,
        TransactionMessageFooter = 167,
        TransferStatusIcon = 168,
        STATUS = 188
    }

    /// <summary>
    /// Back-end field codes (DeviceConstants) of a transaction row and of the transaction
    /// download request, written as $"{(int)IN_PARAMS.X}".
    /// </summary>
    public enum IN_PARAMS
    {
        Amount = 1036,
        ApproxAmount = 1036,
        BeneAccountNo = 1031,
        Currency = 1043,
        ReferenceNo = 1060,
        Tokens = 1061,
        FromAccount = 1078,
        FileFormat = 1284,
        Description = 1410,
        Status = 1473,
        BeneName = 1509,
        MTCN = 2230
    }

    /// <summary>Field codes of the file row (bundle 25) a download returns.</summary>
    public enum RESPONSE_PARAMS
    {
        STMEClass = 1017,
        FILE_NAME = 1407,
        FILE_CONTENT = 1432
    }
}
