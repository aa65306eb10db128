/*
 * Lists the user's saved payment templates and acts on the one picked from a row's menu: delete,
 * edit, or start a transfer from it. The rows come from the navigation query's "2" response:
 * PopulateData keeps the payment rows, and OptionDots_Tapped puts the chosen template's server row
 * into vm.PaymentMap. The menu handlers all read that shared map. Delete goes OTP request, PIN
 * page, PerformCreation, result alert. Transfer chooses the same-bank or domestic screen and takes
 * its data from the local cache or from the backend.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.Shapes;
using CommunityToolkit.Maui.Behaviors;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Favorites;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PaymentTemplate : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shared with the view model, which also holds this page, the chosen template, PaymentMap and
    /// the PIN error callback.
    /// </summary>
    private PaymentTemplateViewModel vm;
    /// <summary>
    /// Starts empty, so PopulateData still runs, and shows an empty list, when no "2" entry arrives
    /// with the query.
    /// </summary>
    private IList<BFDictionary<string, string>> ParsedResponse = new List<BFDictionary<string, string>>();
	/// <summary>
	/// The PIN verification page returned by PushOpenPinVerification; result errors are shown on it
	/// while it is set.
	/// </summary>
	internal ContentPage _page;
    /// <summary>
    /// Sent as 2154 in the domestic prepare request; ProcessRequestFromCacheIfAvailable sets it
    /// before that request is built.
    /// </summary>
    public string ReturnBankBranch { get; set; } = "N";
    /// <summary>
    /// Filled from the OTP response, or replaced by the PIN page's callback, and sent as 1232 with
    /// the delete request.
    /// </summary>
    internal string otpId = string.Empty;

    public PaymentTemplate(PaymentTemplateViewModel _vm)
    {
        this.InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

public void ApplyQueryAttributes(IDictionary<string, object> query)
{
    // OnNavigatedTo sets IsLoadedFirstTime, so a later call skips re-reading the query and
    // re-subscribing the handlers.
    if (!vm.IsLoadedFirstTime)
    {
        if (query != null)
        {
            if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
            {
                ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
            }
        }
       
        InitializeUIElement();
    }
    // Runs on every call, so the status bar colour is set again each time the page is given query
    // attributes.
    RestoreOriginalStatusBarColor();
}

protected override void OnNavigatedTo(NavigatedToEventArgs args)
{
    base.OnNavigatedTo(args);

    if (!vm.IsLoadedFirstTime)
    {
        // The loader stays up until the first navigation finishes, and is hidden only then.
        vm.IsLoadedFirstTime = true; AppUtility.DrarariaUtilityImpl.HideLoader();
    }
    
}

private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure to find or cast the colour resource is swallowed and the bar keeps its
            // current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }
    public void InitializeUIElement()
    {
        // Each call adds the handlers again, so ApplyQueryAttributes runs this only on first load.
        searchBar.textChanged += SearchBar_TextChanged;
        Menuoption.DeleteBeneficiary += DeleteBeneficiary;
        Menuoption.EditBeneficiary += EditBeneficiary;
        Menuoption.TransferBeneficiary += TransferBeneficiary;
        PopulateData(ParsedResponse);
    }

    private void PopulateData(IList<BFDictionary<string, string>> parsedResponse)
    {
        ObservableCollection<PaymentTemplateModel> tempDataSource = new ObservableCollection<PaymentTemplateModel>();
        // Only rows with 1017 "22" and 1444 "PAYMENT" become list items; with neither, an empty
        // collection is still assigned.
        if (parsedResponse.Any(x => x["1017"].Equals("22")))
        {
            var tempPaymentTemplateList = parsedResponse.Where(x => x["1017"].Equals("22") && x["1444"].Equals("PAYMENT")).ToList();
            foreach (var paymentTemplate in tempPaymentTemplateList)
            {
                tempDataSource.Add(new PaymentTemplateModel()
                {
                    TemplateId = paymentTemplate["1440"],
                    MerchantId = paymentTemplate["1126"],
                    MerchantName = paymentTemplate["1125"],
                    InvoiceNumber = paymentTemplate["1991"],
                    SourceAccountNumber = paymentTemplate["1078"]
                });
            }
        }
        // The view model keeps the full list so the search can filter it and restore it.
        vm.TemplateListDataSource = tempDataSource;

        BeneficiaryLst.ItemsSource = tempDataSource;
    }

    private async void bttnAddNewBeneficiary_Clicked(object sender, EventArgs e)
    {
        // The handler goes on only when ShouldBounce returns true for this image's Id; the sender
        // must be an Image or the cast throws.
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString()))
        {
            return;
        }

        // Key "16" tells the NewFavourite page that the new favourite is a payment.
        IDictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "16", "PAYMENT" }
        };
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("NewFavourite", parameters);
    }

    private void OptionDots_Tapped(object sender, EventArgs e)
    {
        if (sender is Button)
        {
            Button button = sender as Button;
            if (button != null)
            {
                vm.SelectedTemplate = button.BindingContext as PaymentTemplateModel;
                // The menu's Transfer, Edit and Delete act on the chosen template's fields (its row
                // but the row type, which the requests set themselves). Its payee is a local one
                // (Transfer goes to this bank or another local bank), which NewBeneficiary's edit
                // reads from 1253.
                vm.PaymentMap = ParsedResponse.First(x => x["1017"].Equals("22") && x["1440"].Equals(vm.SelectedTemplate.TemplateId))
                    .Where(x => x.Key != "1017").ToDictionary(x => x.Key, x => x.Value);
                // Overwritten after the copy, so 1253 holds this value whatever the server row
                // had.
                vm.PaymentMap["1253"] = "SETUP_ORDINARY_BENEFICIARY";
                // The same tap that opens the menu closes it, and the background is kept in step
                // with the menu.
                Menuoption.IsVisible = !Menuoption.IsVisible;
                blurbackground.IsVisible = Menuoption.IsVisible;
            }
        }
    }

    private void BlurBackground_Tapped(object sender, EventArgs e)
    {
        // Uses the same debounce as the add button, keyed by this layout's Id.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
        {
            return;
        }
        Menuoption.IsVisible = !Menuoption.IsVisible;
        blurbackground.IsVisible = Menuoption.IsVisible;
    }

    private void SearchBar_TextChanged(object? sender, EventArgs e)
    {
        // The text is read inside the main-thread callback, so the filter uses the text current
        // when that callback runs.
        var searchbar = (SearchBar)sender;
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // With no templates the list is left as it is. Empty search text shows all of them again.
            if (vm.TemplateListDataSource.Count > 0 && !string.IsNullOrEmpty(searchbar.Text))
            {
                BeneficiaryLst.ItemsSource = null;
                // The match ignores case and looks at merchant name, merchant id and invoice
                // number; for example "ab" matches a merchant named "Cabot", since "CABOT"
                // contains "AB". Clearing the source first makes the list take the new filtered
                // sequence.
                BeneficiaryLst.ItemsSource = vm.TemplateListDataSource.Where(x => x.MerchantName.ToUpper().Contains(searchbar.Text.ToUpper()) || x.MerchantId.ToUpper().Contains(searchbar.Text.ToUpper()) || x.InvoiceNumber.ToUpper().Contains(searchbar.Text.ToUpper()));
            }
            else if (vm.TemplateListDataSource.Count > 0)
            {
                BeneficiaryLst.ItemsSource = vm.TemplateListDataSource;
            }
        });
    }

    private async void GenerateOTP()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var requestList = new ObservableCollection<Dictionary<string, string>>
        {
            new BFDictionary<string, string>
            {
                { "1017", "62" },
                { "1253", "SETUP_ORDINARY_BENEFICIARY" }
            }
        };
        // The awaited result is handled back in this method, which then opens the PIN page.
        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(requestList));
    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rList)
    {
        var parsedResponse = rList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(parsedResponse, this))
        {
            // Only a 1017 "166" row carries the OTP id (1232); without one, otpId keeps its
            // earlier value, at first empty.
            if (parsedResponse.Any(x=>x["1017"].Equals("166")))
            {
                otpId =  parsedResponse.FirstOrDefault(x=> x["1017"].Equals("166"))!["1232"];
            }
            NavigateToPin();
        }
    }

    private void NavigateToPin()
    {
        // PerformNavigation is the callback the PIN page calls with the entered PIN; mode 1 and
        // the OTP id go with it.
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformNavigation, 1, "", otpId);
    }
    private void PerformNavigation(string pinCode, string authenticationType, Action onError, string _otpId = "")
    {
        // Stored so that NativeMBCreateBeneficiaryResult can call the PIN page's error action when
        // the request fails.
        vm.OnError = onError;
        if (!string.IsNullOrEmpty(_otpId))
        {
            // An empty id keeps the one from GenerateOTP; a new one from the PIN page replaces it.
            otpId = _otpId;
        }
        PerformCreation( pinCode, authenticationType, onError);
    }
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var requestList = new ObservableCollection<Dictionary<string, string>>();
        // Each key is set, not added, so a retry (the PIN page after a wrong OTP) sends the same
        // request with the new code.
        vm.PaymentMap["2355"] = "ALL"; 
        // The template map itself is sent, so these keys stay on vm.PaymentMap after the request.
        vm.PaymentMap["1017"] = "62";
        vm.PaymentMap["1496"] = AppUtility.UserFingerprintHashKey;
        vm.PaymentMap["1654"] = AppUtility.UserFaceIdHashKey;
        vm.PaymentMap["1653"] = AppUtility.UserBiometricHashKey;
        vm.PaymentMap["1233"] = vm.SelectedAuthenticationType;
        vm.PaymentMap["1232"] = otpId;
        // The PIN goes in both 1084 and 1626.
        vm.PaymentMap["1084"] = pinCode;
        vm.PaymentMap["1626"] = pinCode;
        vm.PaymentMap["1625"] = string.Empty;

        // The request has one entry: the template's fields plus the keys set above.
        requestList.Add(vm.PaymentMap);
        NativeMBCreateBeneficiaryResult(await AppUtility.WebServiceManager.NativeMBCreateBeneficiaryAsync(requestList));
    }

    public void NativeMBCreateBeneficiaryResult(IList<BFDictionary<string, string>> rList)
    {
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        var parsedResponse = rList;
        // While the PIN page is open, errors are shown on it rather than on this list page.
        if (Utility.CheckForException(parsedResponse, (object)_page != null ? _page : this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // MoveToBeneficiaryList runs from the alert's button; the two true flags and null
                // arguments are passed as they stand.
                await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(DraraRiaResx.label_information, DraraRiaResx.beneficiary_delete_success, DraraRiaResx.btnOk, null, MoveToBeneficiaryList, true, true, null, "");
            });
            return;
        }

        if (vm.OnError != null)
        {
            vm.OnError();
        }
    }

    private void MoveToBeneficiaryList(Request r)
    {
        // Asks for the full ("ALL") beneficiary list again after the server accepted the request.
        AppUtility.ServiceImpl?.GetBeneficiaryList("ALL");
    }

    /// <summary>
    /// Copies vm.PaymentMap into a new Dictionary, so later key changes go to the copy.
    /// </summary>
    private Dictionary<string, string> CreatePaymentMap(out bool hasError)
    {
        // The chosen template (1440 and its fields) is what the bank is asked to delete.
        Dictionary<string, string> Req = new Dictionary<string, string>(vm.PaymentMap);
        hasError = false;
        return Req;
    }
    private void DeleteBeneficiary(object sender,EventArgs e) {

        bool temp;
        vm.PaymentMap = CreatePaymentMap(out temp);
        if (!temp)
        {
            // "1230" is the authentication type PerformCreation sends as 1233.
            vm.SelectedAuthenticationType = "1230";
            GenerateOTP();
        }
    }
    private void EditBeneficiary(object sender, EventArgs e)
    {
        // The template map goes under "153" to NewBeneficiary, whose edit reads the 1253 value set
        // in OptionDots_Tapped.
        IDictionary<string, object> parameters = new Dictionary<string, object>
        {
            { "153", vm.PaymentMap }
        };
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("NewBeneficiary", parameters);
    }

    private void TransferBeneficiary(object sender, EventArgs e)
    {
        // A payee BIC (1054) equal to the app's own bank BIC means a same-bank transfer; any other
        // value means a domestic transfer to another bank.
        if (vm.PaymentMap["1054"].Equals(AppUtility.BankBranchBIC))
        {
            TapCABAccounts_Tapped();
        }
        else
        {
            TapDomesticAccounts_Tapped();
        }
    }

    private void TapCABAccounts_Tapped()
    {
        ProcessRequestFromCacheIfAvailable("TRANSFER_TO_SAME_BANK");
    }
    private void TapDomesticAccounts_Tapped()
    {
        ProcessRequestFromCacheIfAvailable("DOMESTIC_PAYMENT_SINGLE");
    }
    private void ProcessRequestFromCacheIfAvailable(string serviceName)
    {
        if ("DOMESTIC_PAYMENT_SINGLE".Equals(serviceName))
        {
            // With the branch list cached it sends "N", and the cached branches are added to the
            // response later; without the cache it sends "Y".
            ReturnBankBranch = Utility.AppLocalCacheExists("LOCAL_BANK_BRANCH_CACHED_DATA") ? "N" : "Y";
        }

        if (AppUtility.IsCustomerDataLoadedInLocalDB)
        {
            IList<BFDictionary<string, string>> results = Utility.PrepareTransferScreenFromCache(serviceName, this);
            // The cached 154 row decides: a 2164 value exactly equal to "False" uses the cache,
            // any other value asks the backend. With no 154 row neither branch runs and no screen
            // opens.
            if (results.Any(x => "154".Equals(x["1017"])))
            {
                var cachedRequest = results.First(x => "154".Equals(x["1017"]));
                if (bool.FalseString.Equals(cachedRequest["2164"]))
                {
                    MoveToRespectivePage(results, serviceName);
                }
                else
                {
                    LoadRequestFromBackend(serviceName);
                }
            }
        }
        else
        {
            LoadRequestFromBackend(serviceName);
        }
    }
    private void LoadRequestFromBackend(string serviceName)
    {
        // Any other service name does nothing.
        if (serviceName == "TRANSFER_TO_SAME_BANK")
        {
            PrepareTransferToSameBankScreen();
        }
        else if (serviceName == "DOMESTIC_PAYMENT_SINGLE")
        {
            PrepareDomesticTransferScreen();
        }
    }
    private async void PrepareTransferToSameBankScreen()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>()
        {
            new Dictionary<string, string>
            {
                { "1017", "62" },
                { "1253", "TRANSFER_TO_SAME_BANK" }
            }
        };

        // The prepare request names the service in 1253, like the other requests here that use
        // 1017 "62".
        NativeMBPrepareTransferCABAccountsScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(requestList));
    }
    private void NativeMBPrepareTransferCABAccountsScreenResult(IList<BFDictionary<string, string>> rList)
    {
        var parsedResponse = rList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // A locked transaction facility stops here, before any error check or navigation.
        if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            return;
        }
        else if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The template ("5") fills the form: its account, payee, amount and note.
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Payment", new Dictionary<string, object> { { "2", parsedResponse }, { "5", vm.PaymentMap } });
            });
        }
    }
    private async void PrepareDomesticTransferScreen()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>()
        {
            new Dictionary<string, string>
                {
                { "1017", "62" },
                { "1253", "DOMESTIC_PAYMENT_SINGLE" },
                { "2154", ReturnBankBranch }
            }
        };

        NativeMBPrepareTransferDomesticScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(requestList));
    }
    private void NativeMBPrepareTransferDomesticScreenResult(IList<BFDictionary<string, string>> rList)
    {
        var parsedResponse = rList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            return;
        }
        else if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // "N" means the backend was not asked for branches, so the locally stored branch
                // data is appended to the response before navigating.
                if ("N".Equals(ReturnBankBranch))
                {
                    IList<BFDictionary<string, string>> localBankBranchData = Utility.GetDeviceServiceResponseFromLocalDatabase("LOCAL_BANK_BRANCH_CACHED_DATA", true);
                    parsedResponse = parsedResponse.Concat(localBankBranchData).ToList();
                }
                // The template ("138") fills the form: its account, payee, amount and note.
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferDomesticBank", new Dictionary<string, object> { { "2", parsedResponse }, { "138", new BFDictionary<string, string>(vm.PaymentMap) } });
            });
        }
    }
    
    private void MoveToRespectivePage(IList<BFDictionary<string, string>> responseBundleList, string serviceName)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Uses the same page names and query keys as the backend result handlers, so both
            // paths open the same screens.
            if (serviceName == "TRANSFER_TO_SAME_BANK")
            {
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Payment", new Dictionary<string, object> { { "2", responseBundleList }, { "5", vm.PaymentMap } });
            }
            else if (serviceName == "DOMESTIC_PAYMENT_SINGLE")
            {
                // As in the backend path, the domestic screen gets the template wrapped in a new
                // BFDictionary under "138".
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferDomesticBank", new Dictionary<string, object> { { "2", responseBundleList }, { "138", new BFDictionary<string, string>(vm.PaymentMap) } });
            }
        });
    }
}
