/*
 * Authentication kinds from None (0, the default) to ResetPassword (4).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AuthenticationType
    {
        None = 0,
        Password = 1,
        OTP = 2,
        LoginId = 3,
        ResetPassword = 4
    }

}
