/*
 * Builds a list of privilege tiles from the signed-in actor's privileges and preferences, lets the
 * user switch at most six of them on, and sends the chosen set to the server. Each Shell
 * navigation into the page calls ApplyQueryAttributes, which resets the status bar color and
 * rebuilds the tile list from AppUtility.Privileges and two comma-separated preference entries:
 * one naming the switched-on tiles and one giving their order. The list lives on the shared
 * PersonalizationViewModel, which is the page's binding context. Switch_Toggled enforces the
 * six-tile cap as switches change and keeps IsButtonEnable in step. Save_Clicked sends the
 * switched-on names under key 1971, and the reply handler writes the returned preferences back
 * into AppUtility.ActorPreferences and the stored logon response, so the next rebuild shows the
 * saved choice.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Personalization;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

using CommunityToolkit.Maui.Core;

using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;

using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Views.Personalization;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Personalization : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shared with the XAML as BindingContext and given this page as its ContentPage, so the view
    /// model and page call into each other.
    /// </summary>
    internal PersonalizationViewModel vm;
    bool initialize;

    /// <summary>
    /// Set to this page on every rebuild in InitializeUIElement.
    /// </summary>
    public ContentPage CurrentPage { get; set; }

   
    /// <summary>
    /// The view model must be injected; it gets a reference back to this page before becoming the
    /// binding context.
    /// </summary>
    public Personalization(PersonalizationViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    /// <summary>
    /// The query values are ignored; each navigation to the page re-runs the status bar reset and a
    /// full rebuild of the tile list.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        RestoreOriginalStatusBarColor();
        InitializeUIElement();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // IsLoadedFirstTime is kept on the view model, so the loader is hidden only on the first
        // navigation that the view model sees, not on every return to the page.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    /// <summary>
    /// Any failure here, such as a missing "Colors" dictionary, a missing "lipstick" key or a value
    /// that is not a Color, is swallowed and leaves the status bar color unchanged.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    /// <summary>
    /// The list is replaced before display runs, because display appends to it and counts its
    /// switched-on items to apply the cap.
    /// </summary>
    public void InitializeUIElement()
    {
        CurrentPage = this;
        vm.ListCollectionOfPrivileges = new List<BoxImageModel>();
        display();
    }

    bool Is_default_toggle = true;
    /// <summary>
    /// Turns each granted privilege into a tile, taking its position from preference "1986" and its
    /// on/off state from preference "1971", then sorts the tiles and publishes them.
    /// </summary>
    private void display()
    {
        // Only privileges whose value is exactly "Y" are kept, so the HasPrivilage check inside
        // each case below is always true here.
        List<KeyValuePair<string, string>> lstprivilages = AppUtility.Privileges.Where(x => x.Value.Equals("Y")).ToList();
        var preferences = AppUtility.ActorPreferences;

        // Names of tiles that should start switched on, for example "CARD,TOPUP" gives two
        // entries; the same key is written back by SaveSettings.
        string[] ToggleString = (preferences["1971"]).Split(',');
        // The index of a name in this array becomes the tile's sort position.
        string[] SettingsString = (preferences["1986"]).Split(',');

        // Privileges are handled in the order AppUtility.Privileges yields them, which is also the
        // order that decides which tiles win when more than six are listed as on.
        foreach (KeyValuePair<string, string> keyValuePair in lstprivilages)
        {
            BoxImageModel personalization = new BoxImageModel();

            // Each case maps a privilege code to one MenuName, icon, color and label. A code with
            // no case still creates a model, but it is never added, so it produces no tile.
            switch (keyValuePair.Key)
            {
                case "1957":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    // Array.IndexOf returns -1 when the name is absent from the order preference,
                    // so such tiles sort before every listed one.
                    personalization.order = Array.IndexOf(SettingsString, "MYACCOUNTS");
                    personalization.MenuName = "MYACCOUNTS";
                    // A tile starts on only if it is named in the toggle preference and fewer than
                    // six tiles added so far are on. If eight tiles are named, the first six
                    // reached in privilege order are on and the last two start off.
                    personalization.toggled = ToggleString.Contains("MYACCOUNTS") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1957";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.account;
                    personalization.TextDescription = DraraRiaResx.label_my_accounts;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1962":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "CARD");
                    personalization.toggled = ToggleString.Contains("CARD") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.MenuName = "CARD";
                    personalization.FrameID = "1962";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.card;
                    personalization.TextDescription = DraraRiaResx.label_cards;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1956":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "TRANSFERS");
                    personalization.MenuName = "TRANSFERS";
                    personalization.toggled = ToggleString.Contains("TRANSFERS") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1956";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.transfer;
                    personalization.TextDescription = DraraRiaResx.label_transfer;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1963":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "BILLPAYMENT");
                    personalization.MenuName = "BILLPAYMENT";
                    personalization.toggled = ToggleString.Contains("BILLPAYMENT") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1963";
                    personalization.BoxColor = Color.FromArgb("#FFE76B43");
                    personalization.IconText = CustomControl.IconFont.billpayment;
                    personalization.TextDescription = DraraRiaResx.label_bill_payments;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1961":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.MenuName = "TOPUP";
                    personalization.order = Array.IndexOf(SettingsString, "TOPUP");
                    personalization.toggled = ToggleString.Contains("TOPUP") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1961";
                    personalization.BoxColor = Color.FromArgb("#FFF09662");
                    personalization.IconText = CustomControl.IconFont.topup;
                    personalization.TextDescription = DraraRiaResx.label_top_up;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1958":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "APPLY_FOR_LOAN");
                    personalization.MenuName = "APPLY_FOR_LOAN";
                    personalization.toggled = ToggleString.Contains("APPLY_FOR_LOAN") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1958";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.loan;
                    personalization.TextDescription = DraraRiaResx.APPLY_FOR_LOAN;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;

                case "2057":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "PROMOTIONAL_BANNER");
                    personalization.MenuName = "PROMOTIONAL_BANNER";
                    personalization.toggled = ToggleString.Contains("PROMOTIONAL_BANNER") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "2057";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.promotion;
                    personalization.TextDescription = DraraRiaResx.label_promotions;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1967":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "BRANCH");
                    personalization.MenuName = "BRANCH";
                    personalization.toggled = ToggleString.Contains("BRANCH") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1967";
                    personalization.IconText = CustomControl.IconFont.location;
                    personalization.TextDescription = DraraRiaResx.label_location;
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1969":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "HELP");
                    personalization.MenuName = "HELP";
                    personalization.toggled = ToggleString.Contains("HELP") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1969";
                    personalization.IconText = CustomControl.IconFont.help;
                    personalization.TextDescription = DraraRiaResx.label_contact_us;
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1665":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "SEND_CASH_TO_ATM");
                    personalization.MenuName = "SEND_CASH_TO_ATM";
                    personalization.toggled = ToggleString.Contains("SEND_CASH_TO_ATM") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1665";
                    personalization.BoxColor = Color.FromArgb("#FFD06BAC");
                    personalization.IconText = CustomControl.IconFont.atm;
                    personalization.TextDescription = DraraRiaResx.label_atm_cashout;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1964":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.MenuName = "SETTINGS";
                    personalization.order = Array.IndexOf(SettingsString, "SETTINGS");
                    personalization.toggled = ToggleString.Contains("SETTINGS") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1964";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.settings;
                    personalization.TextDescription = DraraRiaResx.label_settings;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "1071":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "EXCHANGE_RATE_ENQUIRY");
                    personalization.MenuName = "EXCHANGE_RATE_ENQUIRY";
                    personalization.toggled = ToggleString.Contains("EXCHANGE_RATE_ENQUIRY") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "1071";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.er;
                    personalization.TextDescription = DraraRiaResx.label_exchange_rates;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "2068":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "NEW_ACCOUNT");
                    personalization.MenuName = "NEW_ACCOUNT";
                    personalization.toggled = ToggleString.Contains("NEW_ACCOUNT") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "2068";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.addaccount;
                    personalization.TextDescription = DraraRiaResx.label_new_account;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "2327":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "AUTHORIZATION");
                    personalization.MenuName = "AUTHORIZATION";
                    personalization.toggled = ToggleString.Contains("AUTHORIZATION") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "2327";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.authorize;
                    personalization.TextDescription = DraraRiaResx.label_authorization_home;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                case "2460":
                    personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                    if (!personalization.HasPrivilage)
                        break;

                    personalization.order = Array.IndexOf(SettingsString, "SCHEDULE");
                    personalization.MenuName = "SCHEDULE";
                    personalization.toggled = ToggleString.Contains("SCHEDULE") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                    personalization.FrameID = "2460";
                    personalization.BoxColor = Color.FromArgb("#FF55A38F");
                    personalization.IconText = CustomControl.IconFont.scheduled;
                    personalization.TextDescription = DraraRiaResx.lbl_schedule;
                    vm.ListCollectionOfPrivileges.Add(personalization);
                    break;
                // Unlike the other cases, this one stores a FrameID that differs from its
                // privilege code.
                case "2363":
                    {
                        personalization.HasPrivilage = keyValuePair.Value.Equals("Y");

                        if (!personalization.HasPrivilage)
                            break;

                        personalization.order = Array.IndexOf(SettingsString, "BENEFICIARY");
                        personalization.MenuName = "BENEFICIARY";
                        personalization.toggled = ToggleString.Contains("BENEFICIARY") && vm.ListCollectionOfPrivileges.Count(x => x.toggled) < 6;
                        personalization.FrameID = "1553";
                        personalization.BoxColor = Color.FromArgb("#FF55A38F");
                        personalization.IconText = CustomControl.IconFont.beneficiary;
                        personalization.TextDescription = DraraRiaResx.label_beneficiary_home;
                        vm.ListCollectionOfPrivileges.Add(personalization);
                    }
                    break;
            }
        }
        // OrderBy is stable, so tiles with the same position, such as several at -1, keep the
        // order in which they were added.
        vm.ListCollectionOfPrivileges = vm.ListCollectionOfPrivileges.OrderBy(x => x.order).ThenBy(x => x.order).ToList();
        // The bound collection is rebuilt from the sorted list, and the sorted list itself
        // replaces the one that Switch_Toggled and SaveSettings read.
        vm.ItemCollectionOfPrivileges = new ObservableCollection<BoxImageModel>(vm.ListCollectionOfPrivileges);
        // Because of the cap applied in each case, at most six tiles can start on, so this starts
        // true after a rebuild.
        vm.IsButtonEnable = vm.ListCollectionOfPrivileges.Where(x => x.toggled.Equals(true)).Count() <= 6;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    /// <summary>
    /// Fire-and-forget save: the request is a single dictionary with code "62" under key 1017 and
    /// the switched-on names under key 1971, and the reply is handed to
    /// NativeMBSavePersonalizationResult.
    /// </summary>
    public async void SaveSettings()
    {
        var rqRequest = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<string, string> keyValues = new BFDictionary<string, string>();

        // Names are taken in the list's sorted order, so the saved string follows the displayed
        // tile order.
        IEnumerable<string> PrivilegesList = vm.ListCollectionOfPrivileges.Where(x => x.toggled.Equals(true)).Select(x => x.MenuName);
        string joinedPrivileges = string.Empty;

        // Builds a comma-separated string, for example MYACCOUNTS and CARD on gives
        // "MYACCOUNTS,CARD," before the trailing comma is removed.
        foreach (string privilage in PrivilegesList)
        {
            joinedPrivileges = joinedPrivileges + privilage + ",";
        }

        // With no tile on, the string stays empty and is sent empty; the split in display then
        // yields one empty name that matches no tile.
        if (joinedPrivileges.Length > 0)
            joinedPrivileges = joinedPrivileges.Remove(joinedPrivileges.Length - 1, 1);

        keyValues.Add("1017", "62");
        // Uses the same key that display reads for the switched-on names, so the server reply can
        // directly replace the local preferences.
        keyValues.Add("1971", joinedPrivileges);

        rqRequest.Add(keyValues);

        var result = await AppUtility.WebServiceManager.NativeMBSavePersonalizationSettingsAsync(rqRequest);

        NativeMBSavePersonalizationResult(result);
    }
    /// <summary>
    /// Hides the loader, then, if Utility.CheckForException returns true, handles each response
    /// dictionary on the main thread.
    /// </summary>
    public void NativeMBSavePersonalizationResult(IList<BFDictionary<string, string>> rsList)
    {
        // The null-conditional call lets this run even when no loader utility is set.
        AppUtility.DrarariaUtilityImpl?.HideLoader();

        var parsedResponse = rsList;

        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                foreach (BFDictionary<string, string> item in parsedResponse)
                {
                    // A dictionary whose 1017 code is "133" carries the updated preferences; it is
                    // merged into the cached logon response and made the current ActorPreferences.
                    if (item["1017"].Equals("133"))
                    {
                        // The database task is waited on with .Result, which blocks the main
                        // thread this callback runs on until the database is available.
                        LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
                        // The stored logon response is a Base64 string of serialized response
                        // dictionaries; when it is null or empty, only ActorPreferences is
                        // updated.
                        string _sResponse = db.CheckAndRetrieveAppProperty("PREVIOUS_LOGON_RESPONSE");

                        if (!string.IsNullOrEmpty(_sResponse))
                        {
                            IList<BFDictionary<string, string>> r = AppUtility.Deserialize(Convert.FromBase64String(_sResponse));
                            if (r != null)
                            {
                                // Drops any older "133" entry so that the cached response holds
                                // exactly one, the new one appended below.
                                if (r.Any(x => "133".Equals(x["1017"])))
                                    r = r.Where(x => !"133".Equals(x["1017"])).ToList();

                                r.Add(item);
                                // Each entry is copied into a plain Dictionary array before
                                // serializing, then saved back as Base64 under the same property
                                // name.
                                byte[] response = AppUtility.Serialize(r.Select(i => new Dictionary<string, string>(i)).ToArray());
                                db.CheckAndCreateOrUpdateAppProperty("PREVIOUS_LOGON_RESPONSE", Convert.ToBase64String(response));
                            }
                        }

                        // Replaces the in-memory preferences, so the next rebuild by display reads
                        // the newly saved "1971" list.
                        AppUtility.ActorPreferences = item;
                    }

                    // Queued once per response dictionary, not only for the "133" one, so a reply
                    // with several entries shows several alerts.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await vm.DisplayAlert(Utility.GetPageForNavigationStack() as ContentPage, AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.save_personalization_settings, DraraRiaResx.btnOk);
                    });
                }
            });
        }
    }


    /// <summary>
    /// Shows the alert without awaiting it, so navigation to home starts while the alert is still
    /// displayed.
    /// </summary>
    private void ShowPopUp()
    {
        DisplayAlert("Confirmed", "Changes Saved Successfully.", "Ok");
        vm.GoToHome();
    }
    private void Save_Clicked(object sender, EventArgs e)
    {
        // SaveSettings runs only when EventDebouncer.ShouldBounce returns true for this button's
        // Id; otherwise the click is ignored.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
            return;

        SaveSettings();
    }
    /// <summary>
    /// Enforces the six-tile cap when a switch changes. It expects the tile's toggled value to
    /// already reflect the new switch state when the count is taken.
    /// </summary>
    private void Switch_Toggled(object sender, ToggledEventArgs e)
    {
        Microsoft.Maui.Controls.Switch toggleStack = sender as Microsoft.Maui.Controls.Switch;

        BoxImageModel bim = toggleStack.BindingContext as BoxImageModel;
        // Counted before the dispatch, so the check below uses the state at the moment of the
        // event.
        int toggleCount = vm.ListCollectionOfPrivileges.Where(x => x.toggled.Equals(true)).Count();

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Example: six tiles are on and the user turns on a seventh, so the count is 7 and
            // this tile is on; the alert names the maximum of 6 and the change is undone.
            if (toggleCount > 6 && bim.toggled)
            {
                await DisplayAlert(AppUtility.GetResouceValueForChannel("drararia"), string.Format(DraraRiaResx.msg_personalization_settings, DraraRiaResx.label_max, 6), DraraRiaResx.btnOk);
                // Turning the switch off raises Toggled again; that second pass counts six with
                // this tile off, so it shows no alert and only refreshes IsButtonEnable.
                bim.toggled = toggleStack.IsToggled = false;
            }

            // Recounted inside the dispatch so that it includes any reset done just above.
            vm.IsButtonEnable = vm.ListCollectionOfPrivileges.Where(x => x.toggled.Equals(true)).Count() <= 6;
        });
    }
}
