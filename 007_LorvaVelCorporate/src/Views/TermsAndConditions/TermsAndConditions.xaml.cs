/*
 * Shows a terms-and-conditions page whose text and agreement line come from a server response
 * passed in through Shell query parameters, and routes the user onward when the button is pressed.
 * ApplyQueryAttributes copies those parameters into the view model on first load only, and
 * InitializeUI then picks one of two layouts by vm.ConstructorType. In the first layout the
 * agreement line is split at <u>…</u> tags into plain and tappable labels, and each tap requests a
 * sub-document. Next_Clicked asks BankflexUtilityImpl for a route number and then navigates,
 * records acceptance in the local database, or registers the subscriber and logs in.
 * vm.IsInputTransparent blocks taps from construction until OnAppearing, and again while a route
 * runs.
 */
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using LorvaVel.Shared;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Corporate.Views.Activate;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using LorvaVel.Corporate.ViewModel.TermsAndConditions;
using Microsoft.Maui.Controls.Xaml;
namespace LorvaVel.Corporate.Views.TermsAndConditions;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TermsAndConditions : ContentPage, IQueryAttributable {
    /// <summary>
    /// Request fields for the registration call in Next_Clicked case 4 and the stored PIN in the
    /// completion handler; only set in the CONSTRUCTOR_TYPE_2 layout when vm.Data is not null.
    /// </summary>
    internal LorvaVel.Shared.BFDictionary<string, string> _data;
    private TermsAndConditionsViewModel vm;

    /// <summary>
    /// Page passed under query key "1"; decides back-button handling and is handed to the route
    /// lookup in Next_Clicked.
    /// </summary>
    ContentPage parent;
    string _fromScreen;

    LorvaVel.Shared.BFDictionary<string, string> productList;
    /// <summary>
    /// Response entry whose "1017" is "143"; its "1253" value decides whether PopulateIAgreeStack
    /// builds link labels.
    /// </summary>
    LorvaVel.Shared.BFDictionary<string, string> tcDB = null;
    /// <summary>
    /// Response entry whose "1017" is "144"; its "2054" text is scanned for &lt;u&gt; tags.
    /// </summary>
    LorvaVel.Shared.BFDictionary<string, string> tcdDB = null;
    public TermsAndConditions(LorvaVel.Corporate.ViewModel.TermsAndConditions.TermsAndConditionsViewModel _vm) {
        // Named controls such as radioSelect and DynamicTermsText exist only after
        // InitializeComponent, so it must run before any code touches them.
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        // Input stays blocked until OnAppearing clears it, so taps during setup are ignored.
        vm.IsInputTransparent = true;
        vm.ContentPage = this;
        this.BindingContext = vm;
    }

