/*
 * RejectedByABS is -1 and the others run 1 to 4, so no member is 0.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum GlobusDocumentStatus
    {
        RejectedByABS = -1,
        Unidentified = 1,
        InProcess,
        Processed,
        Rejected
    }
}
