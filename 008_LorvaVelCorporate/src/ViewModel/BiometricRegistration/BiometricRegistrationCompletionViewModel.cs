using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.BiometricRegistration
{
    /// <summary>
    /// Shown when biometric registration completes. It only sets the header.
    /// </summary>
    public class BiometricRegistrationCompletionViewModel : ViewModelBase
    {
        /// <summary>The biometric kind being registered (BiometricType as a byte).</summary>
        public byte BiometricAuthType { get; set; }
        public BiometricRegistrationCompletionViewModel()
        {
            HeaderText = DraraRiaResx.biometric_reg_lbl;
        }
    }
}
