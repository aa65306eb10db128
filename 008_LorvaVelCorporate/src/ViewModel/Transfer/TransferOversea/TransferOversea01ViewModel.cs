/*
 * Backs the first step of an overseas transfer form. A single tap command receives the tapped
 * control's name and dispatches on it. The two dropdown keys open an account or country popup over
 * a fresh screen capture. The other keys reveal and focus that control's inner entry, then close
 * the dropdown state. Most properties store a value and raise OnPropertyChanged. Choosing a source
 * account or a country also rewrites the bound list so that only the chosen item stays visible,
 * and fills the related display and currency fields.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea
{
    /// <summary>
    /// State for the page binding; each notifying setter raises its change event after storing the
    /// value, so the page reads the new value when it rebinds.
    /// </summary>
    public class TransferOversea01ViewModel : ViewModelBase
    {
        /// <summary>
        /// The three free-text fields (account name, address, bank address) share one validation
        /// message. It is built by formatting the resource string with
        /// AppUtility.AllowedSpecialSymbols, so every field reports the same allowed-symbol list.
        /// </summary>
        public TransferOversea01ViewModel()
        {
            // The command parameter is the tapped control's name, which ProcessKeyTapped uses as
            // its dispatch key.
            this.EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            string validationMessage = string.Format(BankFlexResx.overseas_input_validation_error, AppUtility.AllowedSpecialSymbols);

            // Chained assignment gives all three ValidationMessage properties the same string; the
            // other PropertyBase fields keep their own messages.
            this.BeneficiaryAccountName.ValidationMessage = this.BeneficiaryAddress.ValidationMessage = this.BeneficiaryBankAddress.ValidationMessage = validationMessage;
            IsFavouriteIconVisible = true;
        }
        public ICommand EntryTappedCommand { get; private set; }
        /// <summary>
        /// Plain auto-property with no change notification, so bound views are not told when it is
        /// reassigned later.
        /// </summary>
        public string TotalAmount { get; set; } = "0";

        /// <summary>
        /// Dispatches on the control name k. The two dropdown keys open a popup; every other listed
        /// key shows and focuses that control's CustomEntry and calls ResetPopups. A null or empty
        /// k does nothing, and an unlisted non-empty key only runs ResetPopups. For example, k =
        /// "txtDebitAmount" shifts the amount entry by a per-platform margin, recolours its border
        /// softBlue and focuses it.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // Both popups are looked up by name on every tap; when one is missing, the branch that
            // would show it simply skips that step.
            var pp = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
            var lp = ContentPage.FindByName<PopupDropDown>("CountyListPopup");
            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlTransferFrom")
                {
                    if (pp != null)
                    {
                        // Runs on the main thread: the screen capture bytes go into ImgBAr before
                        // the popup is made visible, and IsPopUpDropDownOpen then records that a
                        // dropdown is showing.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var screenBitmapByteArray = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            pp.ImgBAr = screenBitmapByteArray;
                            pp.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }

                }
                else if (k == "ddlBankCountry")
                {
                    // The country dropdown's own CustomEntry is shown and focused first, and the
                    // country list popup is opened after that.
                    var e = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customDropdown");
                    var spe = e.FindByName<StackLayout>("SLCustomEntry");
                    if (ss != null)
                    {
                        ss.IsVisible = true;
                        // Focus is routed through MainThread so the UI call is made on the UI
                        // thread whichever thread this handler runs on.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    if (lp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var screenBitmapByteArray = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            lp.ImgBAr = screenBitmapByteArray;
                            lp.IsVisible = true;
                            // Only the country popup sets BlurImage; the account popup is shown
                            // without it.
                            lp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtBeneficiaryBankSwift")
                {
                    // The SWIFT entry is moved up by 10 units, made visible and then focused; the
                    // beneficiary address and txtBenefAccountNumber branches do the same.
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        ss.Margin = new Thickness(0, -10, 0, 0);
                        ss.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBenefAccountNumber")
                {
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        ss.Margin = new Thickness(0, -10, 0, 0);
                        ss.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBenefBankAddress")
                {
                    // The only branch that sets IsBeingEdited; it changes neither the entry's
                    // margin nor its visibility and only focuses it.
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                    IsBeingEdited = true;
                }
                else if (k == "txtDebitAmount")
                {
                    var e = ContentPage.FindByName<EntryItemAmount>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customAmount");
                    if (ss != null)
                    {
                        // On iOS the entry gets a 2-unit left inset and no vertical shift; on
                        // other platforms it moves up by 15.
                        ss.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Thickness(2, 0, 0, 0) : new Thickness(0, -15, 0, 0);
                        ss.IsVisible = true;
                        // Walks exactly four parents up from the entry to reach the enclosing
                        // Border, so this depends on the nesting depth of the EntryItemAmount
                        // layout. The border's stroke then takes the softBlue colour from the
                        // Colors merged dictionary.
                        var ff = ss.Parent.Parent.Parent.Parent as Border;
                        var l = (Label)(ss.Parent.Parent as StackLayout).Children[0];
                        ff.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    // The currency label is looked up even when the entry was not found, and its
                    // margin changes only if the label exists: -5.5 on iOS, -7 elsewhere.
                    var x = e.FindByName<Label>("lblCurrencySymbol");
                    if (x != null)
                        x.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Thickness(0, -5.5, 0, 0) : new Thickness(0, -7, 0, 0);
                    ResetPopups();
                }
                else if (k == "txtPurposeOfTransfer")
                {
                    // The purpose, relationship, beneficiary name and txtBeneficiaryAccountNumber
                    // branches only focus the entry, with no change to margin or visibility.
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtRelwithReceiver")
                {
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBenficiaryAddress")
                {
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        ss.Margin = new Thickness(0, -10, 0, 0);
                        ss.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBeneficiaryAccountName")
                {
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtBeneficiaryAccountNumber")
                {
                    var e = ContentPage.FindByName<EntryItemText>(k);
                    var ss = e.FindByName<CustomControl.CustomEntry>("customText");
                    if (ss != null)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ss.Focus();
                        });
                    }
                    ResetPopups();
                }
                else
                {
                    // Keys not listed above only close the dropdown state.
                    ResetPopups();
                }
            }
        }

        #region PageData
        #region Variables
        #region poperties
        /// <summary>
        /// Page data holders; this class only stores these values and notifies on change, and never
        /// interprets their contents.
        /// </summary>
        private BFDictionary<string, string> _TranBundle;
        private IList<BFDictionary<string, string>> _ParsedResponse;
        private BFDictionary<string, string> _dictval;
        private IList<FavoriteListModel> _favList;
        private string _FavType;
        private string _templateName;
        #endregion
        public BFDictionary<string, string> TranBundle
        {
            get { return _TranBundle; }
            set { this._TranBundle = value; OnPropertyChanged(nameof(TranBundle)); }
        }
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get { return _ParsedResponse; }
            set { this._ParsedResponse = value; OnPropertyChanged(nameof(ParsedResponse)); }
        }
        public BFDictionary<string, string> dictval
        {
            get { return _dictval; }
            set { this._dictval = value; OnPropertyChanged(nameof(dictval)); }
        }
        public IList<FavoriteListModel> favList
        {
            get { return _favList; }
            set { this._favList = value; OnPropertyChanged(nameof(favList)); }
        }
        public string FavType
        {
            get { return _FavType; }
            set { this._FavType = value; OnPropertyChanged(nameof(FavType)); }
        }
        public string templateName
        {
            get { return _templateName; }
            set { this._templateName = value; OnPropertyChanged(nameof(templateName)); }
        }
        /// <summary>
        /// Clears IsPopUpDropDownOpen and hides the popup named TransferPopUp when the page has
        /// one; the flag is cleared even when no such popup is found.
        /// </summary>
        public void ResetPopups()
        {
            var pp = ContentPage.FindByName<PopupDropDown>("TransferPopUp");
            IsPopUpDropDownOpen = false;
            if (pp != null)
            {
                pp.IsVisible = false;
            }
        }
        #region MORE_DETAIL
        /// <summary>
        /// Field initializers run before the constructor body, so the constructor's
        /// ValidationMessage writes find these objects already created.
        /// </summary>
        private PropertyBase _debitAmount = new PropertyBase();
        private PropertyBase _purposeForTransfer = new PropertyBase();
        private PropertyBase _relWithReceiver = new PropertyBase();
        private PropertyBase _BeneficiaryBankSwift = new PropertyBase();
        private PropertyBase _beneficiaryAccountNumber = new PropertyBase();
        private PropertyBase _beneficiaryAccountName = new PropertyBase();
        private PropertyBase _beneficiaryAddress = new PropertyBase();
        private PropertyBase _AccountFrom = new PropertyBase();
        /// <summary>
        /// Starts empty and is only changed through its property.
        /// </summary>
        private string _swiftBicMaxCharacter = string.Empty;
        public PropertyBase DebitAmount
        {
            get { return _debitAmount; }
            set { _debitAmount = value; OnPropertyChanged(nameof(DebitAmount)); }
        }
        public PropertyBase PurposeForTransfer
        {
            get { return _purposeForTransfer; }
            set { _purposeForTransfer = value; OnPropertyChanged(nameof(PurposeForTransfer)); }
        }
        public PropertyBase RelWithReceiver
        {
            get { return _relWithReceiver; }
            set { _relWithReceiver = value; OnPropertyChanged(nameof(RelWithReceiver)); }
        }
        public PropertyBase BeneficiaryBankSwift
        {
            get { return _BeneficiaryBankSwift; }
            set { _BeneficiaryBankSwift = value; OnPropertyChanged(nameof(BeneficiaryBankSwift)); }
        }
        /// <summary>
        /// The raised name comes from nameof, so the notification always matches this property's
        /// spelling.
        /// </summary>
        public PropertyBase BaneficiaryAccountNumber
        {
            get { return _beneficiaryAccountNumber; }
            set { _beneficiaryAccountNumber = value; OnPropertyChanged(nameof(BaneficiaryAccountNumber)); }
        }
        public PropertyBase BeneficiaryAccountName
        {
            get { return _beneficiaryAccountName; }
            set { _beneficiaryAccountName = value; OnPropertyChanged(nameof(BeneficiaryAccountName)); }
        }
        public PropertyBase BeneficiaryAddress
        {
            get { return _beneficiaryAddress; }
            set { _beneficiaryAddress = value; OnPropertyChanged(nameof(BeneficiaryAddress)); }
        }
        public PropertyBase AccountFrom
        {
            get { return _AccountFrom; }
            set { _AccountFrom = value; OnPropertyChanged(nameof(AccountFrom)); }
        }
        public string SwiftBicMaxCharacter
        {
            get { return _swiftBicMaxCharacter; }
            set { this._swiftBicMaxCharacter = value; OnPropertyChanged(nameof(SwiftBicMaxCharacter)); }
        }

        private string _availableDailyLimt;
        public string AvailableDailyLimt
        {
            get { return _availableDailyLimt; }
            set { this._availableDailyLimt = value; OnPropertyChanged(nameof(AvailableDailyLimt)); }
        }

        #endregion

        #region ExchangeRateAccount
        private bool _IsPopUpDropDownOpen;
        public bool IsPopUpDropDownOpen
        {
            get { return _IsPopUpDropDownOpen; }
            set { _IsPopUpDropDownOpen = value; OnPropertyChanged(nameof(IsPopUpDropDownOpen)); }
        }
        /// <summary>
        /// Assigning a new collection also recomputes AccountPopupHeight with the
        /// POPUP_ACCOUNT_DROPDOWN key. Adding or removing items in the existing collection does not
        /// go through this setter and leaves the height unchanged.
        /// </summary>
        private ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> AccountItemsSource
        {
            get
            {
                return _accountItemsSource;
            }
            set
            {
                _accountItemsSource = value;
                AccountPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged(nameof(AccountItemsSource));
            }
        }

        private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();
        public PopupDropDownModel TransferFromItemSelected
        {
            get => this._TransferFromItemSelected;
            // Stores the selection and narrows the account list first. The display and currency
            // fields are filled only when OptionValue has at least one non-empty piece between '|'
            // separators.
            set
            {
                this._TransferFromItemSelected = value;
                UpdateTransferFromList(value);
                if (value.OptionValue.Split(['|'], StringSplitOptions.RemoveEmptyEntries).Length != 0)
                {
                    // The first three characters of OptionCurrency are taken as the currency code,
                    // so OptionCurrency must hold at least three characters. Example: OptionText
                    // "Current (main)", AccountNumberForDisplay "12-345", OptionValue "|12345|"
                    // and OptionCurrency "USD Dollar" give AccountFrom "Current (12-345) ",
                    // AccntNumberFrom "12345" and AccountCurrency "USD".
                    var currType = value.OptionCurrency.Substring(0, 3);
                    if (value.OptionText.Contains("(main)"))
                    {
                        AccountFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    else
                    {
                        AccountFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    TransferCurrency.Value = value.OptionCurrency;
                    AccountCurrency = currType;
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    // The symbol comes from CurrencySymbolMap when the code is a key and is empty
                    // otherwise; CurrencySymbolToShow is true only for a non-empty symbol.
                    SourceAccountCurrency = CurrencySymbolMap.ContainsKey(currType) ? CurrencySymbolMap[currType] : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // Writes the selected currency's decimal-place count into
                    // AppUtility.DecimalPlacesRequired, a shared setting, so it changes for every
                    // reader and not just this view model.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(AccountCurrency);
                }
                // Computed even when OptionValue had no pieces, in which case it reflects whatever
                // AccountFrom held before.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(this._AccountFrom.Value);
                OnPropertyChanged(nameof(this.TransferFromItemSelected));
            }
        }
        private PropertyBase _AccntNumberFrom = new PropertyBase();
        public PropertyBase AccntNumberFrom
        {
            get { return _AccntNumberFrom; }
            set { _AccntNumberFrom = value; OnPropertyChanged(nameof(AccntNumberFrom)); }
        }

        private PropertyBase _TransferCurrency = new PropertyBase();
        public PropertyBase TransferCurrency
        {
            get { return _TransferCurrency; }
            set { _TransferCurrency = value; OnPropertyChanged(nameof(TransferCurrency)); }
        }
        #endregion
        /// <summary>
        /// With a non-null selection that matches an item, sets IsVisible true on matching items
        /// and false on the rest. It then assigns a new collection so the property setter refreshes
        /// bindings and popup height. A null or unmatched selection leaves the list untouched.
        /// </summary>
        void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null && AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                // The copy holds the same item objects, so the IsVisible changes are also visible
                // through the previous collection.
                var resourcesLst = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);
                foreach (var ins in resourcesLst)
                {
                    // With items A, B and C and a selection whose OptionValue equals B's, B stays
                    // visible and A and C are hidden; items sharing B's value would all stay
                    // visible.
                    ins.IsVisible = ci.OptionValue.Equals(ins.OptionValue);
                }
                AccountItemsSource = resourcesLst;
            }
        }
        private PropertyBase _countyName = new PropertyBase();
        public PropertyBase CountyName
        {
            get { return _countyName; }
            set { _countyName = value; OnPropertyChanged(nameof(CountyName)); }
        }
        /// <summary>
        /// Public field with no change notification; this class never reads or fills it.
        /// </summary>
        public List<BFDictionary<string, string>> AllAccountList = new();
        private ObservableCollection<PopupDropDownModel> _countyItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> CountyItemsSource
        {
            get
            {
                return _countyItemsSource;
            }
            set
            {
                _countyItemsSource = value;
                // Uses the POPUP_DROPDOWN key, unlike the account list, and only when the whole
                // collection is replaced.
                CountyListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(CountyItemsSource));
            }
        }

        private PopupDropDownModel _countryItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Stores the country, narrows the list, copies OptionText into CountyName.Value and sets
        /// IsFieldLabelVisible from it. The account selector also writes IsFieldLabelVisible, so
        /// whichever selection happened last decides its value.
        /// </summary>
        public PopupDropDownModel CountryItemSelected
        {
            get => this._countryItemSelected;
            set
            {
                this._countryItemSelected = value;
                UpdateCountryFromList(value);
                CountyName.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(this._countyName.Value);
                OnPropertyChanged(nameof(this.CountryItemSelected));
            }
        }
        /// <summary>
        /// The same visibility narrowing as UpdateTransferFromList, applied to CountyItemsSource
        /// and reassigned through its setter so CountyListPopupHeight is recomputed.
        /// </summary>
        void UpdateCountryFromList(PopupDropDownModel ci)
        {
            if (ci != null && CountyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var resourcesLst = new ObservableCollection<PopupDropDownModel>(CountyItemsSource);
                foreach (var ins in resourcesLst)
                {
                    ins.IsVisible = ci.OptionValue.Equals(ins.OptionValue);
                }
                CountyItemsSource = resourcesLst;
            }
        }

        /// <summary>
        /// Mode flags that default to false; this class only stores them and raises change
        /// notifications.
        /// </summary>
        private bool _isFromTemplate = false;
        public bool IsFromTemplate
        {
            get { return this._isFromTemplate; }
            set
            {
                this._isFromTemplate = value;
                OnPropertyChanged(nameof(this.IsFromTemplate));
            }
        }
        private bool _isFromTransfer = false;
        public bool IsFromTransfer
        {
            get { return this._isFromTransfer; }
            set
            {
                this._isFromTransfer = value;
                OnPropertyChanged(nameof(this.IsFromTransfer));
            }
        }

        /// <summary>
        /// The backing field name differs from the property name; only the property name is raised.
        /// </summary>
        private bool _IsBankDetailVisiblen = false;
        public bool IsBankDetailVisible
        {
            get => this._IsBankDetailVisiblen;
            set
            {
                this._IsBankDetailVisiblen = value;
                OnPropertyChanged(nameof(this.IsBankDetailVisible));
            }
        }

        private string _BankAddress = "";
        public string BankAddress
        {
            get => this._BankAddress;
            set
            {
                this._BankAddress = value;
                OnPropertyChanged(nameof(this.BankAddress));
            }
        }
        private string _BankName = "";
        public string BankName
        {
            get => this._BankName;
            set
            {
                this._BankName = value;
                OnPropertyChanged(nameof(this.BankName));
            }
        }
        /// <summary>
        /// Rate, fee and amount values are held as strings that nothing in this class parses or
        /// formats, so callers decide their format.
        /// </summary>
        private string _exchangeRate = "";
        public string ExchangeRate
        {
            get => this._exchangeRate;
            set
            {
                this._exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }
        private string _hashData = "";
        public string HashData
        {
            get => this._hashData;
            set
            {
                this._hashData = value;
                OnPropertyChanged(nameof(HashData));
            }
        }
        private string _lowPriorityCurr = "";
        public string LowPriorityCurr
        {
            get => this._lowPriorityCurr;
            set
            {
                this._lowPriorityCurr = value;
                OnPropertyChanged(nameof(LowPriorityCurr));
            }
        }
        private string _highPriorityCurr = "";
        public string HighPriorityCurr
        {
            get => this._highPriorityCurr;
            set
            {
                this._highPriorityCurr = value;
                OnPropertyChanged(nameof(HighPriorityCurr));
            }
        }

        private string _equivalentAmount = "";
        public string EquivalentAmount
        {
            get => this._equivalentAmount;
            set
            {
                this._equivalentAmount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }
        private string _equiamount = "";
        public string EquiAmount
        {
            get => this._equiamount;
            set
            {
                this._equiamount = value;
                OnPropertyChanged(nameof(EquiAmount));
            }
        }
        private string _transferFeeAmount = "";
        public string TransferFeeAmount
        {
            get => this._transferFeeAmount;
            set
            {
                this._transferFeeAmount = value;
                OnPropertyChanged(nameof(TransferFeeAmount));
            }
        }
        /// <summary>
        /// Defaults to "0", not empty like the other string fields here.
        /// </summary>
        private string _destinationBranchCode = "0";
        public string DestinationBranchCode
        {
            get => this._destinationBranchCode;
            set
            {
                this._destinationBranchCode = value;
                OnPropertyChanged(nameof(DestinationBranchCode));
            }
        }
        private string _displayRateConversion = "";
        public string DisplayRateConversion
        {
            get => this._displayRateConversion;
            set
            {
                this._displayRateConversion = value;
                OnPropertyChanged(nameof(DisplayRateConversion));
            }
        }


        private string _rateConversion = "";
        public string RateConversion
        {
            get => this._rateConversion;
            set
            {
                this._rateConversion = value;
                OnPropertyChanged(nameof(RateConversion));
            }
        }
        /// <summary>
        /// A plain notifying flag; this class never sets it.
        /// </summary>
        private bool _serviceLimitError = false;
        public bool ServiceLimitError
        {
            get => this._serviceLimitError;
            set
            {
                this._serviceLimitError = value;
                OnPropertyChanged(nameof(ServiceLimitError));
            }
        }
        /// <summary>
        /// Lower-case property names are raised through nameof, so the notification matches them
        /// exactly.
        /// </summary>
        private bool _isShowRate = false;
        public bool isShowRate
        {
            get => this._isShowRate;
            set
            {
                this._isShowRate = value;
                OnPropertyChanged(nameof(isShowRate));
            }
        }
        private bool _isCrossCurr = false;
        public bool isCrossCurr
        {
            get => this._isCrossCurr;
            set
            {
                this._isCrossCurr = value;
                OnPropertyChanged(nameof(isCrossCurr));
            }
        }

        private PropertyBase _BeneficiaryBankAddress = new PropertyBase();
        public PropertyBase BeneficiaryBankAddress
        {
            get { return _BeneficiaryBankAddress; }
            set { _BeneficiaryBankAddress = value; OnPropertyChanged(nameof(BeneficiaryBankAddress)); }
        }
        /// <summary>
        /// No change notification. It is set to true only in the bank-address branch of
        /// ProcessKeyTapped and never reset in this class.
        /// </summary>
        public bool IsBeingEdited { get; set; } = false;
        /// <summary>
        /// Written by the CountyItemsSource setter whenever the list is replaced, and also settable
        /// directly.
        /// </summary>
        private double _CountyListPopupHeight;
        public double CountyListPopupHeight
        {
            get => this._CountyListPopupHeight;
            set
            {
                this._CountyListPopupHeight = value;
                OnPropertyChanged(nameof(CountyListPopupHeight));
            }
        }
        #endregion
        #endregion
    }
}
