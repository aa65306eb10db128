namespace LorvaVel.Corporate.ViewModel.Pin
{
    /// <summary>
    /// The multi-factor verification's attempts. VerifyPhone resets them once the bank has
    /// registered an ID verification (VERIFY_CNIC) or an account completion (COMPLETE_ACCOUNT).
    /// </summary>
    public class MFAVerificationViewModel : ViewModelBase
    {
        /// <summary>The verification attempts made since the last reset.</summary>
        public static int MFAAttempts { get; private set; }

        public static void ResetMFAAttempts()
        {
            MFAAttempts = 0;
        }
    }
}
