using LorvaVel.Corporate.ViewModel.QueueRequest;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.QueueRequest;

/// <summary>
/// The <c>BranchQueueRequestReview.xaml.cs</c> partial class file for Corporate 
/// application for displaying the Queue request confirmation screen.
/// </summary>
public partial class BranchQueueRequestReview : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    internal BranchQueueRequestReviewViewModel vm;
    internal VMPaymentConfirmation _detail;
    internal ContentPage _page;
    internal bool isPinSelected = false;
    BFDictionary<string, string> branchQueueRequestModel;
    public BranchQueueRequestReview(BranchQueueRequestReviewViewModel _vm)
    {
        InitializeComponent();

        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;

        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime is set only in OnNavigatedTo, so query attributes applied again when
        // the page reappears do not reload the model or attach the popup handlers a second time.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Each key is read only when it exists and holds the expected type; otherwise the
                // view model keeps its current value.
                if (query.ContainsKey("62") &&
                    query["62"] is VMPaymentConfirmation)
                {
                    vm.PaymentConfirmationModel = (VMPaymentConfirmation)query["62"];
                }

                if (query.ContainsKey("5") &&
                    query["5"] is BFDictionary<string, string>)
                {

                    // assign map here
                    branchQueueRequestModel = query["5"] as BFDictionary<string, string>;

                }

                // PaymentMap is required later: GetAuthorisationMechanism reads its "1070" entry
                // and PerformCreation sends the map itself to the service.
                if (query.ContainsKey("153") &&
                    query["153"] is BFDictionary<string, string>)
                {
                    //gets the payments map
                    vm.PaymentMap = query["153"] as BFDictionary<string, string>;
                }
            }

            // This runs before the first navigation completes, so the values it copies are in
            // place when the page is first drawn.
            InitializeUIElement();
        }

        // Runs on every application of query attributes, so the status bar colour is reset each
        // time, not only on first load.
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The loader shown by the previous screen is hidden only on the first arrival, together
        // with setting the flag that gates first-time initialisation.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary or "lipstick" entry is ignored, and the status bar
            // keeps the colour set in the XAML.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        if (branchQueueRequestModel != null)
        {
            vm.Amount = branchQueueRequestModel["Amount"];
            vm.TransactionDate = branchQueueRequestModel["TransactionDate"];
            vm.Currency = branchQueueRequestModel["Currency"];
            vm.DisplayDate = branchQueueRequestModel["DisplayDate"];
            vm.DisplayTime = branchQueueRequestModel["DisplayTime"];
        }

        // These are += subscriptions, so each extra call would make the popup invoke every handler
        // once more; the first-load gate keeps it to one.
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
    }

    /// <summary>
    /// Overrides the default back button 
    /// </summary>
    /// <returns>
    /// Bool
    /// Success : true 
    /// Failure : false
    /// </returns>
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press; the page is left only through the outer
        // tap handler.
        return true;
    }


    /// <summary>
    /// Event Handler for the OnAppearing Lifecycle function
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (BindingContext != null)
        {
            vm = BindingContext as BranchQueueRequestReviewViewModel;
        }
        ConfirmationPanel.DataSource = _detail;

        if (!_isInitialised)
        {
            _isInitialised = true;
        }

        // Both panels are made visible again on every appearance, including a return from the PIN
        // page.
        ConfirmationPanel.IsVisible = true;
        redBox.IsVisible = true;
    }

    /// <summary>
    /// Event Handler for the Button Clicked event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Button_Clicked(object sender, EventArgs e)
    {
        var id = ((Button)sender).Id.ToString();
        // The click goes ahead only when the debouncer allows it for this button's id, so rapid
        // repeat taps do not start several authorisation requests.
        if (!EventDebouncer.ShouldBounce(id))
        {
            return;
        }

        /// Set ContentPage to null before navigating to different screens
        _page = null;

        GetAuthorisationMechanism();
    }
    /// <summary>
    /// Method initiates getting the authorization mechanism.
    /// </summary>
    private async void GetAuthorisationMechanism()
    {
        /// Display the loader 
        AppUtility.DrarariaUtilityImpl?.ShowLoader(Shared.Resources.DraraRiaResx.loading_msg);

        /// transactionInputMapArray map with the values
        var transactionInputMapArray = new ObservableCollection<Dictionary<string, string>>();
        // This map only asks which authorisation mechanisms apply to this request; the request
        // itself is sent later from PerformCreation.
        var transactionInputMap = new BFDictionary<string, string>
        {
            { "1017", "62" },
            { "1253", "BRANCH_QUEUE_REQUEST" },
            { "1171", vm.Amount },
            { "1216", vm.Currency },
            { "1070", vm.PaymentMap["1070"] },
            { "1061", string.Empty },
            { "1309", "N" }
        };
        transactionInputMapArray.Add(transactionInputMap);

        // The loader shown above is hidden in the result handler, which also handles the case
        // where the service returns an error.
        NativeMBGetAuthorisationMechanismResult(await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(transactionInputMapArray));
    }
    /// <summary>
    /// method initiates after get the NativeMBGetAuthorisationMechanism result
    /// </summary>
    /// <param name="rlist"></param>
    public void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<string, string>> rlist)
    {
        var rootList = rlist;

        /// Hide the loader 
        AppUtility.DrarariaUtilityImpl?.HideLoader();

        // Nothing further happens unless the response passes the exception check, and only the
        // entry whose "1017" value is "78" is used.
        if (Utility.CheckForException(rootList, this))
        {
            /// Checking for the status response having status = "Success"
            if (rootList.Any(x => x["1017"].Equals("78")))
            {
                /// Authorization mechanism fetched from the above map
                var authDB = rootList.First(x => x["1017"].Equals("78"));

                // The mechanisms arrive as one ';'-separated string, for example "FP;PIN" gives
                // two entries and "PIN" gives one.
                var available_Authmech_List = (authDB["1237"]).Split(';');

                // When PIN is the only mechanism, the chooser popup is skipped and the PIN page
                // opens at once.
                if (available_Authmech_List.Count() == 1 && available_Authmech_List[0].Equals("PIN"))
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        PerformPinAuthorisation("1827");
                    });
                    return;
                }

                var currentAuthMech = vm.CurrentAuthorisationMechanism;

                // .Result blocks the calling thread until the database is available.
                var db = AppUtility.GetDatabaseAsync().Result;
                /// If the current authorization mechanism is not set we set the authorisation mechanism to "FP" as it is the first authorisation mechanism.
                if (string.IsNullOrWhiteSpace(currentAuthMech) && available_Authmech_List.Contains("FP") &&
                    !string.IsNullOrEmpty(db.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower())))
                {
                    // Fingerprint becomes the default only when the server allows it and a
                    // fingerprint hash is stored for this logon key.
                    currentAuthMech = "1332";
                }
                else if (string.IsNullOrWhiteSpace(currentAuthMech) && available_Authmech_List.Contains("PIN"))
                {
                    // PIN is the fallback default when nothing is chosen yet and the server allows
                    // it.
                    currentAuthMech = "1827";
                }

                // Popup properties are set on the main thread because this method can run after an
                // await that does not resume on it.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // hide the loader
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                    // Based on the screen fetch the image and assigne it to the authorisation mechanism for the background image
                    var ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    // Blur screen bckground
                    authorisationMechanism.BGColor = (Microsoft.Maui.Graphics.Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    // The screen is captured before the popup is shown, so the blurred background
                    // is the review screen without the popup over it.
                    authorisationMechanism.ImgBAr = ImgBAr;
                    authorisationMechanism.BlurImage = true;

                    // Displaying the authorisation details
                    authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                    authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                    authorisationMechanism.AuthorisationBundle = authDB;

                    // When the popup has no OTP, biometric or Digipass option and PIN is the
                    // chosen mechanism, it is skipped and the PIN page opens directly.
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
        }
    }
    /// <summary>
    /// The page is kept in _page so that errors from the request are shown over the PIN page while
    /// it is open.
    /// </summary>
    private void NavigateToPin()
    {
        /// Push the pin detection Page
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, 1, "", "1230");
    }
    /// <summary>
    /// Method called from pin detection method
    /// </summary>
    /// <param name="pinCode"></param>
    /// <param name="authenticationType"></param>
    /// <param name="onError"></param>
    private void PerformPinAuthorisation(string pinCode, string authenticationType, System.Action onError)
    {
        /// Perform Pin Authorisation
        AppUtility.DrarariaUtilityImpl?.ShowLoader(Shared.Resources.DraraRiaResx.loading_msg);
        // The error callback is also stored on the view model, so it can still be reached after
        // this call returns.
        vm.OnError = onError;
        PerformCreation(pinCode, authenticationType, onError);
    }
    /// <summary>
    ///  Method to call finterprint Authorisation
    /// </summary>
    /// <param name="authorizationMechanism"></param>
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        var fingerprinthashtext = string.Empty;

        // setting the authentication type for data to be submitted to trigger the transaction
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // An unmatched mechanism leaves the hash text empty at this point.
        switch (authorizationMechanism)
        {
            case "1651":
                fingerprinthashtext = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                fingerprinthashtext = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                fingerprinthashtext = AppUtility.UserBiometricHashKey;
                break;
        }

        if (await vm.PerformFingerprintAuthentication(authorizationMechanism, fingerprinthashtext))
        {
            authorisationMechanism.IsVisible = false;
            /// Perform Pin Authorisation
            AppUtility.DrarariaUtilityImpl?.ShowLoader(Shared.Resources.DraraRiaResx.loading_msg);
            // Biometric success sends the request with a null PIN code, and no PIN page is pushed,
            // so isPinSelected stays false.
            PerformCreation(null, null, null);
        }
    }
    /// <summary>
    /// Method to call Pin Authorization
    /// </summary>
    private void PerformPinAuthorisation()
    {

    }
    /// <summary>
    /// Method to call DIgipass Authorisation 
    /// </summary>
    /// <param name="authorizationMechanism"></param>
    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        // Marks that a PIN page is being pushed, so the success handler knows to pop it.
        isPinSelected = true;
        // setting the authentication type for data to be submitted to trigger the transaction
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }
    /// <summary>
    /// Method to call Pin Authorisation
    /// </summary>
    /// <param name="authorizationMechanism"></param>
    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        // setting the authentication type for data to be submitted to trigger the transaction
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        isPinSelected = true;
        NavigateToPin();
    }
    /// <summary>
    ///  Method to perform pin creation
    /// </summary>
    /// <param name="pinCode"></param>
    /// <param name="authenticationType"></param>
    /// <param name="onError"></param>
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        /// Collected Data Maps into the list and sending to service
        var transactionInputMapArray = new ObservableCollection<Dictionary<string, string>>();

        // The writes below go into vm.PaymentMap itself, so a later attempt starts from the values
        // this attempt left behind.
        var transactionInputMap = vm.PaymentMap;
        transactionInputMap["1496"] = AppUtility.UserFingerprintHashKey;
        transactionInputMap["1654"] = AppUtility.UserFaceIdHashKey;
        transactionInputMap["1653"] = AppUtility.UserBiometricHashKey;
        transactionInputMap["1233"] = vm.SelectedAuthenticationType;

        // Removing the keys first makes each attempt replace any PIN values left from an earlier
        // attempt.
        transactionInputMap.Remove("1626");
        transactionInputMap.Remove("1625");
        transactionInputMap.Add("1626", pinCode);
        transactionInputMap.Add("1625", string.Empty);
        transactionInputMapArray.Add(transactionInputMap);

        NativeMBPerformBranchQueueRequestResult(await AppUtility.WebServiceManager.NativeMBPerformBranchQueueRequestAsync(transactionInputMapArray));

    }
    /// <summary>
    /// Method after create HB_API service 
    /// </summary>
    /// <param name="rlist"></param>
    public void NativeMBPerformBranchQueueRequestResult(IList<BFDictionary<string, string>> rlist)
    {
        // Errors are shown over the PIN page while it is open, and over this page otherwise.
        if (Utility.CheckForException(rlist, _page == null ? this : _page))
        {

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The PIN page pushed by NavigateToPin is popped before the success popup is
                // shown, and the flag is cleared so a later biometric success does not pop this
                // page.
                if (isPinSelected)
                {
                    Navigation.PopAsync();
                    isPinSelected = false;
                }
                authorisationMechanism.IsVisible = false;
                // The capture is taken after the authorisation popup is hidden, so it does not
                // appear in the blurred background.
                var ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                AlertPopUpCtrl.BGColor = (Microsoft.Maui.Graphics.Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                AlertPopUpCtrl.ImgBAr = ImgBAr;
                AlertPopUpCtrl.BlurImage = true;
                AlertPopUpCtrl.PopupContent = Shared.Resources.DraraRiaResx.request_queue_success_msg;
                AlertPopUpCtrl.IsVisible = true;
                AppUtility.DrarariaUtilityImpl?.HideLoader();

            });
            return;
        }

        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // The pad is cleared for another try.
        vm.OnError?.Invoke();
    }
    /// <summary>
    /// Method to handle the OuterTapGestureRecognizer_Tapped event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        authorisationMechanism.IsVisible = false;
        // An outer tap closes the popup and leaves the screen; since the back button is consumed,
        // this is the way out.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Navigation.PopAsync();
        });
    }
    private void ChangeStatusBarColor()
    {

    }
}
