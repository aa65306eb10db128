/*
 * Certificate request states 0 to 7; AWAITINGAUTH is 0 and so the default.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CertificateRequestStatus
    {
        AWAITINGAUTH = 0,
        ACCEPTED = 1,
        PENDING = 2,
        REJECTED = 3,
        REJECTEDBYADMIN = 4,
        RECEIVED = 5,
        REVOKED = 6,
        ERROR = 7
    }
}
