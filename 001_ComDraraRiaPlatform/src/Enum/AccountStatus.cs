/*
 * Account states; ACTIVE is 0, so a default AccountStatus reads as active.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AccountStatus
    {
        ACTIVE = 0,
        INACTIVE = 1
    }
}