    #region Page Navigation
    /// <summary>
    /// Should be called only for the
    /// first time when page is navigated
    /// </summary>
    /// <param name="query">List of arguments</param>
    public void ApplyQueryAttributes(IDictionary<string, object> query) {
        // IsLoadedFirstTime is set in OnNavigatedTo, so parameters are read and the UI is built
        // only once; later calls, such as on returning to the page, only restore the status bar
        // colour.
        if (!vm.IsLoadedFirstTime) {
            if (query is not null) {
                // Each key is type-checked before use; a missing key or a value of the wrong type
                // is skipped and the view model keeps its current value.
                if (query.ContainsKey("1") && query["1"] is ContentPage) {
                    vm.ContentPage = query["1"] as ContentPage;
                    parent = vm.ContentPage;
                }
                if (query.ContainsKey("2") && query["2"] is System.Collections.Generic.IList<LorvaVel.Shared.BFDictionary<string, string>>) {
                    vm.ParsedResponse = query["2"] as System.Collections.Generic.IList<LorvaVel.Shared.BFDictionary<string, string>>;
                }
                if (query.ContainsKey("3") && query["3"] is string) {
                    vm.FromScreen = query["3"] as string;
                }
                // Key "4" is checked against List, not IList, so only a List instance is accepted
                // here.
                if (query.ContainsKey("4") && query["4"] is System.Collections.Generic.List<LorvaVel.Shared.BFDictionary<string, string>>) {
                    vm.ProductList = query["4"] as System.Collections.Generic.List<LorvaVel.Shared.BFDictionary<string, string>>;
                }
                if (query.ContainsKey("5") && query["5"] is LorvaVel.Shared.BFDictionary<string, string>) {
                    vm.Data = query["5"] as LorvaVel.Shared.BFDictionary<string, string>;
                }
                if (query.ContainsKey("6") && query["6"] is string) {
                    vm.ConstructorType = query["6"] as string;
                }
            }
            // Runs even when query is null, so the layout is built from whatever the view model
            // already holds.
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    /// Called after the page navigation
    /// finished.
    /// </summary>
    /// <param name="args">Navigation Event Args</param>
    protected override void OnNavigatedTo(NavigatedToEventArgs args) {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime) {
            // Marks the first load done after navigation finishes, which stops
            // ApplyQueryAttributes from rebuilding the UI on later visits.
            vm.IsLoadedFirstTime = true;
            LorvaVel.Shared.AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }
    #endregion Page Navigation

    /// <summary>
    /// Restores the original status bar color of the host page
    /// </summary>
    private void RestoreOriginalStatusBarColor() {
        try {
            // If the "Colors" dictionary lacks "lipstick" or the value is not a Color, the
            // exception is caught and the bar keeps its current colour.
            statusBar.StatusBarColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        } catch { }
    }

    private void InitializeUIElement() {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        InitializeUI();
    }

    private void InitializeUI() {
        // A null, empty or unrecognised ConstructorType leaves the page as declared in XAML.
        if (!String.IsNullOrEmpty(vm.ConstructorType)) {
            switch (vm.ConstructorType) {
                case "CONSTRUCTOR_TYPE_1": {
                        // Only "en", "km" and "zh" are handled below; any other device language
                        // leaves the dynamic text and the agreement line unset.
                        var language = LorvaVel.Shared.AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                        if (vm.ProductList != null) {
                            // A product list passed under key "4" replaces the response from key
                            // "2" as the data source.
                            vm.ParsedResponse = vm.ProductList;
                        }
                        radioSelect.IsVisible = false;
                        // The button stays disabled until the agreement control is tapped, which
                        // enables it.
                        bttnTermsAndCondition.IsEnabled = false;
                        try {
                            if (vm.FromScreen != null) {
                                _fromScreen = vm.FromScreen;
                            }
                            // Button reads "continue" only when the source screen is exactly
                            // "APPLY_FOR_LOAN"; any other value, or none, gives "next".
                            vm.ButtonText = (!string.IsNullOrEmpty(_fromScreen) && _fromScreen.Equals("APPLY_FOR_LOAN"))
                            ? LorvaVel.Shared.Resources.BankFlexResx.button_continue
                            : LorvaVel.Shared.Resources.BankFlexResx.label_next;
                            if (vm.ParsedResponse != null) {
                                StaticTermsAndCondition.IsVisible = false;
                                // The first entry whose "1017" is "143" wins; with none, tcDB
                                // stays null.
                                if (vm.ParsedResponse.Any(x => "143".Equals(x["1017"]))) {
                                    tcDB = vm.ParsedResponse.First(x => "143".Equals(x["1017"]));
                                }
                                if (vm.ParsedResponse.Any(x => "144".Equals(x["1017"]))) {
                                    tcdDB = vm.ParsedResponse.First(x => "144".Equals(x["1017"]));
                                }
                                if (language.Equals("en")) {
                                    // Each language reads its own pair of columns from the "144"
                                    // entry: terms text and agreement line; FirstOrDefault gives
                                    // null when no such entry exists.
                                    DynamicTermsText.Text = vm.ParsedResponse.Where(x => "144".Equals(x["1017"])).Select(x => x["2051"]).FirstOrDefault();
                                    vm.IAgreeText = vm.ParsedResponse.Where(x => "144".Equals(x["1017"])).Select(x => x["2054"]).FirstOrDefault();
                                }
                                else if (language.Equals("km")) {
                                    DynamicTermsText.Text = vm.ParsedResponse.Where(x => "144".Equals(x["1017"])).Select(x => x["2052"]).FirstOrDefault();
                                    vm.IAgreeText = vm.ParsedResponse.Where(x => "144".Equals(x["1017"])).Select(x => x["2055"]).FirstOrDefault();
                                }
                                else if (language.Equals("zh")) {
                                    DynamicTermsText.Text = vm.ParsedResponse.Where(x => "144".Equals(x["1017"])).Select(x => x["2053"]).FirstOrDefault();
                                    vm.IAgreeText = vm.ParsedResponse.Where(x => "144".Equals(x["1017"])).Select(x => x["2056"]).FirstOrDefault();
                                }
                                // Tags are found in the "2054" column of tcdDB while replacement
                                // happens in vm.IAgreeText, so links line up with the text only
                                // when both hold the same tags.
                                MatchCollection mList_ = CheckAndGetLinksInIAgreeText(tcdDB);
                                if (mList_.Count > 0) {
                                    PopulateIAgreeStack(tcDB, vm.IAgreeText, mList_);
                                }
                                else {
                                    // With no tags, the stack is cleared and holds one plain label
                                    // with the whole agreement line.
                                    foreach (View i in IAgreeStack.Children.ToList()) {
                                        IAgreeStack.Children.Remove(i);
                                    }
                                    Label temp = new Label();
                                    temp.Text = vm.IAgreeText;
                                    IAgreeStack.Children.Add(temp);
                                }
                            }
                            this.BindingContext = vm;
                            AppUtility.BankflexUtilityImpl?.HideLoader();
                        } catch {
                        }
                        break;
                    }
                case "CONSTRUCTOR_TYPE_2": {
                        try {
                            _fromScreen = vm.FromScreen;
                            vm.ButtonText = (!string.IsNullOrEmpty(vm.FromScreen) && vm.FromScreen.Equals("APPLY_FOR_LOAN"))
                            ? LorvaVel.Shared.Resources.BankFlexResx.button_continue
                            : LorvaVel.Shared.Resources.BankFlexResx.label_next;
                            if (vm.Data is not null) {
                                _data = vm.Data;
                            }
                            if (vm.ParsedResponse != null) {
                                StaticTermsAndCondition.IsVisible = false;
                                // Picks the "1792" column of the first entry whose "1017" is "112"
                                // and whose "1822" equals the "fd_product_id" value in the Styles
                                // dictionary; null if none match.
                                DynamicTermsText.Text = vm.ParsedResponse.Where(x => "112".Equals(x["1017"]) && AppUtility.MergedDictionaries["Styles"]["fd_product_id"].Equals(x["1822"])).Select(x => x["1792"]).FirstOrDefault();
                            }
                            if (vm.ContentPage is VerifyPhone) {
                                // When the host page is VerifyPhone the view model's navigation
                                // action is replaced with one that does nothing.
                                vm.NavigationAction = () => { return; };
                            }
                            radioSelect.IsVisible = false;
                        } finally {
                            // The finally block hides the loader even if setup above throws.
                            AppUtility.BankflexUtilityImpl?.HideLoader();
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Rebuilds IAgreeStack from the agreement line: plain segments become labels and each tagged
    /// segment becomes a red underlined tappable label. Example: "Read &lt;u&gt;A&lt;/u&gt; and
    /// &lt;u&gt;B&lt;/u&gt;." becomes "Read #### and ####.", splits into "Read ", " and ", ".", and
    /// is laid out as "Read ", A, " and ", B, ".".
    /// </summary>
    private void PopulateIAgreeStack(LorvaVel.Shared.BFDictionary<string, string> tcDB, string text, MatchCollection m) {
        // Copying to a list first lets children be removed while iterating; the stack is cleared
        // even when tcDB's "1253" is not "OPEN_INSTANT_ACCOUNT", leaving it empty in that case.
        foreach (View i in IAgreeStack.Children.ToList()) {
            IAgreeStack.Children.Remove(i);
        }
        string replacedtext = String.Empty;
        FormattedString s = new FormattedString();
        Label label;
        if (tcDB["1253"] == "OPEN_INSTANT_ACCOUNT") {
            string[] replacedString;
            foreach (Match existingString in m) {
                // Each full match, tags included, is replaced by a marker so Split yields the
                // plain text around the links.
                text = text.Replace(existingString.Value, "####");
            }
            replacedString = text.Split("####");
            if (replacedString.Length > 0) {
                label = new Label { Style = Application.Current.Resources["TermsAndConditionsRadioText"] as Style, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start };
                label.Text = replacedString[0];
                IAgreeStack.Children.Add(label);
            }
            int linkIndex = 0;
            foreach (Match existingString in m) {
                label = new Label() { Style = Application.Current.Resources["TermsAndConditionsRadioText"] as Style, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start };
                // Group 1 is the text between <u> and </u>, shown without the tags.
                label.Text = existingString.Groups[1].Value;
                label.TextColor = Color.FromHex("#ef3a36");
                label.TextDecorations = Microsoft.Maui.TextDecorations.Underline;

                // A fresh variable per iteration gives each tap handler its own number; capturing
                // linkIndex directly would make every link use its final value.
                int pos = ++linkIndex;
                TapGestureRecognizer tapGesture = new TapGestureRecognizer();
                // Links are numbered from one in text order, so the first tag opens "TC1", the
                // second "TC2".
                tapGesture.Tapped += (sender, e) => OpenSubTermAndCondition("OPEN_INSTANT_ACCOUNT", "TC" + pos.ToString());
                label.GestureRecognizers.Add(tapGesture);
                IAgreeStack.Children.Add(label);
                // Adds the plain segment following this link; the bound check skips it when Split
                // produced fewer parts than there are links.
                if (pos < replacedString.Length) {
                    label = new Label { Style = Application.Current.Resources["TermsAndConditionsRadioText"] as Style, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start };
                    label.Text = replacedString[pos];
                    IAgreeStack.Children.Add(label);
                }
            }
        }
    }

    /// <summary>
    /// Returns the &lt;u&gt;…&lt;/u&gt; matches in tcdDB's "2054" value, or null when tcdDB is null
    /// or that value is empty; the lazy .*? keeps two tags on one line as separate matches.
    /// </summary>
    private MatchCollection CheckAndGetLinksInIAgreeText(LorvaVel.Shared.BFDictionary<string, string> tcdDB) {
        MatchCollection noOfLinks = null;
        Regex imgUrlReg = new Regex("<u>(.*?)</u>");
        if (tcdDB != null) {
            if (!String.IsNullOrEmpty(tcdDB["2054"])) {
                noOfLinks = imgUrlReg.Matches(Convert.ToString(tcdDB["2054"]));
            }
        }
        return noOfLinks;
    }


    private void OpenSubTermAndCondition(string serviceName, string productType) {
        // Requests the sub-document for the tapped link, passing this page, "ByAccount" and true.
        AppUtility.ServiceImpl?.GetSubTermsAndConditionsDetails(this, productType, serviceName, "ByAccount", true, null);
    }

    protected override bool OnBackButtonPressed() {

        // Returning true consumes the back press, so the user cannot go back when the page was
        // opened from VerifyPhone; otherwise default handling runs.
        if (parent is VerifyPhone) {

            return true;
        }
        else {
            return false;
        }
    }
    protected override void OnAppearing() {
        base.OnAppearing();
        // Clears the block set in the constructor and by routes that navigate away, so input works
        // again each time the page appears.
        vm.IsInputTransparent = false;
    }

    private async void Next_Clicked(object sender, EventArgs e) {
        // Blocks further taps while the chosen route runs; only the default case and a failed
        // registration clear it before the page reappears.
        vm.IsInputTransparent = true;
        // The route number comes from the host page and the source screen; numbers with no case of
        // their own fall to default.
        switch (LorvaVel.Shared.AppUtility.BankflexUtilityImpl.IsFixedDepositNewOrVerifyPhone(parent, _fromScreen!)) {
            case 1: {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenFDNewForm01(vm.ParsedResponse);
                    break;
                }

            case 2: {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.PushOpenDepositAccount(vm.ParsedResponse);
                    break;
                }

            case 4: {//Service Call For NativeMBRegisterSubscriberVerifyPhone
                    AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
                    // Registration request: one dictionary with operation "62" and fields copied
                    // from _data, so _data must hold every key read below or the lookup fails.
                    ObservableCollection<System.Collections.Generic.Dictionary<string, string>> request = new ObservableCollection<System.Collections.Generic.Dictionary<string, string>>();
                    System.Collections.Generic.Dictionary<string, string> requestItem = new System.Collections.Generic.Dictionary<string, string>(2);
                    requestItem.Add("1017", "62");
                    requestItem.Add("1031", _data["1031"]);
                    requestItem.Add("1023", _data["1023"]);
                    requestItem.Add("1907", _data["1907"]);
                    requestItem.Add("1232", _data["1232"]);
                    // This field is encrypted before sending; the others go as stored.
                    requestItem.Add("1084", AppUtility.EncryptForTransport(_data["1084"], "TRANSPORT_KEY_PLACEHOLDER"));
                    requestItem.Add("1598", _data["1598"]);
                    requestItem.Add("USER_PIN", _data["USER_PIN"]);
                    // Any platform other than "iOS" is reported as "Android".
                    requestItem.Add("1530", AppUtility.CurrentDevicePlatform.Equals("iOS") ? "iOS" : "Android");
                    requestItem.Add("1660", Shared.AppUtility.AppImpl?.DeviceCurrentVersion()!);
                    request.Add(requestItem);
                    // The await returns control to the UI thread, where the completion handler
                    // checks the response and saves the results.
                    var rList = await Shared.AppUtility.WebServiceManager.NativeMBRegisterSubscriberVerifyPhoneAsync(request);
                    NativeMBRegisterSubscriberVerifyPhoneCompleted(rList);
                    break;
                }
            case 5: {//Navigation To ByAccount/CID
                    AppUtility.BankflexUtilityImpl?.PushOpenByAccountCID();
                    break;
                }
            case 6: {//Navigation To ChooseAccounts
                    AppUtility.BankflexUtilityImpl?.PushOpenByCard();
                    break;
                }
            case 7: {//Navigation To OIA Informational Screen
                    // Builds the welcome screen: heading, button, footer, image and three numbered
                    // body entries, handed to OnlineAccountView under InstantAccountDataBundle.
                    OIAInformationalModel infoDetailinfo = new OIAInformationalModel();
                    infoDetailinfo.InstantAccountList = new List<InstantAccountModel>();
                    infoDetailinfo.MainHeading = LorvaVel.Shared.Resources.BankFlexResx.OIA_welcome_to_dalnevan;
                    infoDetailinfo.ButtonID = "INSTANT_ACCOUNT_OPEN_WELCOME_GUIDE";
                    infoDetailinfo.ButtonText = LorvaVel.Shared.Resources.BankFlexResx.label_next;
                    infoDetailinfo.FooterText = LorvaVel.Shared.Resources.BankFlexResx.OIA_welcome_footer;
                    infoDetailinfo.SubHeading = LorvaVel.Shared.Resources.BankFlexResx.OIA_welcome_subheading;
                    infoDetailinfo.ImageName = "ioa_welcomeimage";
                    InstantAccountModel instantAccount = new InstantAccountModel();
                    instantAccount.BodyContent = LorvaVel.Shared.Resources.BankFlexResx.OIA_welcome_content_1;
                    instantAccount.Number = "1";
                    instantAccount.isNumberVisible = true;
                    infoDetailinfo.InstantAccountList.Add(instantAccount);
                    instantAccount = new InstantAccountModel();
                    instantAccount.BodyContent = LorvaVel.Shared.Resources.BankFlexResx.OIA_welcome_content_2;
                    instantAccount.Number = "2";
                    instantAccount.isNumberVisible = true;
                    infoDetailinfo.InstantAccountList.Add(instantAccount);
                    instantAccount = new InstantAccountModel();
                    instantAccount.BodyContent = LorvaVel.Shared.Resources.BankFlexResx.OIA_welcome_content_3;
                    instantAccount.Number = "3";
                    instantAccount.isNumberVisible = true;
                    infoDetailinfo.InstantAccountList.Add(instantAccount);
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("OnlineAccountView", new Dictionary<string, object> { { Com.DraraRia.Platform.Common.NavigationParamConstants.InstantAccountDataBundle, infoDetailinfo } });
                    break;
                }

            case 8: {
                    AppUtility.BankflexUtilityImpl?.PushOpenWUSendTransfer(vm.ParsedResponse);
                    break;
                }
            case 9: {
                    // Records acceptance and pops this page; unlike default, input stays blocked
                    // until the page appears again.
                    AcceptTermAndCondition();
                    this.Navigation.PopAsync();
                    break;
                }
            default: {
                    AcceptTermAndCondition();
                    this.Navigation.PopAsync();
                    vm.IsInputTransparent = false;
                    break;
                }
        }
    }

    private void AcceptTermAndCondition() {
        // Blocks on the database task with .Result, so this runs synchronously on the caller's
        // thread.
        LorvaVel.Shared.Data.LorvaVelDatabase lorvaVelDatabase = AppUtility.GetDatabaseAsync(nameof(AcceptTermAndCondition)).Result!;
        // Whether the property exists or not, it ends as "true"; an existing value is removed
        // first and then written again.
        if (!string.IsNullOrWhiteSpace(lorvaVelDatabase.CheckAndRetrieveAppProperty("ACCEPTED_TERM_AND_CONDITION", nameof(AcceptTermAndCondition)))) {
            lorvaVelDatabase.CheckAndRemoveAppProperty("ACCEPTED_TERM_AND_CONDITION", nameof(AcceptTermAndCondition));
            lorvaVelDatabase.CheckAndCreateOrUpdateAppProperty("ACCEPTED_TERM_AND_CONDITION", "true", nameof(AcceptTermAndCondition));
        }
        else {
            lorvaVelDatabase.CheckAndCreateOrUpdateAppProperty("ACCEPTED_TERM_AND_CONDITION", "true", nameof(AcceptTermAndCondition));
        }
    }

    /// <summary>
    /// Call Back For Native MB Register Subscriber Verifys Phone
    /// </summary>
    /// <param name="rList"></param>
    private void NativeMBRegisterSubscriberVerifyPhoneCompleted(IList<LorvaVel.Shared.BFDictionary<string, string>> rList) {
        var exception = rList;
        // CheckForException decides whether the response is usable; the loader is hidden either
        // way.
        bool isValid = Utility.CheckForException(exception, this, "", "", false, null, false, false);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (isValid) {
            BFDictionary<string, string> cdata = new BFDictionary<string, string>();
            // Takes the first entry whose "1017" is "41"; otherwise cdata stays an empty
            // dictionary.
            if (rList.Any(x => "41".Equals(x["1017"]))) {
                cdata = rList.First(x => "41".Equals(x["1017"]));
            }
            MainThread.BeginInvokeOnMainThread(() => {
                // The device biometric setting is parsed as an int; a non-numeric value means
                // None.
                LorvaVel.Shared.Enum.BiometricType type = int.TryParse(AppUtility.DeviceSupportedBiometricType, out var biometricNumber) ? (LorvaVel.Shared.Enum.BiometricType)biometricNumber : LorvaVel.Shared.Enum.BiometricType.None;
                LorvaVel.Shared.Data.LorvaVelDatabase lorvaVelDatabase_1 = AppUtility.GetDatabaseAsync(nameof(NativeMBRegisterSubscriberVerifyPhoneCompleted)).Result!;
                // Saves the returned fields and the entered PIN as app properties; "1025" is
                // stored lower-cased, or empty when missing.
                lorvaVelDatabase_1.CheckAndCreateOrUpdateAppProperty("2302", cdata["1023"], nameof(NativeMBRegisterSubscriberVerifyPhoneCompleted));
                lorvaVelDatabase_1.CheckAndCreateOrUpdateAppProperty("1024", cdata["1024"], nameof(NativeMBRegisterSubscriberVerifyPhoneCompleted));
                lorvaVelDatabase_1.CheckAndCreateOrUpdateAppProperty("1025", !string.IsNullOrEmpty(cdata["1025"]) ? cdata["1025"].ToLower() : string.Empty, nameof(NativeMBRegisterSubscriberVerifyPhoneCompleted));
                lorvaVelDatabase_1.CheckAndCreateOrUpdateAppProperty("USER_PIN", _data["USER_PIN"], nameof(NativeMBRegisterSubscriberVerifyPhoneCompleted));
                // With biometrics available only the loader is hidden; without them the user is
                // logged in at once with the saved values.
                if (!type.Equals(LorvaVel.Shared.Enum.BiometricType.None)) {
                    LorvaVel.Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
                } else {
                    PerformLogin(cdata["1023"], cdata["1024"], cdata["1025"]);

                }
            });
        }
        else {
            // On a failed check the form and button are disabled and input is unblocked so the
            // user can act.
            vm.IsFormValid = vm.IsButtonEnable = false;
            vm.IsInputTransparent = false;
        }

    }

    /// <summary>
    /// Ignores all three arguments and navigates to home.
    /// </summary>
    private void PerformNavigation(string otp, string authenticationType, System.Action onError) {
        AppUtility.BankflexUtilityImpl?.NavigateToHome();
    }

    private void PerformLogin(string userName, string actorId, string logonKey) {
        LorvaVel.Shared.Data.LorvaVelDatabase lorvaVelDatabase = AppUtility.GetDatabaseAsync(nameof(PerformLogin)).Result!;
        // The PIN is read back from the property saved in
        // NativeMBRegisterSubscriberVerifyPhoneCompleted, and the logon is shown on the current
        // main page.
        Utility.InvokeLogon(actorId: "1231", userName: userName, phoneNumber: string.Empty, password: string.Empty, pinPassword: lorvaVelDatabase.CheckAndRetrieveAppProperty("USER_PIN", nameof(PerformLogin)), otp: string.Empty, acceptLang: string.Empty, authenticationType: string.Empty, flag: (byte)0, source: (ViewModel.Pin.PinVerificationViewModel)null!, action: (Action<LorvaVel.Shared.Models.Request>)null!, pageInstance: Application.Current.MainPage, metthodname: null!, screenName: "LOGIN");
    }

    /// <summary>
    /// To Display and Hide Button and Image
    /// Capturing And Posting Tapped Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TapGestureRecognizer_Tapped(object sender, System.EventArgs e) {
        // Tapping only selects: once radioUnSelect is hidden, later taps keep radioSelect shown
        // and the button enabled.
        bttnTermsAndCondition.IsEnabled = true;
        if (radioUnSelect.IsVisible) {
            radioSelect.IsVisible = true;
            radioUnSelect.IsVisible = false;
        }
        // The button turns "lipstick" when selected; the "whiteThree" branch is reached only if
        // both indicators were hidden before the tap.
        if (radioSelect.IsVisible) {
            bttnTermsAndCondition.BackgroundColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        else {
            bttnTermsAndCondition.BackgroundColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["whiteThree"];
        }
    }
}
