/*
 * Shows a login screen listing contracts the user can switch to, built from parsed response
 * records passed in as navigation query data. While isLoadedFirstTime is false, the records under
 * key "2" are stored. They are then filtered into the shared corporate user list and the view
 * model's contract list, and the page is rebound to the view model. Tapping a row finds its
 * contract by the number in the row's ClassId and then shows the back popup or resets shared state
 * and invokes a logon with the contract's key and company id.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using LorvaVel.Corporate.ViewModel;

namespace LorvaVel.Corporate.Views.Login;

public partial class LoginSwapContract : ContentPage, IQueryAttributable
{
    LoginViewModel vm;
    LoginContractModel lcm;

    bool isLoadedFirstTime;

    /// <summary>
    /// Starts empty, so InitializeUIElement builds no contracts when the query carries no list
    /// under key "2".
    /// </summary>
    IList<BFDictionary<string, string>> ParsedResponse = new List<BFDictionary<string, string>>();

    public LoginSwapContract(LoginViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;


        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = lcm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        // Only the UI build is gated by the flag; the status bar color is reset on every query
        // application.
        if (!isLoadedFirstTime)
        {

            if (query != null)
            {


                // The type check keeps the empty default when the value under "2" is missing or of
                // another type.
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                    ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;


            }



            InitializeUIElement();




        }


        RestoreOriginalStatusBarColor();

    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {


        base.OnNavigatedTo(args);


        // This flag lives on the view model, not the page, so the loader is hidden only on the
        // first navigation to any page sharing this view model.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }
    private void  RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing "lipstick" key or a non-Color value throws,
            // and the current color is kept.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
            // Ignorar se falhar
        }
    }


    public void InitializeUIElement()
    {
        vm.isBackVisible = false;


        versionName.Text = "v " + AppUtility.AppBuildVersion;


        // The same "1017" equals "41" filter feeds both this shared list and the loop below; the
        // "52" match keeps only the first record, or null when none matches.
        AppUtility.CorporateUserList = ParsedResponse.Where(x => x["1017"].Equals("41")).ToList();

        AppUtility.CommissionHash = ParsedResponse.Where(x => x["1017"].Equals("52")).FirstOrDefault();
        if (vm.LoginContractUser != null)
        {
            vm.LoginContractUser.Clear();
        }

        foreach (var l in ParsedResponse.Where(x => x["1017"].Equals("41")).ToList())
        {


            // id is the record's position in the full ParsedResponse, not in the filtered list:
            // matches at positions 0 and 3 get ids 0 and 3, which the tap handler compares against
            // ClassId.
            vm.LoginContractUser.Add(new LoginContractModel()
            {
                id = ParsedResponse.IndexOf(l),
                Name = l["2569"],
                LoginKey = l["2567"],
                CompanyID = l["1916"],
                iconColor = Color.FromHex(l["1777"]),
                disabledUser = l["1777"].Equals("#37d437"),
                existingUser = Convert.ToBoolean(l["2570"]),
                iconContent = l["2066"],
                blockUser = Convert.ToBoolean(l["2573"])
            });


        }

        // The ObservableCollection constructor copies the items, so later changes to
        // LoginContractUser do not show up in it.
        vm.loginContractUserObs = new System.Collections.ObjectModel.ObservableCollection<LoginContractModel>(vm.LoginContractUser);
        BindingContext = vm;


        AppUtility.BankflexUtilityImpl?.HideLoader();
        vm.HotlineNumber = AppUtility.BankHotlineNumber;
        // An institution id outside these six leaves LoginLogo unchanged.
        switch (AppUtility.FinancialInstitutionId)
        {
            case "BFBBF":
                vm.LoginLogo = "loginbbf.png";
                break;
            case "BFBBC":
                vm.LoginLogo = "loginbbc.png";
                break;
            case "BFBFL":
                vm.LoginLogo = "loginbfl.png";
                break;
            case "BFBCI":
                vm.LoginLogo = "loginbci.png";
                break;
            case "BFBBS":
                vm.LoginLogo = "loginbbs.png";
                break;
            case "BFBVL":
                vm.LoginLogo = "loginbvl.png";
                break;
        }

        ValidateForm();
    }

    protected override bool OnBackButtonPressed()
    {
        AppUtility.ServiceImpl.goBackPopUpNew();
        // Returning true stops the page from being popped; the popup is shown instead.
        return true;
    }


    protected override void OnAppearing()
    {

        base.OnAppearing();
        var app = Microsoft.Maui.Controls.Application.Current;


        if (app == null) return; // ✅ Prevent null crash
        // Resize mode makes the Android layout shrink when the keyboard opens.
        app.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
    }

    private void Control_TextChanged(object sender, EventArgs e)
    {

        OnTextChange(sender, null);


    }

    public void OnTextChange(object sender, EventArgs e)
    {

        // ValidateForm does not touch IsFormValid, so any text change leaves it true.
        vm.IsFormValid = true;

        ValidateForm();


    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

        // When EventDebouncer.ShouldBounce returns false for this element's Id, the tap is
        // ignored.
        if (!EventDebouncer.ShouldBounce(((Microsoft.Maui.Controls.VisualElement)sender).Id.ToString())) return; // Skip


        if (sender is Microsoft.Maui.Controls.StackLayout stackLayout)
        {
            var s = sender as StackLayout;
            string idSender = s.ClassId;

            if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Count > 0)
            {
                AppUtility.AccountBalanceResponseList.Clear();
            }

            // A ClassId of "3" selects the contract whose id is 3; with no match lcm becomes null.
            lcm = vm.LoginContractUser.FirstOrDefault(x => x.id.Equals(Convert.ToInt32(idSender)));
        }


        // A contract flagged existingUser shows the back popup rather than logging in again.
        if (lcm.existingUser)
        {
            AppUtility.ServiceImpl.goBackPopUpNew();
            return;
        }

        // Shared state is reset before PerformLogin, so the new logon starts from cleared values.
        AppUtility.ResetAtLogout();

        PerformLogin();



    }
    private bool ValidateForm()
    {
        vm.UserName.IsNotValid = string.IsNullOrEmpty(vm.UserName.Value);
        vm.Password.IsNotValid = string.IsNullOrEmpty(vm.Password.Value);

        // Both fields must be non-empty: an empty user name with any password gives false.
        vm.IsButtonEnable = (!vm.UserName.IsNotValid && !vm.Password.IsNotValid);
        return vm.IsButtonEnable;
    }


    private void PerformLogin()
    {
        // The login key is lowercased and sent with the contract's company id and the
        // "SWAPCONTRACT" tag, with CallBack passed as the handler.
        Utility.InvokeLogon("1231", lcm.LoginKey.ToLower(), string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, (byte)0, null, CallBack, Microsoft.Maui.Controls.Application.Current.MainPage, lcm.CompanyID, "SWAPCONTRACT");
    }

    private static void CallBack(Request r)
    {
        // The alert is posted to the main thread because UI work must run there.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(BankFlexResx.error, r.ErrorMessage, BankFlexResx.btnOk);
        });
    }

    public static void CloseApp(Request r)
    {
        // The null-conditional call does nothing when AppImpl is unset.
        AppUtility.AppImpl?.CloseApp();
    }
}
