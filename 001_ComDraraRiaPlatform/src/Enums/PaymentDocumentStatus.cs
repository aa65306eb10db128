/*
 * Status values for payment documents, with All as 0 and RejectedByABS as -1.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum PaymentDocumentStatus
    {
        All = 0,
        RejectedByABS = -1,
        /// <summary>
        /// Values run from 1 here to 25 for Stopped; the first four match GlobusDocumentStatus, but
        /// AwaitingOTP is 5, not the 0 used in FinancialTransactionStatus.
        /// </summary>
        Unidentified = 1,
        InProcess,
        Processed,
        Rejected,
        AwaitingOTP,
        Scheduled,
        Deleted,
        Expired,
        Saved,
        AuthorizationInProcess,
        Cancelled,
        Opened,
        WithdrawalInProgress,
        Matured,
        Template,
        AwaitingFriendAcceptance,
        Closed,
        CardAtBranch,
        CardPickedUp,
        RequestInProcess,
        RequestDeclined,
        RequestAccepted,
        PartialProcessed,
        Removed,
        Stopped,
    }
}
