/*
 * Shows the success screen after a biometric registration. The navigation query supplies a byte
 * naming the biometric kind, which picks the success text and is stored on the view model. An app
 * property is then set or removed according to the one-login registration flag. Query handling
 * runs only until OnNavigatedTo sets the view model's first-load flag and hides the loader, and
 * the home button leaves the screen.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.BiometricRegistration;
using LorvaVel.Shared;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Resources;
using System.Collections.Generic;

namespace LorvaVel.Corporate.BiometricRegistration
{
    public partial class BiometricRegistrationCompletion : ContentPage, IQueryAttributable
    {
        private BiometricRegistrationCompletionViewModel vm;
        byte authenticationType;
        string supportedBiometricType = "";

        /// <summary>
        /// Hands the page to the view model and binds to it, so view-model logic can act on this
        /// page directly.
        /// </summary>
        public BiometricRegistrationCompletion(BiometricRegistrationCompletionViewModel _vm)
        {
            InitializeComponent();
            vm = _vm;
            vm.RemoveSafeAreaInset(this);
            vm.ContentPage = this;
            BindingContext = vm;
        }
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (!vm.IsLoadedFirstTime)
            {

                // The value is used only when it is stored as a boxed byte; an int with the same
                // number fails the is-check and leaves authenticationType at 0.
                if (query != null && query.ContainsKey("131") && query["131"] is byte)
                {
                    authenticationType = ((byte)query["131"]);



                }
                // Runs even when the key is missing, in which case the switch sees 0.
                InitializeUIElement();
            }
            // Runs on every query application, including ones after the first load.
            RestoreOriginalStatusBarColor();
        }

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);
            if (!vm.IsLoadedFirstTime)
            {
                // Once set, later ApplyQueryAttributes calls skip query parsing and UI setup.
                vm.IsLoadedFirstTime = true;
                AppUtility.BankflexUtilityImpl.HideLoader();
            }

        }


        private void RestoreOriginalStatusBarColor()
        {
            try
            {


                // Any failure, such as a missing dictionary or key or a value that is not a Color,
                // is swallowed, and the status bar keeps its current color.
                statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            }
            catch { }
        }


        public void InitializeUIElement()
        {
            vm.IsButtonEnable = true;
            vm.BiometricAuthType = authenticationType;

            // A value matching none of the three cases leaves supportedBiometricType empty and the
            // success text unchanged.
            switch ((BiometricType)authenticationType)
            {
                case BiometricType.Face:
                    supportedBiometricType = "1651";
                    successMessage.Text = BankFlexResx.faceid_registered_successfully;
                    break;
                case BiometricType.Fingerprint:
                    supportedBiometricType = "1332";
                    successMessage.Text = BankFlexResx.fingerprint_registered_successfully;
                    break;
                case BiometricType.BM:
                    successMessage.Text = BankFlexResx.biometric_registered_successfully;
                    supportedBiometricType = "1652";
                    break;
            }
            // .Result blocks the calling thread until the database task completes.
            if (AppUtility.OneLoginUserBiometricRegistrationStatus)
                AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("2583", "TRUE");
            else
             AppUtility.GetDatabaseAsync().Result.CheckAndRemoveAppProperty("2583");

        }
        void btnHome_Clicked(System.Object sender, System.EventArgs e)
        {
            // Continues only when EventDebouncer.ShouldBounce returns true for this button's Id.
            if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;
            AppUtility.IsNewDevice = false;


            AppUtility.BankflexUtilityImpl?.LaunchPageAfterInstall(false);
        }
    }


}
