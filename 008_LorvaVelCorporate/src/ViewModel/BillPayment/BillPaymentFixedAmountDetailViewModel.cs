/*
 * Backs a bill payment detail form: it reacts to taps on named form fields, fills the source
 * account fields from a chosen dropdown entry, and exposes bindable values for consumer, amount,
 * currency, fee and rate display. EntryTappedCommand passes a control name to ProcessKeyTapped,
 * which finds controls by name on the page, focuses the tapped input, and shows or hides the
 * account popup while setting IsPopUpDropDownOpen to match. Choosing an account through
 * PayFromItemSelected parses its pipe-delimited value, writes PayFrom, TransferCurrency and
 * AccntNumberFrom, sets the currency symbol and decimal places, and updates item visibility in
 * PayFromItemsSource, whose setter then recomputes the popup height. The remaining properties
 * store their value and raise a change notification under their own name.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.SessionManager;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.BillPayment
{
    public class BillPaymentFixedAmountDetailViewModel : ViewModelBase
    {
        /// <summary>
        /// Navigation and page go to the base class; ProcessKeyTapped later looks up controls
        /// through the base class's ContentPage, so the page must hold the named controls it asks
        /// for.
        /// </summary>
        public BillPaymentFixedAmountDetailViewModel(INavigation _navigation, ContentPage _page, string templateName = "") : base(_navigation, _page)
        {
            NavigationBackgroundColor = "#0a3b7d";
            // Command<string> passes the binding's command parameter, a control name such as
            // "PayFrom" or "txtNote", straight to ProcessKeyTapped.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        /// <summary>
        /// The editable fields are PropertyBase wrappers created up front, so PayFromItemSelected
        /// can write their Value without creating them first.
        /// </summary>
        PropertyBase _PayFrom = new PropertyBase();
        ObservableCollection<PopupDropDownModel> _payFromItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Starts as an empty model and is replaced through the PayFromItemSelected setter, which
        /// also fills the account fields.
        /// </summary>
        PopupDropDownModel _PayFromItemSelected = new PopupDropDownModel();
        PropertyBase _AccntNumberFrom = new PropertyBase();
        PropertyBase _TransferCurrency = new PropertyBase();
        PropertyBase _Notes = new PropertyBase();
        string _ScreenType = string.Empty;
        bool _IsAmountField;
        bool _IsCrossCurrency;
        bool _IsAmountEnable;
        bool _isWaterAmount;
        bool _isAmountInput;
        bool _isPredefinedAmount;
        private string _prefilledData;
        bool _IsConsumerNameVisible;
        string _ConsumerName;
        string _MerchantConsumerNumber;
        string _MerchantBillingAmount;
        string _MerchantBillingAmountToDisplay;
        /// <summary>
        /// Read from the merged Colors resource dictionary while the view model is being built, so
        /// that dictionary and its "black" entry must already be available at construction.
        /// </summary>
        Color _ConsumerNameColor = (Color)(AppUtility.MergedDictionaries["Colors"]["black"]);
        bool _IsConsumerVisible;
        bool _BillingAmount;
        bool _isFromTemplate;
        bool _isFromPayment;
        string _equiamount = string.Empty;
        string _equivalentamount = string.Empty;
        string destinationbranchcode = string.Empty;
        string _transferfeeamount = string.Empty;
        string _lowprioritycurr = string.Empty;
        string _highprioritycurr = string.Empty;
        bool _hasdata;
        bool _servicelimerror;
        string _displayrateconversion = string.Empty;
        string _consumerCurrency = string.Empty;
        /// <summary>
        /// Starts as the text "0.00" rather than empty, unlike the other string fields here.
        /// </summary>
        string _exchangeRate = "0.00";
        string _exchangecurrency = string.Empty;
        string _transferFee = string.Empty;
        bool _transferFeeVisible;
        bool _isCrossCurr;
        bool _isShowRate;
        string _AccountHolder = string.Empty;

        public ICommand EntryTappedCommand { get; private set; }

        /// <summary>
        /// Being async void, it returns to the command at its first await; on the PayFrom path the
        /// popup is shown and the flag set only after the screen capture completes.
        /// </summary>
        public async void ProcessKeyTapped(string k)
        {
            // A null or empty key does nothing, leaving the popup and its open flag as they were.
            if (!string.IsNullOrEmpty(k))
            {
                // The popup is looked up once before branching because every branch either shows
                // or hides it; when it is not found, only those visibility changes are skipped.
                var parsedFlex = ContentPage.FindByName<PopUpAccountDropDown>("PayFromPopup");

                // The note field is a multi-line editor: its inner editor is revealed, shifted up
                // 10 units and focused, its enclosing frame is tinted, and the account popup is
                // closed.
                if (k == "txtNote")
                {
                    var entryItem = ContentPage.FindByName<EntryItemEditor>(k);
                    var customText = entryItem.FindByName<CustomEditor>("customText");
                    if (customText != null)
                    {
                        customText.Margin = new Thickness(0, -10, 0, 0);
                        customText.IsVisible = true;
                        // The frame is taken four parents up and the label as the first child two
                        // parents up, so this relies on the exact nesting inside EntryItemEditor;
                        // a change to that layout makes these casts fail.
                        var frame = customText.Parent.Parent.Parent.Parent as Frame;
                        var lbl = (Label)((StackLayout)customText.Parent.Parent).Children[0];
                        frame.BorderColor = (Color)(AppUtility.MergedDictionaries["Colors"]["softBlue"]);
                        // Focus is posted to the main thread rather than called inline, after the
                        // margin and visibility have been set.
                        MainThread.BeginInvokeOnMainThread(() => { customText.Focus(); });
                    }
                    IsPopUpDropDownOpen = false;
                    if (parsedFlex != null)
                        parsedFlex.IsVisible = false;
                }
                else if (k == "PayFrom")
                {
                    if (parsedFlex != null)
                    {
                        // A capture of the current screen is handed to the popup as ImgBAr before
                        // the popup is made visible.
                        var screenShot = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        parsedFlex.ImgBAr = screenShot;
                        parsedFlex.IsVisible = true;
                    }
                    // Set after the await, so on this path the flag changes only once the capture
                    // has finished.
                    IsPopUpDropDownOpen = true;
                }
                else if (k == "txtConsumerNumberUtilities" || k == "txtConsumerNumberPrefix" || k == "txtConsumerNumberCard" || k == "txtConsumerNumberEducation")
                {
                    // The four consumer number keys share one single-line entry path; unlike the
                    // note editor, no frame colour is changed.
                    var entryItem = ContentPage.FindByName<EntryItemText>(k);
                    var customText = entryItem.FindByName<CustomEntry>("customText");
                    if (customText != null)
                    {
                        customText.Margin = new Thickness(0, -10, 0, 0);
                        customText.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => { customText.Focus(); });
                    }
                    IsPopUpDropDownOpen = false;
                    if (parsedFlex != null)
                        parsedFlex.IsVisible = false;
                }
                else if (k == "txtDebitAmount")
                {
                    // The amount field holds a formatted amount entry and a separate currency
                    // symbol label, and both are repositioned.
                    var entryItemAmount = ContentPage.FindByName<EntryItemAmount>(k);
                    var customText = entryItemAmount.FindByName<FormattedAmountEntry>("customAmount");
                    if (customText != null)
                    {
                        // Offsets differ by platform, matched by an exact "iOS" string: on iOS the
                        // entry moves 2 units right with no vertical shift, elsewhere it moves 15
                        // units up; the symbol label below moves up 5.5 or 7 units to match.
                        customText.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Thickness(+2, 0, 0, 0) : new Thickness(0, -15, 0, 0);
                        customText.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() => { customText.Focus(); });
                    }
                    var lblCurrencySymbol = entryItemAmount.FindByName<Label>("lblCurrencySymbol");
                    if (lblCurrencySymbol != null)
                    {
                        lblCurrencySymbol.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Thickness(0, -5.5, 0, 0) : new Thickness(0, -7, 0, 0);
                    }
                    IsPopUpDropDownOpen = false;
                    if (parsedFlex != null)
                        parsedFlex.IsVisible = false;
                }
                else
                {
                    // Any other key closes the account popup without touching focus.
                    IsPopUpDropDownOpen = false;
                    if (parsedFlex != null)
                        parsedFlex.IsVisible = false;
                }
            }
        }

        public PropertyBase PayFrom
        {
            get { return _PayFrom; }
            set
            {
                _PayFrom = value;
                OnPropertyChanged("PayFrom");
            }
        }

        public ObservableCollection<PopupDropDownModel> PayFromItemsSource
        {
            get { return _payFromItemsSource; }
            set
            {
                _payFromItemsSource = value;
                // Every replacement of the list recomputes PayFromPopupHeight from the new items
                // before notifying, so the popup is resized each time UpdatePayFromList assigns
                // its copy.
                PayFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("PayFromItemsSource");
            }
        }

        public PopupDropDownModel PayFromItemSelected
        {
            get { return _PayFromItemSelected; }
            set
            {
                _PayFromItemSelected = value;
                // Visibility in the list is updated before parsing, so it happens even when the
                // value yields no usable segment.
                UpdatePayFromList(value);
                // OptionValue is split on '|' with empty parts dropped: "A|B" gives two parts, "A"
                // alone gives one and still fills the fields, and an empty or all-pipe value gives
                // none, leaving every field below at its old value.
                string[] tmp2 = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (tmp2.Length > 0)
                {
                    // The first three characters of OptionCurrency are taken as the currency code,
                    // so OptionCurrency must be at least three characters long here or Substring
                    // throws ArgumentOutOfRangeException.
                    string codeCurrency = value.OptionCurrency.Substring(0, 3);
                    // The option text is followed by the first segment in parentheses and a
                    // trailing space, e.g. text "Main" and segment "A" give "Main(A) ".
                    PayFrom.Value = value.OptionText + "(" + tmp2[0] + ") ";
                    TransferCurrency.Value = value.OptionCurrency;
                    // Every pipe is removed to join the segments, e.g. "A|B" becomes "AB", and
                    // then outer whitespace is trimmed.
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    // A symbol is looked up only when there are at least two segments and the code
                    // is a key in CurrencySymbolMap; otherwise it is empty and
                    // CurrencySymbolToShow below becomes false.
                    SourceAccountCurrency = (tmp2.Length > 1) ? (CurrencySymbolMap.ContainsKey(codeCurrency) ? CurrencySymbolMap[codeCurrency] : string.Empty) : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // This writes a value on AppUtility rather than on this view model, so the
                    // decimal places chosen for this account's currency apply to whatever reads
                    // DecimalPlacesRequired afterwards.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(codeCurrency);
                }

                // The selection notification is raised last, after all dependent fields have been
                // updated.
                OnPropertyChanged("PayFromItemSelected");
            }
        }

        public PropertyBase AccntNumberFrom
        {
            get { return _AccntNumberFrom; }
            set
            {
                _AccntNumberFrom = value;
                OnPropertyChanged("AccntNumberFrom");
            }
        }

        public PropertyBase TransferCurrency
        {
            get { return _TransferCurrency; }
            set
            {
                _TransferCurrency = value;
                OnPropertyChanged("TransferCurrency");
            }
        }

        /// <summary>
        /// Does nothing for null or for a choice whose OptionValue is not in the list. Otherwise it
        /// copies the list, sets IsVisible on each item to whether its OptionValue equals the
        /// chosen one, and assigns the copy back through the property setter. The copy holds the
        /// same item objects, so the flags change on the old list's items too; the reassignment is
        /// what replaces the collection for bound views and recomputes the popup height.
        /// </summary>
        private void UpdatePayFromList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (PayFromItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    ObservableCollection<PopupDropDownModel> PayFromList = new ObservableCollection<PopupDropDownModel>(PayFromItemsSource);
                    foreach (var item in PayFromList)
                    {
                        item.IsVisible = (ci.OptionValue.Equals(item.OptionValue));

                    }

                    PayFromItemsSource = PayFromList;
                }
            }
        }

        public PropertyBase Notes
        {
            get { return _Notes; }
            set
            {
                _Notes = value;
                OnPropertyChanged("Notes");
            }
        }

        /// <summary>
        /// Stored and notified only; no logic in this class reads it.
        /// </summary>
        public string ScreenType
        {
            get { return _ScreenType; }
            set
            {
                _ScreenType = value;
                OnPropertyChanged("ScreenType");
            }
        }

        public bool IsAmountField
        {
            get { return _IsAmountField; }
            set
            {
                _IsAmountField = value;
                OnPropertyChanged("IsAmountField");
            }
        }

        /// <summary>
        /// Kept apart from isCrossCurr below; this class does not link the two flags.
        /// </summary>
        public bool IsCrossCurrency
        {
            get { return _IsCrossCurrency; }
            set
            {
                _IsCrossCurrency = value;
                OnPropertyChanged("IsCrossCurrency");
            }
        }

        public bool IsAmountEnable
        {
            get { return _IsAmountEnable; }
            set
            {
                _IsAmountEnable = value;
                OnPropertyChanged("IsAmountEnable");
            }
        }

        public bool isWaterAmount
        {
            get { return _isWaterAmount; }
            set
            {
                _isWaterAmount = value;
                OnPropertyChanged("isWaterAmount");
            }
        }

        public bool IsAmountInput
        {
            get { return _isAmountInput; }
            set
            {
                _isAmountInput = value;
                OnPropertyChanged("IsAmountInput");
            }
        }

        public bool IsPredefinedAmount
        {
            get { return _isPredefinedAmount; }
            set
            {
                _isPredefinedAmount = value;
                OnPropertyChanged("IsPredefinedAmount");
            }
        }

        /// <summary>
        /// Starts null, unlike most string fields here, which start empty.
        /// </summary>
        public string PrefilledData
        {
            get { return _prefilledData; }
            set
            {
                _prefilledData = value;
                OnPropertyChanged("PrefilledData");
            }
        }

        public bool IsConsumerNameVisible
        {
            get { return _IsConsumerNameVisible; }
            set
            {
                _IsConsumerNameVisible = value;
                OnPropertyChanged("IsConsumerNameVisible");
            }
        }

        public string ConsumerName
        {
            get { return _ConsumerName; }
            set
            {
                _ConsumerName = value;
                OnPropertyChanged("ConsumerName");
            }
        }

        public string MerchantConsumerNumber
        {
            get { return _MerchantConsumerNumber; }
            set
            {
                _MerchantConsumerNumber = value;
                OnPropertyChanged("MerchantConsumerNumber");
            }
        }

        public string MerchantBillingAmount
        {
            get { return _MerchantBillingAmount; }
            set
            {
                _MerchantBillingAmount = value;
                OnPropertyChanged("MerchantBillingAmount");
            }
        }

        public string MerchantBillingAmountToDisplay
        {
            get { return _MerchantBillingAmountToDisplay; }
            set
            {
                _MerchantBillingAmountToDisplay = value;
                OnPropertyChanged("MerchantBillingAmountToDisplay");
            }
        }

        public Color ConsumerNameColor
        {
            get { return _ConsumerNameColor; }
            set
            {
                _ConsumerNameColor = value;
                OnPropertyChanged("ConsumerNameColor");
            }
        }

        public bool IsConsumerVisible
        {
            get { return _IsConsumerVisible; }
            set
            {
                _IsConsumerVisible = value;
                OnPropertyChanged("IsConsumerVisible");
            }
        }

        /// <summary>
        /// A flag, not an amount; the amount text itself is held in MerchantBillingAmount and
        /// MerchantBillingAmountToDisplay.
        /// </summary>
        public bool BillingAmount
        {
            get { return _BillingAmount; }
            set
            {
                _BillingAmount = value;
                OnPropertyChanged("BillingAmount");
            }
        }

        public bool IsFromTemplate
        {
            get { return _isFromTemplate; }
            set
            {
                _isFromTemplate = value;
                OnPropertyChanged("IsFromTemplate");
            }
        }

        public bool IsFromPayment
        {
            get { return _isFromPayment; }
            set
            {
                _isFromPayment = value;
                OnPropertyChanged("IsFromPayment");
            }
        }

        public string EquiAmount
        {
            get { return _equiamount; }
            set
            {
                _equiamount = value;
                OnPropertyChanged("EquiAmount");
            }
        }

        public string EquivalentAmount
        {
            get { return _equivalentamount; }
            set
            {
                _equivalentamount = value;
                OnPropertyChanged("EquivalentAmount");
            }
        }

        public string DestinationBranchCode
        {
            get { return destinationbranchcode; }
            set
            {
                destinationbranchcode = value;
                OnPropertyChanged("DestinationBranchCode");
            }
        }

        public string TransferFeeAmount
        {
            get { return _transferfeeamount; }
            set
            {
                _transferfeeamount = value;
                OnPropertyChanged("TransferFeeAmount");
            }
        }

        public string LowPriorityCurr
        {
            get { return _lowprioritycurr; }
            set
            {
                _lowprioritycurr = value;
                OnPropertyChanged("LowPriorityCurr");
            }
        }

        public string HighPriorityCurr
        {
            get { return _highprioritycurr; }
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged("HighPriorityCurr");
            }
        }

        /// <summary>
        /// Backed by _hasdata and notified under the name "HashData", which is the name a binding
        /// must use.
        /// </summary>
        public bool HashData
        {
            get { return _hasdata; }
            set
            {
                _hasdata = value;
                OnPropertyChanged("HashData");
            }
        }

        public string DisplayRateConversion
        {
            get { return _displayrateconversion; }
            set
            {
                _displayrateconversion = value;
                OnPropertyChanged("DisplayRateConversion");
            }
        }

        public string ConsumerCurrency
        {
            get { return _consumerCurrency; }
            set
            {
                _consumerCurrency = value;
                OnPropertyChanged("ConsumerCurrency");
            }
        }

        public bool ServiceLimitError
        {
            get { return _servicelimerror; }
            set
            {
                _servicelimerror = value;
                OnPropertyChanged("ServiceLimitError");
            }
        }

        public string ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }

        public string ExchangeCurrency
        {
            get { return _exchangecurrency; }
            set
            {
                _exchangecurrency = value;
                OnPropertyChanged("ExchangeCurrency");
            }
        }

        public string TransferFee
        {
            get { return _transferFee; }
            set
            {
                _transferFee = value;
                OnPropertyChanged("TransferFee");
            }
        }

        public bool TransferFeeVisible
        {
            get { return _transferFeeVisible; }
            set
            {
                _transferFeeVisible = value;
                OnPropertyChanged("TransferFeeVisible");
            }
        }

        /// <summary>
        /// Notified as "isCrossCurr", so bindings must use that exact casing rather than
        /// IsCrossCurrency.
        /// </summary>
        public bool isCrossCurr
        {
            get { return _isCrossCurr; }
            set
            {
                _isCrossCurr = value;
                OnPropertyChanged("isCrossCurr");
            }
        }

        public string AccountHolder
        {
            get { return _AccountHolder; }
            set
            {
                _AccountHolder = value;
                OnPropertyChanged("AccountHolder");
            }
        }

        /// <summary>
        /// Like isWaterAmount and isCrossCurr, the lower-case name is also the notified property
        /// name.
        /// </summary>
        public bool isShowRate
        {
            get { return _isShowRate; }
            set
            {
                _isShowRate = value;
                OnPropertyChanged("isShowRate");
            }
        }

    }
}
