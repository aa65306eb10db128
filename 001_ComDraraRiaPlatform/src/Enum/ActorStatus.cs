/*
 * Lifecycle states of an actor; Deleted is 0, so an uninitialised ActorStatus reads as Deleted.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ActorStatus
    {
        Deleted = 0,
        Active = 1,
        AwaitingOTP = 2,
        OTPLocked = 3,
        ResetPassword = 4,
        AwaitingCertificate =5,
        PasswordOTPLocked = 6,
        PendingSecurity =7
    }
}
