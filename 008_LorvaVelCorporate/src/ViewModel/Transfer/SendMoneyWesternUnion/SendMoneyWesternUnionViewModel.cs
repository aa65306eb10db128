/*
 * Keeps the bindable state of a form that moves an amount from a chosen source account to a
 * receiver abroad. The form covers the destination country, state and city, the payment and
 * receiving currency, the receiver's names and several pick lists. Taps arrive through
 * EntryTappedCommand at ProcessKeyTapped. It either shows one of the page's popup lists over a
 * fresh screen capture, or focuses a text entry and hides every popup through ResetPopups.
 * Choosing a popup item assigns an ItemSelected property. That setter marks the item in its list,
 * copies the item's text into the matching PropertyBase Value, and for country and state refills
 * the dependent lists from the States, Cities and ReceiverCurrency rows. Those rows, the two
 * country lists and EquivalentDataBundle must be filled before the selections that read them are
 * made.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.ObjectModel;
using System.Windows.Input;
using static LorvaVel.Shared.AppConstants;

namespace LorvaVel.Corporate.ViewModel.Transfer.SendMoneyWesternUnion;
/// <summary>
/// Derives from ViewModelBase, which supplies ContentPage, OnPropertyChanged, IsPopUpDropDownOpen,
/// IsFieldLabelVisible and the currency and navigation members that this class assigns but does not
/// declare.
/// </summary>
public class SendMoneyWesternUnionViewModel : ViewModelBase
{
    /// <summary>
    /// Bound by the page's entries and dropdowns, which pass their own element name as the string
    /// parameter. ProcessKeyTapped matches that name against fixed keys. The private setter means
    /// only the constructor can create the command.
    /// </summary>
    public ICommand? EntryTappedCommand { get; private set; }

    /// <summary>
    /// Country codes for which a state list is shown. Entries are compared case-insensitively
    /// against the chosen country's OptionValue in the DestinationCountryItemSelected setter.
    /// </summary>
    public IList<string>? CountryRequiringStates { get; set; } = new List<string>();
    /// <summary>
    /// Country codes for which, once a state is chosen, a city list is also shown. The
    /// DestinationStateItemSelected setter checks this list against DestinationCountryCode, not
    /// against the state code.
    /// </summary>
    public IList<string>? CountryRequiringCities { get; set; } = new List<string>();

    public BFDictionary<string, string>? TranBundle { get; set; }

    /// <summary>
    /// State rows keyed by string. PopulateStatesForTheSelectedCountry keeps the rows whose "1733"
    /// value equals DestinationCountryCode, then builds popup items from keys "2181" and "2182".
    /// Every kept row must contain all three keys, or the indexer lookup fails.
    /// </summary>
    public IList<BFDictionary<string, string>>? States { get; set; } = new List<BFDictionary<string, string>>();
    /// <summary>
    /// City rows filtered by key "2181" against DestinationStateCode, ignoring case. Only key
    /// "2183" is used to build each city item.
    /// </summary>
    public IList<BFDictionary<string, string>>? Cities { get; set; } = new List<BFDictionary<string, string>>();
    /// <summary>
    /// Receiving-currency rows filtered by key "1733" against the destination country code.
    /// PopulateReceiverCurrencyBySelectedCountry sorts them by key "1152".
    /// </summary>
    public IList<BFDictionary<string, string>>? ReceiverCurrency { get; set; } = new List<BFDictionary<string, string>>();
    // The "142" rows of the account list response (USD equivalent "1036" per currency "1043"), set by the page that loads the accounts.
    public List<BFDictionary<string, string>> EquivalentDataBundle = new List<BFDictionary<string, string>>();
    public BFDictionary<string, string> CommissionAndExchangeRateBundle = new BFDictionary<string, string>();
    public List<BFDictionary<string, string>>? AllAccountList = new List<BFDictionary<string, string>>();
    /// <summary>
    /// Sets the navigation bar colours as hex strings and wires the tap command. Lists and
    /// PropertyBase fields are already created by their initialisers, so none is null when the page
    /// first binds.
    /// </summary>
    public SendMoneyWesternUnionViewModel()
    {
        NavigationBackgroundColor = "#0a3b7d";
        NavigationTextColor = "#ffffff";
        EntryTappedCommand = new Command<string>(ProcessKeyTapped);
    }

    /// <summary>
    /// Dispatches a tap by the exact, case-sensitive element name in k. The dropdown keys show
    /// their popup. The text keys focus their entry and hide all popups. Any other non-empty key
    /// only hides popups. Dropdown branches never call ResetPopups, so they do not hide a popup
    /// that an earlier dropdown tap left visible.
    /// </summary>
    void ProcessKeyTapped(string k)
    {
        // A null or empty key does nothing at all, not even a popup reset.
        if (!string.IsNullOrEmpty(k))
        {
            // All nine popups are looked up by name on every tap, even though each branch uses at
            // most one. Any of them may be absent from the page, which is why each use is
            // null-checked.
            var pFrom = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
            var dcp = ContentPage.FindByName<PopupDropDown>("DestinationCountryPopup");
            var dsp = ContentPage.FindByName<PopupDropDown>("DestinationStatePopup");
            var dctp = ContentPage.FindByName<PopupDropDown>("DestinationCityPopup");
            var rcp = ContentPage.FindByName<PopupDropDown>("ReceivingCurrencyPopup");
            var ptp = ContentPage.FindByName<PopupDropDown>("PurposeOfTransactionPopup");
            var rrp = ContentPage.FindByName<PopupDropDown>("ReceiverRelationshipPopup");
            var sfp = ContentPage.FindByName<PopupDropDown>("SourceOfFundsPopup");
            var scp = ContentPage.FindByName<PopupDropDown>("SenderOccupationPopup");

            // The account popup is the only one without a paired EntryItemDropdown to focus, and
            // it is not told to blur its image.
            if (k == "ddlTransferFrom")
            {
                if (pFrom != null)
                {
                    // The async lambda runs on the main thread. The popup's image and visibility
                    // change only after the capture completes, and IsPopUpDropDownOpen becomes
                    // true at the same moment the popup shows.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // The capture is awaited before IsVisible is set, so the captured image is
                        // taken before this popup is on screen. It is handed to the popup through
                        // ImgBAr.
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        pFrom.ImgBAr = imagebar;
                        pFrom.IsVisible = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlDestinationCountry")
            {
                // The EntryItemDropdown is found under the same name as the key, and its inner
                // CustomEntry under "customDropdown". The branch relies on the page declaring a
                // control named exactly like the key.
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    // Focus is queued to the main thread after the entry is made visible on this
                    // call.
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }

                // The popup is shown independently of the entry above. If the entry is missing,
                // the popup still opens, and the reverse also holds.
                if (dcp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        dcp.ImgBAr = imagebar;
                        dcp.IsVisible = true;
                        // Unlike the account popup, PopupDropDown instances are also switched to
                        // blur the captured background before becoming visible.
                        dcp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlDestinationState")
            {
                // Same sequence as the country branch: make the inner entry visible and focus it,
                // then show DestinationStatePopup over a screen capture.
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                if (dsp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        dsp.ImgBAr = imagebar;
                        dsp.IsVisible = true;
                        dsp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlDestinationCity")
            {
                // Same sequence for the city dropdown and DestinationCityPopup.
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }

                if (dctp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        dctp.ImgBAr = imagebar;
                        dctp.IsVisible = true;
                        dctp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlReceivingCurrency")
            {
                // Same sequence for the receiving-currency dropdown and ReceivingCurrencyPopup,
                // whose list is filled by PopulateReceiverCurrencyBySelectedCountry.
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                if (rcp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        rcp.ImgBAr = imagebar;
                        rcp.IsVisible = true;
                        rcp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlPurposeOfTransaction")
            {
                // The purpose, relationship, source-of-funds and occupation branches below repeat
                // this pattern, each with its own popup.
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                if (ptp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        ptp.ImgBAr = imagebar;
                        ptp.IsVisible = true;
                        ptp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlReceiverRelationship")
            {
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                if (rrp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        rrp.ImgBAr = imagebar;
                        rrp.IsVisible = true;
                        rrp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlSourceOfFunds")
            {
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                if (sfp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        sfp.ImgBAr = imagebar;
                        sfp.IsVisible = true;
                        sfp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }
            else if (k == "ddlSenderOccupation")
            {
                var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                var customEntry = ed.FindByName<CustomEntry>("customDropdown");
                var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                if (scp != null)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var imagebar = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        scp.ImgBAr = imagebar;
                        scp.IsVisible = true;
                        scp.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
                }
            }

            else if (k == "txtAmount")
            {
                // The amount entry is an EntryItemAmount whose editable child is named
                // "customAmount".
                var custEntry = ContentPage.FindByName<EntryItemAmount>(k);
                var customEntry = custEntry.FindByName<CustomEntry>("customAmount");
                var lblCur = custEntry.FindByName<Microsoft.Maui.Controls.Label>("lblCurrencySymbol");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    // Walks four parents up from the entry to reach the surrounding Border. This
                    // depends on the amount control's layout keeping exactly that nesting, since
                    // the as-cast yields null for any other element type.
                    var bor = customEntry.Parent.Parent.Parent.Parent as Microsoft.Maui.Controls.Border;
                    // Reads the first child of the StackLayout two levels up as a Label. The hard
                    // cast throws if that first child is not a Label.
                    Microsoft.Maui.Controls.Label lblCurrencySymbol = (Microsoft.Maui.Controls.Label)(customEntry.Parent.Parent as StackLayout).Children[0];
                    // Colours the Border with the "softBlue" entry of the "Colors" merged resource
                    // dictionary, cast to a MAUI Color.
                    bor.Stroke = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                // Text entries close any open popup, so focusing a field never leaves a dropdown
                // list on screen.
                ResetPopups();
            }
            else if (k == "txtReceiverFirstName")
            {
                // The three receiver-name keys share one pattern: find the EntryItemText by the
                // key name, show and focus its "customText" entry, then hide popups.
                var tunt = ContentPage.FindByName<EntryItemText>(k);
                var customEntry = tunt.FindByName<CustomEntry>("customText");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                ResetPopups();
            }
            else if (k == "txtReceiverLastName")
            {
                var tunt = ContentPage.FindByName<EntryItemText>(k);
                var customEntry = tunt.FindByName<CustomEntry>("customText");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                ResetPopups();
            }
            else if (k == "txtReceiverMiddleName")
            {
                var tunt = ContentPage.FindByName<EntryItemText>(k);
                var customEntry = tunt.FindByName<CustomEntry>("customText");
                if (customEntry != null)
                {
                    customEntry.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() => { customEntry.Focus(); });
                }
                ResetPopups();
            }
            else
            {
                // Unrecognised keys clear the open flag, and ResetPopups clears it again before
                // hiding each popup.
                IsPopUpDropDownOpen = false;
                ResetPopups();
            }
        }
    }
    /// <summary>
    /// Hides each of the nine popups the page contains and clears IsPopUpDropDownOpen. It does not
    /// clear any ItemSelected value or any list, so selections survive closing a popup.
    /// </summary>
    public void ResetPopups()
    {
        var pFrom = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
        var dcp = ContentPage.FindByName<PopupDropDown>("DestinationCountryPopup");
        var dsp = ContentPage.FindByName<PopupDropDown>("DestinationStatePopup");
        var dctp = ContentPage.FindByName<PopupDropDown>("DestinationCityPopup");
        var rcp = ContentPage.FindByName<PopupDropDown>("ReceivingCurrencyPopup");
        var ptp = ContentPage.FindByName<PopupDropDown>("PurposeOfTransactionPopup");
        var rrp = ContentPage.FindByName<PopupDropDown>("ReceiverRelationshipPopup");
        var sfp = ContentPage.FindByName<PopupDropDown>("SourceOfFundsPopup");
        var scp = ContentPage.FindByName<PopupDropDown>("SenderOccupationPopup");
        // The flag is cleared before the popups are hidden, so it is false even when none of the
        // named popups exists on the page.
        IsPopUpDropDownOpen = false;
        if (pFrom != null)
        {
            pFrom.IsVisible = false;
        }
        if (dcp != null)
        {
            dcp.IsVisible = false;
        }
        if (dsp != null)
        {
            dsp.IsVisible = false;
        }
        if (dctp != null)
        {
            dctp.IsVisible = false;
        }
        if (rcp != null)
        {
            rcp.IsVisible = false;
        }
        if (ptp != null)
        {
            ptp.IsVisible = false;
        }
        if (rrp != null)
        {
            rrp.IsVisible = false;
        }
        if (sfp != null)
        {
            sfp.IsVisible = false;
        }
        if (scp != null)
        {
            scp.IsVisible = false;
        }
    }
    /// <summary>
    /// Display text for the chosen source account. The TransferFromItemSelected setter writes its
    /// Value in place, which does not go through this setter or raise "TransferFrom".
    /// </summary>
    private PropertyBase _TransferFrom = new PropertyBase();
    public PropertyBase TransferFrom
    {
        get
        {
            return _TransferFrom;
        }
        set
        {
            _TransferFrom = value;
            OnPropertyChanged("TransferFrom");
        }
    }
    private ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();
    /// <summary>
    /// Items for the account popup. Assigning a new collection also recomputes
    /// TransferFromPopupHeight with the "POPUP_ACCOUNT_DROPDOWN" key. Adding to or clearing the
    /// existing collection does not.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> AccountItemsSource
    {

        get
        {
            return _accountItemsSource;
        }
        set
        {
            _accountItemsSource = value;
            TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
            OnPropertyChanged("AccountItemsSource");
        }
    }
    private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Applies a picked account. It marks the item in the list, builds display text, sets the
    /// source currency and account number, and sets the decimal places the amount entry requires.
    /// Values are only copied when OptionValue still has text after splitting on '|'.
    /// </summary>
    public PopupDropDownModel TransferFromItemSelected
    {

        get
        {
            return _TransferFromItemSelected;
        }
        set
        {
            _TransferFromItemSelected = value;
            // Runs before the null check. UpdateTransferFromList ignores null itself, so a null
            // pick only reaches the label-visibility line below.
            UpdateTransferFromList(value);
            if (value != null)
            {
                // Empty pieces are dropped. An OptionValue such as "|" yields no pieces and skips
                // the whole update, while "4410|0021" yields two pieces and continues.
                var text = value.OptionValue.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (text.Length > 0)
                {
                    // Takes the first three characters of OptionCurrency as the currency code.
                    // OptionCurrency must have at least three characters here, or Substring
                    // throws.
                    var curr = value.OptionCurrency.Substring(0, 3);
                    // Accounts marked "(main)" show their text without the marker plus the display
                    // number. For example, "Current (main)" with display number "**0021" becomes
                    // "Current (**0021) ".
                    if (value.OptionText.Contains("(main)"))
                    {
                        TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    else
                    {
                        // Other accounts show holder, display number and currency, for example "A
                        // Holder: **0021 | USD".
                        TransferFrom.Value = $"{value.AccountHolderName}: {value.AccountNumberForDisplay} | {value.OptionCurrency}";
                    }
                    SourceCurrency = value.OptionCurrency;
                    // Pipes are removed rather than split on, so "4410|0021" becomes "44100021" as
                    // the account number.
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    SourceAccountCurrency = curr;
                    // The symbol is looked up by TransferCurrency, which this setter does not
                    // change. An empty string results when the map has no entry, and that also
                    // hides the symbol through CurrencySymbolToShow.
                    TransferCurrencySymbol = CurrencySymbolMap.ContainsKey(TransferCurrency) ? CurrencySymbolMap[TransferCurrency] : string.Empty;
                    CurrencySymbolToShow = !string.IsNullOrWhiteSpace(TransferCurrencySymbol);
                    // Sets the app-wide decimal-place setting from the three-letter code, so the
                    // amount entry follows the source account's currency until another setter
                    // overwrites it.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(curr);
                    AccountNumberforDisplay = value.AccountNumberForDisplay;
                }
            }
            // IsFieldLabelVisible is a single shared flag, and every ItemSelected setter
            // overwrites it. It reflects whichever field was picked last.
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_TransferFrom.Value));
            OnPropertyChanged("TransferFromItemSelected");
        }
    }
    /// <summary>
    /// Marks the chosen item inside the account list. The collection is copied only when some item
    /// has the same OptionValue, and then every item's IsVisible is true only for that match. Each
    /// ItemsSource in this class has an Update method that follows this same pattern.
    /// </summary>
    private void UpdateTransferFromList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                // The new collection holds the same item objects. The flags below change those
                // shared items, and the copy exists so that reassigning the property raises a
                // change and recomputes the popup height.
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                // Goes through the AccountItemsSource setter, so TransferFromPopupHeight is
                // recalculated from the copied list.
                AccountItemsSource = _ItemSource;
            }
        }
    }
    private PropertyBase _AccntNumberFrom = new PropertyBase();
    public PropertyBase AccntNumberFrom
    {
        get
        {
            return _AccntNumberFrom;
        }
        set
        {
            _AccntNumberFrom = value;
            OnPropertyChanged("AccntNumberFrom");
        }
    }
    private string _SourceCurrency = "";
    public string SourceCurrency
    {
        get
        {
            return _SourceCurrency;
        }
        set
        {
            _SourceCurrency = value;
            OnPropertyChanged("SourceCurrency");
        }
    }
    /// <summary>
    /// Read by the TransferFromItemSelected setter for the symbol lookup. This class never assigns
    /// it except through bindings or external callers of this setter.
    /// </summary>
    private string _TransferCurrency = "";
    public string TransferCurrency
    {
        get
        {
            return _TransferCurrency;
        }
        set
        {
            _TransferCurrency = value;
            OnPropertyChanged("TransferCurrency");
        }
    }
    /// <summary>
    /// Starts as "$" and is replaced on each account pick, possibly by an empty string when the map
    /// has no entry for TransferCurrency.
    /// </summary>
    private string _TransferCurrencySymbol = "$";
    public string TransferCurrencySymbol
    {
        get
        {
            return _TransferCurrencySymbol;
        }
        set
        {
            _TransferCurrencySymbol = value;
            OnPropertyChanged("TransferCurrencySymbol");
        }
    }
    private PropertyBase _DestinationCountry = new PropertyBase();
    public PropertyBase DestinationCountry
    {
        get
        {
            return _DestinationCountry;
        }
        set
        {
            _DestinationCountry = value;
            OnPropertyChanged("DestinationCountry");
        }
    }
    /// <summary>
    /// The chosen country's OptionValue. It drives the state, city and receiving-currency filters,
    /// so it must be set before those lists are rebuilt.
    /// </summary>
    private string _DestinationCountryCode = string.Empty;
    public string DestinationCountryCode
    {
        get
        {
            return _DestinationCountryCode;
        }
        set
        {
            _DestinationCountryCode = value;
            OnPropertyChanged("DestinationCountryCode");
        }
    }
    private ObservableCollection<PopupDropDownModel> _DestinationCountryItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> DestinationCountryItemsSource
    {

        get
        {
            return _DestinationCountryItemsSource;
        }
        set
        {
            _DestinationCountryItemsSource = value;
            DestinationCountryPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("DestinationCountryItemsSource");
        }
    }
    private PopupDropDownModel _DestinationCountryItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Cascades a country pick. It sets the display name and code, decides whether a state list
    /// applies, and rebuilds the states and the receiving currencies. The value must not be null,
    /// because its members are read directly.
    /// </summary>
    public PopupDropDownModel DestinationCountryItemSelected
    {

        get
        {
            return _DestinationCountryItemSelected;
        }
        set
        {
            _DestinationCountryItemSelected = value;
            UpdateDestinationCountryList(value);
            // Country, state, city and receiving currency store MaidenName as display text. The
            // four remaining pick lists store OptionText.
            DestinationCountry.Value = value.MaidenName;
            DestinationCountryCode = value.OptionValue;
            // An empty code never shows states. Otherwise the code must appear in
            // CountryRequiringStates, ignoring case, so "ab" matches an entry "AB".
            IsStateVisible = !string.IsNullOrWhiteSpace(value.OptionValue) && CountryRequiringStates.Any(x => x.Equals(value.OptionValue, StringComparison.OrdinalIgnoreCase));
            // Must follow the two assignments above. The state filter reads DestinationCountryCode
            // and IsStateVisible, and calling it first would build the list for the previous
            // country.
            PopulateStatesForTheSelectedCountry();
            // Receiving currencies are rebuilt for every country pick, whether or not states
            // apply.
            PopulateReceiverCurrencyBySelectedCountry();
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_DestinationCountry.Value));
            OnPropertyChanged("DestinationCountryItemSelected");
        }
    }
    private void UpdateDestinationCountryList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = DestinationCountryItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(DestinationCountryItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                DestinationCountryItemsSource = _ItemSource;
            }
        }
    }
    /// <summary>
    /// Recomputed by the DestinationCountryItemsSource setter from the item count. Bound to the
    /// country popup's height.
    /// </summary>
    private double _DestinationCountryPopupHeight;
    public double DestinationCountryPopupHeight
    {
        get
        {
            return _DestinationCountryPopupHeight;
        }
        set
        {
            _DestinationCountryPopupHeight = value;
            OnPropertyChanged("DestinationCountryPopupHeight");
        }
    }
    private PropertyBase _DestinationState = new PropertyBase();
    public PropertyBase DestinationState
    {
        get
        {
            return _DestinationState;
        }
        set
        {
            _DestinationState = value;
            OnPropertyChanged("DestinationState");
        }
    }
    private string _DestinationStateCode = "";
    public string DestinationStateCode
    {
        get
        {
            return _DestinationStateCode;
        }
        set
        {
            _DestinationStateCode = value;
            OnPropertyChanged("DestinationStateCode");
        }
    }
    private ObservableCollection<PopupDropDownModel> _DestinationStateItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> DestinationStateItemsSource
    {

        get
        {
            return _DestinationStateItemsSource;
        }
        set
        {
            _DestinationStateItemsSource = value;
            DestinationStatePopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("DestinationStateItemsSource");
        }
    }
    private PopupDropDownModel _DestinationStateItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Applies a state pick and decides whether cities apply. It is also called by
    /// ClearStateAndCity with an empty model, and must accept such a model without a usable
    /// OptionValue.
    /// </summary>
    public PopupDropDownModel DestinationStateItemSelected
    {

        get
        {
            return _DestinationStateItemSelected;
        }
        set
        {
            _DestinationStateItemSelected = value;
            UpdateDestinationStateList(value);
            DestinationState.Value = value.MaidenName;
            DestinationStateCode = value.OptionValue;
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_DestinationState.Value));
            // Cities are shown only when this state has a code, the country showed states, and the
            // country code is listed in CountryRequiringCities.
            IsCityVisible = !string.IsNullOrWhiteSpace(value.OptionValue) && IsStateVisible && CountryRequiringCities.Any(x => x.Equals(DestinationCountryCode, StringComparison.OrdinalIgnoreCase));
            // When this condition holds, DestinationStateCode has just been set to a non-blank
            // value and IsCityVisible is true. PopulateDestinationCityForTheSelectedState
            // therefore always takes its filling branch from here and never calls
            // ClearStateAndCity back.
            if (!string.IsNullOrWhiteSpace(value.OptionValue) && IsCityVisible)
            {
                PopulateDestinationCityForTheSelectedState();
            }
            OnPropertyChanged("DestinationStateItemSelected");
        }
    }
    private void UpdateDestinationStateList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = DestinationStateItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(DestinationStateItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                DestinationStateItemsSource = _ItemSource;
            }
        }
    }
    private double _DestinationStatePopupHeight;
    public double DestinationStatePopupHeight
    {
        get
        {
            return _DestinationStatePopupHeight;
        }
        set
        {
            _DestinationStatePopupHeight = value;
            OnPropertyChanged("DestinationStatePopupHeight");
        }
    }
    private PropertyBase _DestinationCity = new PropertyBase();
    public PropertyBase DestinationCity
    {
        get
        {
            return _DestinationCity;
        }
        set
        {
            _DestinationCity = value;
            OnPropertyChanged("DestinationCity");
        }
    }
    private ObservableCollection<PopupDropDownModel> _DestinationCityItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> DestinationCityItemsSource
    {

        get
        {
            return _DestinationCityItemsSource;
        }
        set
        {
            _DestinationCityItemsSource = value;
            DestinationCityPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("DestinationCityItemsSource");
        }
    }
    private PopupDropDownModel _DestinationCityItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Applies a city pick. City items carry the same text in all three fields, so
    /// DestinationCity.Value is the city name. No separate city code is stored.
    /// </summary>
    public PopupDropDownModel DestinationCityItemSelected
    {

        get
        {
            return _DestinationCityItemSelected;
        }
        set
        {
            _DestinationCityItemSelected = value;
            UpdateDestinationCityList(value);
            DestinationCity.Value = value.MaidenName;
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_DestinationCity.Value));
            OnPropertyChanged("DestinationCityItemSelected");
        }
    }
    private void UpdateDestinationCityList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = DestinationCityItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(DestinationCityItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                DestinationCityItemsSource = _ItemSource;
            }
        }
    }
    private double _DestinationCityPopupHeight;
    public double DestinationCityPopupHeight
    {
        get
        {
            return _DestinationCityPopupHeight;
        }
        set
        {
            _DestinationCityPopupHeight = value;
            OnPropertyChanged("DestinationCityPopupHeight");
        }
    }
    /// <summary>
    /// Holds the entered amount as text. This class does not parse or validate it.
    /// </summary>
    private PropertyBase _Amount = new PropertyBase();
    public PropertyBase Amount
    {
        get
        {
            return _Amount;
        }
        set
        {
            _Amount = value;
            OnPropertyChanged("Amount");
        }
    }
    private PropertyBase _PaymentCurrency = new PropertyBase();
    /// <summary>
    /// The getter has side effects. Each read with a non-empty Value recomputes CurrencySymbol, the
    /// app-wide decimal places, SourceAccountCurrency and CurrencySymbolToShow. Reads by bindings
    /// or by the setter below therefore change these values, while the setter itself only raises
    /// the notification.
    /// </summary>
    public PropertyBase PaymentCurrency
    {
        get
        {
            if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
            {
                // A one-character Value yields no symbol. Longer values are looked up whole in
                // CurrencySymbolMap, so "USD" finds its symbol only if the map has the key "USD"
                // exactly, and an unmatched value gives an empty symbol.
                CurrencySymbol = (_PaymentCurrency.Value.Length > 1) ? (CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ? CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty) : string.Empty;
                AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(_PaymentCurrency.Value);
                // Replaces the three-letter code that the account pick stored in
                // SourceAccountCurrency with the symbol. The symbol shows only when that string is
                // non-empty.
                SourceAccountCurrency = this.CurrencySymbol;
                CurrencySymbolToShow = (SourceAccountCurrency.Length > 0);
            }
            return _PaymentCurrency;
        }
        set
        {
            _PaymentCurrency = value;
            OnPropertyChanged("PaymentCurrency");
        }
    }
    private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
    {

        get
        {
            return _PaymentCurrencyItemsSource;
        }
        set
        {
            _PaymentCurrencyItemsSource = value;
            CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("PaymentCurrencyItemsSource");
        }
    }
    private PopupDropDownModel _PaymentCurrencyItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Applies a payment-currency pick. It copies OptionText into PaymentCurrency.Value, then looks
    /// up the USD equivalent for the first three characters in EquivalentDataBundle.
    /// </summary>
    public PopupDropDownModel PaymentCurrencyItemSelected
    {

        get
        {
            return _PaymentCurrencyItemSelected;
        }
        set
        {
            _PaymentCurrencyItemSelected = value;
            UpdatePaymentCurrencyList(value);
            // The getter of PaymentCurrency runs here before Value is assigned, so its side
            // effects use the previous Value at this point.
            PaymentCurrency.Value = value.OptionText;
            if (!string.IsNullOrEmpty(PaymentCurrency.Value))
            {
                // Compares the first three characters with each row's "1043" value, for example
                // "EUR - Euro" against "EUR". Value must have at least three characters here, and
                // every row must contain key "1043".
                if (EquivalentDataBundle.Any(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))))
                {
                    // SingleOrDefault throws if two rows share the same "1043" value, so the
                    // bundle must hold at most one row per currency. When no row matches, these
                    // lines are skipped and the earlier EquiUSDAmount and EquiUSDCurrency are
                    // kept.
                    EquiUSDAmount = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1036"]).SingleOrDefault();
                    EquiUSDCurrency = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1043"]).SingleOrDefault();
                }
            }
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_PaymentCurrency.Value));
            OnPropertyChanged("PaymentCurrencyItemSelected");
        }
    }
    private void UpdatePaymentCurrencyList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                PaymentCurrencyItemsSource = _ItemSource;
            }
        }
    }
    private double _CurrencyPopupHeight;
    public double CurrencyPopupHeight
    {
        get
        {
            return _CurrencyPopupHeight;
        }
        set
        {
            _CurrencyPopupHeight = value;
            OnPropertyChanged("CurrencyPopupHeight");
        }
    }
    private PropertyBase _ReceivingCurrency = new PropertyBase();
    /// <summary>
    /// Display name of the receiving currency, taken from the item's MaidenName. The code lives
    /// separately in ReceivingCurrencyCode.
    /// </summary>
    public PropertyBase ReceivingCurrency
    {
        get
        {
            return _ReceivingCurrency;
        }
        set
        {
            _ReceivingCurrency = value;
            OnPropertyChanged("ReceivingCurrency");
        }
    }
    private string _receivingCurrencyCode = string.Empty;
    public string ReceivingCurrencyCode
    {
        get
        {
            return _receivingCurrencyCode;
        }
        set
        {
            _receivingCurrencyCode = value;
            OnPropertyChanged("ReceivingCurrencyCode");
        }
    }
    private ObservableCollection<PopupDropDownModel> _ReceivingCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> ReceivingCurrencyItemsSource
    {

        get
        {
            return _ReceivingCurrencyItemsSource;
        }
        set
        {
            _ReceivingCurrencyItemsSource = value;
            ReceivingCurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("ReceivingCurrencyItemsSource");
        }
    }
    private PopupDropDownModel _ReceivingCurrencyItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Stores both the receiving currency's name, from MaidenName, and its code, from OptionValue.
    /// With the rows built below, an item made from "1152"="Alpha" and "1992"="ALP" gives name
    /// "Alpha" and code "ALP".
    /// </summary>
    public PopupDropDownModel ReceivingCurrencyItemSelected
    {

        get
        {
            return _ReceivingCurrencyItemSelected;
        }
        set
        {
            _ReceivingCurrencyItemSelected = value;
            UpdateReceivingCurrencyList(value);
            ReceivingCurrency.Value = value.MaidenName;
            ReceivingCurrencyCode = value.OptionValue;
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_ReceivingCurrency.Value));
            OnPropertyChanged("ReceivingCurrencyItemSelected");
        }
    }
    private void UpdateReceivingCurrencyList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = ReceivingCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(ReceivingCurrencyItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                ReceivingCurrencyItemsSource = _ItemSource;
            }
        }
    }
    private double _ReceivingCurrencyPopupHeight;
    public double ReceivingCurrencyPopupHeight
    {
        get
        {
            return _ReceivingCurrencyPopupHeight;
        }
        set
        {
            _ReceivingCurrencyPopupHeight = value;
            OnPropertyChanged("ReceivingCurrencyPopupHeight");
        }
    }
    private PropertyBase _PurposeOfTransaction = new PropertyBase();
    public PropertyBase PurposeOfTransaction
    {
        get
        {
            return _PurposeOfTransaction;
        }
        set
        {
            _PurposeOfTransaction = value;
            OnPropertyChanged("PurposeOfTransaction");
        }
    }
    private ObservableCollection<PopupDropDownModel> _PurposeOfTransactionItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> PurposeOfTransactionItemsSource
    {

        get
        {
            return _PurposeOfTransactionItemsSource;
        }
        set
        {
            _PurposeOfTransactionItemsSource = value;
            PurposeOfTransactionPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("PurposeOfTransactionItemsSource");
        }
    }
    private PopupDropDownModel _PurposeOfTransactionItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Purpose, relationship, source of funds and occupation store the full OptionText as the
    /// field's Value, and none of them cascade into other lists.
    /// </summary>
    public PopupDropDownModel PurposeOfTransactionItemSelected
    {

        get
        {
            return _PurposeOfTransactionItemSelected;
        }
        set
        {
            _PurposeOfTransactionItemSelected = value;
            UpdatePurposeOfTransactionList(value);
            PurposeOfTransaction.Value = value.OptionText;
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_ReceivingCurrency.Value));
            OnPropertyChanged("PurposeOfTransactionItemSelected");
        }
    }
    private void UpdatePurposeOfTransactionList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = PurposeOfTransactionItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(PurposeOfTransactionItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                PurposeOfTransactionItemsSource = _ItemSource;
            }
        }
    }
    private double _PurposeOfTransactionPopupHeight;
    public double PurposeOfTransactionPopupHeight
    {
        get
        {
            return _PurposeOfTransactionPopupHeight;
        }
        set
        {
            _PurposeOfTransactionPopupHeight = value;
            OnPropertyChanged("PurposeOfTransactionPopupHeight");
        }
    }
    private PropertyBase _ReceiverRelationship = new PropertyBase();
    public PropertyBase ReceiverRelationship
    {
        get
        {
            return _ReceiverRelationship;
        }
        set
        {
            _ReceiverRelationship = value;
            OnPropertyChanged("ReceiverRelationship");
        }
    }
    private ObservableCollection<PopupDropDownModel> _ReceiverRelationshipItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> ReceiverRelationshipItemsSource
    {

        get
        {
            return _ReceiverRelationshipItemsSource;
        }
        set
        {
            _ReceiverRelationshipItemsSource = value;
            ReceiverRelationshipPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("ReceiverRelationshipItemsSource");
        }
    }
    private PopupDropDownModel _ReceiverRelationshipItemSelected = new PopupDropDownModel();
    public PopupDropDownModel ReceiverRelationshipItemSelected
    {

        get
        {
            return _ReceiverRelationshipItemSelected;
        }
        set
        {
            _ReceiverRelationshipItemSelected = value;
            UpdateReceiverRelationshipList(value);
            ReceiverRelationship.Value = value.OptionText;
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_ReceivingCurrency.Value));
            OnPropertyChanged("ReceiverRelationshipItemSelected");
        }
    }
    private void UpdateReceiverRelationshipList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = ReceiverRelationshipItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(ReceiverRelationshipItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                ReceiverRelationshipItemsSource = _ItemSource;
            }
        }
    }
    private double _ReceiverRelationshipPopupHeight;
    public double ReceiverRelationshipPopupHeight
    {
        get
        {
            return _ReceiverRelationshipPopupHeight;
        }
        set
        {
            _ReceiverRelationshipPopupHeight = value;
            OnPropertyChanged("ReceiverRelationshipPopupHeight");
        }
    }
    private PropertyBase _SourceOfFunds = new PropertyBase();
    public PropertyBase SourceOfFunds
    {
        get
        {
            return _SourceOfFunds;
        }
        set
        {
            _SourceOfFunds = value;
            OnPropertyChanged("SourceOfFunds");
        }
    }
    private ObservableCollection<PopupDropDownModel> _SourceOfFundsItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> SourceOfFundsItemsSource
    {

        get
        {
            return _SourceOfFundsItemsSource;
        }
        set
        {
            _SourceOfFundsItemsSource = value;
            SourceOfFundsPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("SourceOfFundsItemsSource");
        }
    }
    private PopupDropDownModel _SourceOfFundsItemSelected = new PopupDropDownModel();
    public PopupDropDownModel SourceOfFundsItemSelected
    {

        get
        {
            return _SourceOfFundsItemSelected;
        }
        set
        {
            _SourceOfFundsItemSelected = value;
            UpdateSourceOfFundsList(value);
            SourceOfFunds.Value = value.OptionText;
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_ReceivingCurrency.Value));
            OnPropertyChanged("SourceOfFundsItemSelected");
        }
    }
    private void UpdateSourceOfFundsList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = SourceOfFundsItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(SourceOfFundsItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                SourceOfFundsItemsSource = _ItemSource;
            }
        }
    }
    private double _SourceOfFundsPopupHeight;
    public double SourceOfFundsPopupHeight
    {
        get
        {
            return _SourceOfFundsPopupHeight;
        }
        set
        {
            _SourceOfFundsPopupHeight = value;
            OnPropertyChanged("SourceOfFundsPopupHeight");
        }
    }
    /// <summary>
    /// Stored and notified only. Nothing in this class reads or sets it.
    /// </summary>
    private bool _isCrossCurrency;
    public bool IsCrossCurrency
    {
        get
        {
            return _isCrossCurrency;
        }
        set
        {
            _isCrossCurrency = value;
            OnPropertyChanged("IsCrossCurrency");
        }
    }
    private PropertyBase _SenderOccupation = new PropertyBase();
    public PropertyBase SenderOccupation
    {
        get
        {
            return _SenderOccupation;
        }
        set
        {
            _SenderOccupation = value;
            OnPropertyChanged("SenderOccupation");
        }
    }
    private ObservableCollection<PopupDropDownModel> _SenderOccupationItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> SenderOccupationItemsSource
    {

        get
        {
            return _SenderOccupationItemsSource;
        }
        set
        {
            _SenderOccupationItemsSource = value;
            SenderOccupationPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("SenderOccupationItemsSource");
        }
    }
    private PopupDropDownModel _SenderOccupationItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Applies an occupation pick and derives the shared label flag from SenderOccupation.Value.
    /// </summary>
    public PopupDropDownModel SenderOccupationItemSelected
    {

        get
        {
            return _SenderOccupationItemSelected;
        }
        set
        {
            _SenderOccupationItemSelected = value;
            UpdateSenderOccupationList(value);
            SenderOccupation.Value = value.OptionText;
            IsFieldLabelVisible = (!string.IsNullOrWhiteSpace(_SenderOccupation.Value));
            OnPropertyChanged("SenderOccupationItemSelected");
        }
    }
    private void UpdateSenderOccupationList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            var bCheck = SenderOccupationItemsSource.Any(x => x.OptionValue == ci.OptionValue);
            if (bCheck)
            {
                var _ItemSource = new ObservableCollection<PopupDropDownModel>(SenderOccupationItemsSource);
                foreach (PopupDropDownModel item in _ItemSource)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                SenderOccupationItemsSource = _ItemSource;
            }
        }
    }
    private double _SenderOccupationPopupHeight;
    public double SenderOccupationPopupHeight
    {
        get
        {
            return _SenderOccupationPopupHeight;
        }
        set
        {
            _SenderOccupationPopupHeight = value;
            OnPropertyChanged("SenderOccupationPopupHeight");
        }
    }
    /// <summary>
    /// Set by the country setter before states are loaded. PopulateStatesForTheSelectedCountry and
    /// the city rule both read it.
    /// </summary>
    private bool _IsStateVisible;
    public bool IsStateVisible
    {
        get
        {
            return _IsStateVisible;
        }
        set
        {
            _IsStateVisible = value;
            OnPropertyChanged("IsStateVisible");
        }
    }
    /// <summary>
    /// Set by the state setter. It is false after ClearStateAndCity whenever the empty state model
    /// carries a blank OptionValue.
    /// </summary>
    private bool _IsCityVisible;
    public bool IsCityVisible
    {
        get
        {
            return _IsCityVisible;
        }
        set
        {
            _IsCityVisible = value;
            OnPropertyChanged("IsCityVisible");
        }
    }
    /// <summary>
    /// Receiver name fields are filled by the text entries that the txtReceiver keys focus. This
    /// class only holds them.
    /// </summary>
    private PropertyBase _ReceiverFirstName = new PropertyBase();
    public PropertyBase ReceiverFirstName
    {
        get
        {
            return _ReceiverFirstName;
        }
        set
        {
            _ReceiverFirstName = value;
            OnPropertyChanged("ReceiverFirstName");
        }
    }
    private PropertyBase _ReceiverMiddleName = new PropertyBase();
    public PropertyBase ReceiverMiddleName
    {
        get
        {
            return _ReceiverMiddleName;
        }
        set
        {
            _ReceiverMiddleName = value;
            OnPropertyChanged("ReceiverMiddleName");
        }
    }
    private PropertyBase _ReceiverLastName = new PropertyBase();
    public PropertyBase ReceiverLastName
    {
        get
        {
            return _ReceiverLastName;
        }
        set
        {
            _ReceiverLastName = value;
            OnPropertyChanged("ReceiverLastName");
        }
    }
    /// <summary>
    /// Rebuilds the state list for the current country. It always clears state and city first, then
    /// adds matching rows only when states apply. A country change therefore never keeps a
    /// previously chosen state or city.
    /// </summary>
    private void PopulateStatesForTheSelectedCountry()
    {
        if (IsStateVisible)
        {
            ClearStateAndCity();
            // string.Equals here is ordinal and case-sensitive, unlike the country-list checks. A
            // row with "1733"="ab" does not match code "AB".
            foreach (var item in States.Where(x => DestinationCountryCode.Equals(x["1733"])))
            {
                // For a row with "2182"="Alpha" and "2181"="AL", the item shows "Alpha - AL", uses
                // "AL" as its value and keeps "Alpha" as its display name.
                PopupDropDownModel ciStates = new PopupDropDownModel()
                {
                    OptionText = item["2182"] + " - " + item["2181"],
                    OptionValue = item["2181"],
                    MaidenName = item["2182"]
                };
                // Added in place, which does not go through the DestinationStateItemsSource
                // setter. DestinationStatePopupHeight keeps the value from the last reassignment.
                DestinationStateItemsSource.Add(ciStates);
            }
        }
        else
        {
            ClearStateAndCity();
        }
    }
    /// <summary>
    /// Rebuilds the city list for DestinationStateCode when cities apply. Otherwise it clears both
    /// state and city through ClearStateAndCity.
    /// </summary>
    private void PopulateDestinationCityForTheSelectedState()
    {
        if (IsCityVisible)
        {
            if (!string.IsNullOrEmpty(DestinationStateCode))
            {
                // Only the city list is cleared here. The chosen state stays, because it is the
                // filter.
                DestinationCityItemsSource.Clear();
                // Matches city rows whose "2181" value equals the state code ignoring case, so
                // "al" and "AL" both match.
                foreach (var item in Cities.Where(x => DestinationStateCode.Equals(x["2181"], StringComparison.OrdinalIgnoreCase)))
                {
                    PopupDropDownModel ciCities = new PopupDropDownModel()
                    {
                        OptionText = item["2183"],
                        OptionValue = item["2183"],
                        MaidenName = item["2183"]
                    };
                    DestinationCityItemsSource.Add(ciCities);
                }
            }
            else {
                // Reached only when called with an empty state code while cities apply. The state
                // setter never calls it in that condition.
                ClearStateAndCity();
            }
           
        }
        else
        {
            ClearStateAndCity();
        }
    }
    /// <summary>
    /// Empties both lists, then resets both selections through their setters. Clearing the lists
    /// first means the Update methods find no match for the empty models and leave the lists empty.
    /// </summary>
    private void ClearStateAndCity()
    {
        DestinationStateItemsSource.Clear();
        // Runs the full state setter. It blanks DestinationState and DestinationStateCode as far
        // as the two-string constructor leaves its fields empty, recomputes IsCityVisible and the
        // shared label flag, and raises change notifications.
        DestinationStateItemSelected = new PopupDropDownModel("", "");
        DestinationCityItemsSource.Clear();
        DestinationCityItemSelected = new PopupDropDownModel("", "");
    }
    /// <summary>
    /// Lists the currencies offered for the chosen country, ordered by the "1152" text. The
    /// previous list is cleared first, so an empty match leaves no receiving currencies. The
    /// current ReceivingCurrencyItemSelected is not reset.
    /// </summary>
    private void PopulateReceiverCurrencyBySelectedCountry()
    {

        ReceivingCurrencyItemsSource.Clear();
        // Uses the same ordinal, case-sensitive country match as the state filter.
        foreach (var item in ReceiverCurrency.Where(x => DestinationCountryCode.Equals(x["1733"])).OrderBy(x => x["1152"]))
        {
            PopupDropDownModel ciStates = new PopupDropDownModel()
            {
                OptionText = item["1152"]+" - "+ item["1992"],
                OptionValue = item["1992"],
                MaidenName =item["1152"]
            };
            ReceivingCurrencyItemsSource.Add(ciStates);
        }

    }
    /// <summary>
    /// The amount, fee, payout, rate and total strings below only store values and raise
    /// notifications. This class does not compute them.
    /// </summary>
    private string _principalAmountToDisplay = string.Empty;
    public string PrincipalAmountToDisplay
    {
        get
        {
            return _principalAmountToDisplay;
        }
        set
        {
            this._principalAmountToDisplay = value;
            OnPropertyChanged("PrincipalAmountToDisplay");
        }
    }
    private string _transferFeeAmount = String.Empty;
    public string TransferFeeAmount
    {
        get
        {
            return _transferFeeAmount;
        }
        set
        {
            this._transferFeeAmount = value;
            OnPropertyChanged("TransferFeeAmount");
        }
    }
    private string _feeAmountToDisplay = string.Empty;
    public string FeeAmountToDisplay
    {
        get
        {
            return _feeAmountToDisplay;
        }
        set
        {
            this._feeAmountToDisplay = value;
            OnPropertyChanged("FeeAmountToDisplay");
        }
    }
    private string _payoutAmountToDisplay = string.Empty;
    public string PayoutAmountToDisplay
    {
        get
        {
            return _payoutAmountToDisplay;
        }
        set
        {
            this._payoutAmountToDisplay = value;
            OnPropertyChanged("PayoutAmountToDisplay");
        }
    }
    private string _payoutAmount = String.Empty;
    public string PayoutAmount
    {
        get
        {
            return _payoutAmount;
        }
        set
        {
            this._payoutAmount = value;
            OnPropertyChanged("PayoutAmount");
        }
    }
    private string _exchangeRateToDisplay = string.Empty;
    public string ExchangeRateToDisplay
    {
        get
        {
            return _exchangeRateToDisplay;
        }
        set
        {
            this._exchangeRateToDisplay = value;
            OnPropertyChanged("ExchangeRateToDisplay");
        }
    }
    private string _totalAmountToDisplay = string.Empty;
    public string TotalAmountToDisplay
    {
        get
        {
            return _totalAmountToDisplay;
        }
        set
        {
            this._totalAmountToDisplay = value;
            OnPropertyChanged("TotalAmountToDisplay");
        }
    }
    private string _equivalentAmount = string.Empty;
    public string EquivalentAmount
    {
        get
        {
            return _equivalentAmount;
        }
        set
        {
            this._equivalentAmount = value;
            OnPropertyChanged("EquivalentAmount");
        }
    }
    private string _equivalentAmountToDisplay = string.Empty;
    public string EquivalentAmountToDisplay
    {
        get
        {
            return _equivalentAmountToDisplay;
        }
        set
        {
            this._equivalentAmountToDisplay = value;
            OnPropertyChanged("EquivalentAmountToDisplay");
        }
    }
    private string _equivalentAmountForReceiverToDisplay = string.Empty;
    public string EquivalentAmountForReceiverToDisplay
    {
        get
        {
            return _equivalentAmountForReceiverToDisplay;
        }
        set
        {
            this._equivalentAmountForReceiverToDisplay = value;
            OnPropertyChanged("EquivalentAmountForReceiverToDisplay");
        }
    }
    private string _exchangeRateMultiplierToDisplay = string.Empty;
    public string ExchangeRateMultiplierToDisplay
    {
        get
        {
            return _exchangeRateMultiplierToDisplay;
        }
        set
        {
            this._exchangeRateMultiplierToDisplay = value;
            OnPropertyChanged("ExchangeRateMultiplierToDisplay");
        }
    }
    /// <summary>
    /// Checkbox states bound from the form. This class does not read them.
    /// </summary>
    private bool _IsTermsAndConditionsChecked;
    public bool IsTermsAndConditionsChecked
    {
        get
        {
            return _IsTermsAndConditionsChecked;
        }
        set
        {
            this._IsTermsAndConditionsChecked = value;
            OnPropertyChanged("IsTermsAndConditionsChecked");
        }
    }
    private bool _IsAcceptPrivacyPolicyChecked;
    public bool IsAcceptPrivacyPolicyChecked
    {
        get
        {
            return _IsAcceptPrivacyPolicyChecked;
        }
        set
        {
            this._IsAcceptPrivacyPolicyChecked = value;
            OnPropertyChanged("IsAcceptPrivacyPolicyChecked");
        }
    }
    /// <summary>
    /// Bindable switch for showing commission and exchange-rate details. It is stored and notified
    /// only.
    /// </summary>
    private bool _IsCommissionAndExchnageRateToShow;
    public bool IsCommissionAndExchnageRateToShow
    {
        get
        {
            return _IsCommissionAndExchnageRateToShow;
        }
        set
        {
            this._IsCommissionAndExchnageRateToShow = value;
            OnPropertyChanged("IsCommissionAndExchnageRateToShow");
        }
    }
    /// <summary>
    /// IsFromTemplate, IsFromTransfer and IsFromFavorite record how the form was opened. This class
    /// stores them and does not act on them.
    /// </summary>
    private bool _isFromTemplate;
    public bool IsFromTemplate
    {
        get
        {
            return _isFromTemplate;
        }
        set
        {
            this._isFromTemplate = value;
            OnPropertyChanged("IsFromTemplate");
        }
    }
    private bool _isFromTransfer;
    public bool IsFromTransfer
    {
        get
        {
            return _isFromTransfer;
        }
        set
        {
            this._isFromTransfer = value;
            OnPropertyChanged("IsFromTransfer");
        }
    }
    private bool _isFromFavorite;
    public bool IsFromFavorite
    {
        get
        {
            return _isFromFavorite;
        }
        set
        {
            _isFromFavorite = value;
            OnPropertyChanged("IsFromFavorite");
        }
    }
}
