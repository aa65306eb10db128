/*
 * Referral outcomes; Cleared is 0 and so the default value.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ApplicationReferralStatus
    {
        Cleared = 0,
        Decline = 1,
        Pending = 2
    }
}
