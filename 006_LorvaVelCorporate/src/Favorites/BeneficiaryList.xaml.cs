using LorvaVel.Shared;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.Favorites;

public partial class BeneficiaryList : ContentPage, IQueryAttributable
{
    // ProcessCreateAuthResult is NewBeneficiary's create step (NewBeneficiary.xaml.cs calls it; it
    // reads vm.CurrentAuthorisationMechanism and PerformOTP/PinAuthorisation, which only a create page
    // has); nothing in BeneficiaryList calls it, so it stays here out of the build.
#if BENEFICIARYLIST_NEWBENEFICIARY_CODE
    #region Private Methods
    /// <summary>
    /// Runs after a create call that may need authorisation. Only a response entry whose "1017"
    /// field is "78" starts authorisation; with none, the page input is re-enabled instead.
    /// </summary>
    private void ProcessCreateAuthResult(IList<BFDictionary<string, string>>? parsedResponse)
    {
        if (parsedResponse.Any(x => x["1017"].Equals("78")))
        {
            var authDB = parsedResponse.First(x => x["1017"].Equals("78"));
            // "1237" holds the allowed mechanisms separated by ';', e.g. "FP;PIN" splits into two
            // entries.
            var authMechs = authDB["1237"].Split(';');
            // OTP as the sole mechanism skips the popup entirely and goes straight to
            // one-time-code entry.
            if (authMechs.Count() == 1 && authMechs[0].Equals("OTP"))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    PerformOTPAuthorisation("1230");
                });
                return;
            }
            var db = AppUtility.GetDatabaseAsync().Result;
            var currentAuthMech = vm.CurrentAuthorisationMechanism;
            // A mechanism already chosen on the view model is kept. Fingerprint is picked only if
            // a fingerprint hash is stored for the lower-cased logon key; otherwise PIN is used
            // when allowed.
            if (string.IsNullOrWhiteSpace(currentAuthMech) && authMechs.Contains("FP") && !string.IsNullOrEmpty(db.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower())))
            {
                currentAuthMech = "1332";
            }
            else if (string.IsNullOrWhiteSpace(currentAuthMech) && authMechs.Contains("PIN"))
            {
                currentAuthMech = "1827";
            }
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
                // The screenshot is taken after the loader is hidden, so the loader does not
                // appear in the blurred background.
                var imgBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                authorisationMechanism!.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                authorisationMechanism.ImgBAr = imgBytes;
                authorisationMechanism.BlurImage = true;
                authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                authorisationMechanism!.StatusBarColor += ChangeStatusBarColor;
                authorisationMechanism.AuthorisationBundle = authDB;
                // With PIN as the only usable method, PIN entry opens directly instead of showing
                // the chooser popup.
                if (!authorisationMechanism.IsOtpAvailable && !authorisationMechanism.IsBiometricAvailable && !authorisationMechanism.IsDigipassAvailable && "1827".Equals(currentAuthMech))
                {
                    PerformPinAuthorisation("1827");
                }
                else
                {
                    authorisationMechanism.IsVisible = true;
                }
            });
        }
        else
        {
            vm.IsInputTransparent = false;
        }
    }
    #endregion
#endif

    #region Event Handlers
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

    }
    private void OuterAreaTapGestureRecognizer(object sender, EventArgs e)
    {
        AppUtility.AppImpl.HideKeyboard();
    }
    #endregion
}
