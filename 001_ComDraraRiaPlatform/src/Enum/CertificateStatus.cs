/*
 * Certificate states 1 to 7; no member is 0, the default value.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CertificateStatus
    {
        Active = 1,
        Inactive = 2,
        Expired = 3,
        Revoked = 4,
        Invalid = 5,
        AuthorizationInProcess = 6,
        Rejected = 7
    }
}
