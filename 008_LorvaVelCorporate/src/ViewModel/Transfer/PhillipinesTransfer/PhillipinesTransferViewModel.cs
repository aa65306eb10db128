/*
 * Backs a bank transfer entry form: it holds each beneficiary and amount field as a PropertyBase
 * whose Value the page binds to, the formatted amount strings for a summary, and four dropdowns
 * for source account, receiving currency, other bank and purpose of transaction. Each dropdown
 * follows one pattern: replacing its items source recomputes a popup height through
 * AppUtility.GetDropDownHeight, and choosing an item rebuilds the source with only that item
 * marked visible and then copies the item's text or code into the bound fields. Taps on form
 * controls arrive as a control name through EntryTappedCommand and go to ProcessKeyTapped. That
 * method either opens a popup over a screen capture or focuses the control's inner entry, and the
 * text-field branches then call ResetPopups. The inherited ContentPage, IsPopUpDropDownOpen and
 * IsFieldLabelVisible are the state that these setters and the tap handler share.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Models;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.Generic;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer
{
    /// <summary>
    /// Every public property raises OnPropertyChanged with a literal name, so a renamed property
    /// must have its string renamed too, or the bindings stop updating.
    /// </summary>
    public class PhillipinesTransferViewModel : ViewModelBase
    {
        /// <summary>
        /// Key/value bundle for the transaction; this class only stores it and raises change
        /// notification.
        /// </summary>
        private BFDictionary<string, string> _TranBundle;

        private IList<BFDictionary<string, string>> _ParsedResponse;

        private IList<LorvaVel.Shared.Models.FavoriteListModel> _favList;

        string _FavType = null;

        string _templateName = null;

        bool _isOtherBank = false;

        /// <summary>
        /// Only stored and exposed here; nothing in this class sets it to true.
        /// </summary>
        bool _IsCommissionAndExchnageRateToShow = false;

        /// <summary>
        /// Set in TransferFromItemSelected when the first three characters of the chosen account's
        /// currency equal "KHR".
        /// </summary>
        bool _IsKHR = false;

        /// <summary>
        /// Set in ReceivingCurrencyItemSelected by an exact, case-sensitive comparison of the
        /// chosen code with "PHP".
        /// </summary>
        bool _IsPHP = false;

        bool _IsCrossCurrencyTransfer = false;

        /// <summary>
        /// Each popup height is recomputed whenever its matching items source is replaced, never
        /// set elsewhere in this class.
        /// </summary>
        double _ReceivingCurrencyPopupHeight = 0;

        double _OtherBankPopupHeight = 0;

        double _PurposeOfTransactionPopupHeight = 0;

        /// <summary>
        /// Bound by the page with the tapped control's name as the command parameter.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        public IList<BFDictionary<string, string>> ReceiverCurrency { get; set; } = new List<BFDictionary<string, string>>();

        public IList<BFDictionary<string, string>> OtherBanks { get; set; } = new List<BFDictionary<string, string>>();

        /// <summary>
        /// A public field rather than a property, so assigning a new bundle raises no change
        /// notification.
        /// </summary>
        public BFDictionary<string, string> CommissionAndExchangeRateBundle = new BFDictionary<string, string>();

        /// <summary>
        /// Public field with no notification; it is not read anywhere in this class.
        /// </summary>
        public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();

        /// <summary>
        /// Defaults to "SAME BANK" and changes only through the SubInstructionType property.
        /// </summary>
        private string _subInstructionType = "SAME BANK";

        /// <summary>
        /// Each PropertyBase wraps one form field; the page binds to its Value, so setters in this
        /// class write Value in place instead of replacing the object.
        /// </summary>
        private PropertyBase _BeneficiaryFirstName = new PropertyBase();

        private PropertyBase _BeneficiaryMiddleName = new PropertyBase();

        private PropertyBase _BeneficiaryLastName = new PropertyBase();

        private PropertyBase _AccountNumber = new PropertyBase();

        private PropertyBase _Address = new PropertyBase();

        private PropertyBase _CityTownMunicipality = new PropertyBase();

        private PropertyBase _ZipCode = new PropertyBase();

        private PropertyBase _Nationality = new PropertyBase();


        private PropertyBase _Amount = new PropertyBase();

        private PropertyBase _RemarksNote = new PropertyBase();


        /// <summary>
        /// Display strings for the amount summary start empty and are only stored and raised here;
        /// no calculation in this class fills them.
        /// </summary>
        private string _principalAmountToDisplay = string.Empty;

        private string _transferFeeAmount = string.Empty;

        private string _equivalentFeeAmount = string.Empty;

        private string _receivingAmount = string.Empty;

        private string _receivingAmountCurrency = string.Empty;

        private string _feeAmountToDisplay = string.Empty;

        private string _exchangeRateToDisplay = string.Empty;

        private string _totalAmountToDisplay = string.Empty;

        private string _equivalentAmount = string.Empty;

        private string _equivalentAmountToDisplay = string.Empty;

        private string _equivalentAmountForReceiverToDisplay = string.Empty;

        private string _exchangeRateMultiplierToDisplay = string.Empty;


        private PropertyBase _ReceivingCurrency = new PropertyBase();

        private String _receivingCurrencyCode = string.Empty;

        /// <summary>
        /// Replaced by a fresh collection on every selection, through the property setter, so the
        /// height is recomputed and bindings see a new instance.
        /// </summary>
        private ObservableCollection<PopupDropDownModel> _ReceivingCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();

        /// <summary>
        /// Starts as an empty model rather than null, so bindings that read the selection before
        /// any choice do not meet a null object.
        /// </summary>
        private PopupDropDownModel _ReceivingCurrencyItemSelected = new PopupDropDownModel();


        private PropertyBase _OtherBank = new PropertyBase();

        private string _otherBankCode = string.Empty;

        private string _otherBankName = string.Empty;

        private ObservableCollection<PopupDropDownModel> _OtherBankItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _OtherBankItemSelected = new PopupDropDownModel();


        private PropertyBase _TransferFrom = new PropertyBase();

        private ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();

        private PropertyBase _AccntNumberFrom = new PropertyBase();

        private String _SourceCurrency = "";

        private string _TransferCurrency = "";

        /// <summary>
        /// Defaults to "$" until a source account selection recomputes it from the currency symbol
        /// map.
        /// </summary>
        private string _TransferCurrencySymbol = "$";

        private PropertyBase _PurposeOfTransaction = new PropertyBase();

        private ObservableCollection<PopupDropDownModel> _PurposeOfTransactionItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _PurposeOfTransactionItemSelected = new PopupDropDownModel();


        private string _PaymentPurposeLabel = "";


        public PhillipinesTransferViewModel()
        {
            // Command<string> passes the binding's CommandParameter string directly to
            // ProcessKeyTapped.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            // The purpose label text is read once from channel resources under
            // "label_TransferPurpose" and not refreshed afterwards.
            PaymentPurposeLabel = AppUtility.GetResouceValueForChannel("label_TransferPurpose");
        }

        #region  " common binding props "

        public BFDictionary<string, string> TranBundle
        {
            get { return _TranBundle; }
            set
            {
                _TranBundle = value;
                OnPropertyChanged("TranBundle");
            }
        }

        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get { return _ParsedResponse; }
            set
            {
                _ParsedResponse = value;
                OnPropertyChanged("ParsedResponse");
            }
        }

        public IList<LorvaVel.Shared.Models.FavoriteListModel> favList
        {
            get { return _favList; }
            set
            {
                _favList = value;
                OnPropertyChanged("favList");
            }
        }

        public string FavType
        {
            get { return this._FavType; }
            set
            {
                _FavType = value;
                OnPropertyChanged("FavType");
            }
        }

        public string templateName
        {
            get { return _templateName; }
            set
            {
                _templateName = value;
                OnPropertyChanged("templateName");
            }
        }

        public bool IsOtherBank { get { return _isOtherBank; } set { _isOtherBank = value; OnPropertyChanged("IsOtherBank"); } }

        public string SubInstructionType { get { return _subInstructionType; } set { _subInstructionType = value; OnPropertyChanged("SubInstructionType"); } }


        public PropertyBase BeneficiaryFirstName { get => _BeneficiaryFirstName; set { _BeneficiaryFirstName = value; OnPropertyChanged("BeneficiaryFirstName"); } }

        public PropertyBase BeneficiaryMiddleName { get => _BeneficiaryMiddleName; set { _BeneficiaryMiddleName = value; OnPropertyChanged("BeneficiaryMiddleName"); } }

        public PropertyBase BeneficiaryLastName { get => _BeneficiaryLastName; set { _BeneficiaryLastName = value; OnPropertyChanged("BeneficiaryLastName"); } }

        public PropertyBase AccountNumber { get => _AccountNumber; set { _AccountNumber = value; OnPropertyChanged("AccountNumber"); } }

        public PropertyBase Address { get => _Address; set { _Address = value; OnPropertyChanged("Address"); } }

        public PropertyBase CityTownMunicipality { get => _CityTownMunicipality; set { _CityTownMunicipality = value; OnPropertyChanged("CityTownMunicipality"); } }

        public PropertyBase ZipCode { get => _ZipCode; set { _ZipCode = value; OnPropertyChanged("ZipCode"); } }

        public PropertyBase Nationality { get => _Nationality; set { _Nationality = value; OnPropertyChanged("Nationality"); } }


        public PropertyBase Amount { get => _Amount; set { _Amount = value; OnPropertyChanged("Amount"); } }

        public PropertyBase RemarksNote { get => _RemarksNote; set { _RemarksNote = value; OnPropertyChanged("RemarksNote"); } }




        public bool IsCommissionAndExchnageRateToShow { get => _IsCommissionAndExchnageRateToShow; set { _IsCommissionAndExchnageRateToShow = value; OnPropertyChanged("IsCommissionAndExchnageRateToShow"); } }

        public bool IsKHR { get => _IsKHR; set { _IsKHR = value; OnPropertyChanged("IsKHR"); } }

        public bool IsPHP { get => _IsPHP; set { _IsPHP = value; OnPropertyChanged("IsPHP"); } }

        public bool IsCrossCurrencyTransfer { get => _IsCrossCurrencyTransfer; set { _IsCrossCurrencyTransfer = value; OnPropertyChanged("IsCrossCurrencyTransfer"); } }


        public string PrincipalAmountToDisplay { get => _principalAmountToDisplay; set { _principalAmountToDisplay = value; OnPropertyChanged("PrincipalAmountToDisplay"); } }

        public string TransferFeeAmount { get => _transferFeeAmount; set { _transferFeeAmount = value; OnPropertyChanged("TransferFeeAmount"); } }

        public string EquivalentFeeAmount { get => _equivalentFeeAmount; set { _equivalentFeeAmount = value; OnPropertyChanged("EquivalentFeeAmount"); } }

        public string ReceivingAmount { get => _receivingAmount; set { _receivingAmount = value; OnPropertyChanged("ReceivingAmount"); } }

        public string ReceivingAmountCurrency
        {
            get => _receivingAmountCurrency;

            set { _receivingAmountCurrency = value; OnPropertyChanged("ReceivingAmountCurrency"); } }

        public string FeeAmountToDisplay { get => _feeAmountToDisplay; set { _feeAmountToDisplay = value; OnPropertyChanged("FeeAmountToDisplay"); } }

        public string ExchangeRateToDisplay { get => _exchangeRateToDisplay; set { _exchangeRateToDisplay = value; OnPropertyChanged("ExchangeRateToDisplay"); } }

        public string TotalAmountToDisplay { get => _totalAmountToDisplay; set { _totalAmountToDisplay = value; OnPropertyChanged("TotalAmountToDisplay"); } }

        public string EquivalentAmount { get => _equivalentAmount; set { _equivalentAmount = value; OnPropertyChanged("EquivalentAmount"); } }

        public string EquivalentAmountToDisplay { get => _equivalentAmountToDisplay; set { _equivalentAmountToDisplay = value; OnPropertyChanged("EquivalentAmountToDisplay"); } }

        public string EquivalentAmountForReceiverToDisplay { get => _equivalentAmountForReceiverToDisplay; set { _equivalentAmountForReceiverToDisplay = value; OnPropertyChanged("EquivalentAmountForReceiverToDisplay"); } }

        public string ExchangeRateMultiplierToDisplay { get => _exchangeRateMultiplierToDisplay; set { _exchangeRateMultiplierToDisplay = value; OnPropertyChanged("ExchangeRateMultiplierToDisplay"); } }


        public PropertyBase ReceivingCurrency { get => _ReceivingCurrency; set { _ReceivingCurrency = value; OnPropertyChanged("ReceivingCurrency"); } }


        public String ReceivingCurrencyCode { get => _receivingCurrencyCode; set { _receivingCurrencyCode = value; OnPropertyChanged("ReceivingCurrencyCode"); } }

        /// <summary>
        /// The height is computed with the "POPUP_DROPDOWN" key and its own notification is raised
        /// before the items source notification.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> ReceivingCurrencyItemsSource { get => _ReceivingCurrencyItemsSource; set { _ReceivingCurrencyItemsSource = value; ReceivingCurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN"); OnPropertyChanged("ReceivingCurrencyItemsSource"); } }

        public PopupDropDownModel ReceivingCurrencyItemSelected
        {
            get => _ReceivingCurrencyItemSelected;

            set
            {
                // The list is rebuilt before the fields are copied, so the popup already shows the
                // new selection when the value notifications fire. The code then goes into both
                // ReceivingCurrency.Value and ReceivingCurrencyCode. For example, picking "PHP"
                // sets IsPHP to true and picking "USD" sets it to false.
                _ReceivingCurrencyItemSelected = value;
                UpdateReceivingCurrencyList(value);
                ReceivingCurrency.Value = value.OptionValue;
                ReceivingCurrencyCode = value.OptionValue;
                IsPHP = "PHP".Equals(ReceivingCurrencyCode);
                // The floating field label shows only when the copied currency value is not blank.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ReceivingCurrency.Value);
                OnPropertyChanged("ReceivingCurrencyItemSelected");
            }
        }

        /// <param name="ci"></param>
        private void UpdateReceivingCurrencyList(PopupDropDownModel ci)
        {
            // Acts only when the chosen item's OptionValue matches an item already in the source;
            // otherwise the list is left as it is. The new ObservableCollection holds the same
            // item objects, so IsVisible changes on the shared items. With items A, B, C and B
            // chosen, only B ends visible. Assigning through the property raises the height and
            // change notifications.
            if (ci != null && ReceivingCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var e = new ObservableCollection<PopupDropDownModel>(ReceivingCurrencyItemsSource);
                foreach (var pm in e)
                {
                    pm.IsVisible = ci.OptionValue.Equals(pm.OptionValue);
                }
                ReceivingCurrencyItemsSource = e;
            }
        }

        public double ReceivingCurrencyPopupHeight { get => _ReceivingCurrencyPopupHeight; set { _ReceivingCurrencyPopupHeight = value; OnPropertyChanged("ReceivingCurrencyPopupHeight"); } }

        public PropertyBase OtherBank
        {
            get => _OtherBank;

            set { _OtherBank = value; OnPropertyChanged("OtherBank"); }
        }

        public string OtherBankCode
        {
            get => _otherBankCode;

            set { _otherBankCode = value; OnPropertyChanged("OtherBankCode"); }


        }

        public String OtherBankName { get => _otherBankName; set { _otherBankName = value; OnPropertyChanged("OtherBankName"); } }

        public ObservableCollection<PopupDropDownModel> OtherBankItemsSource
        {
            get => _OtherBankItemsSource;

            set
            {
                _OtherBankItemsSource = value;
                OtherBankPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("OtherBankItemsSource");
            }
        }

        public PopupDropDownModel OtherBankItemSelected
        {
            get => _OtherBankItemSelected;

            set
            {
                // One option fills three fields: MaidenName goes to the displayed OtherBank.Value,
                // OptionText goes to OtherBankName and OptionValue goes to OtherBankCode.
                _OtherBankItemSelected = value;
                UpdateOtherBankList(value);

                OtherBank.Value = value.MaidenName;
                OtherBankName = value.OptionText;
                OtherBankCode = value.OptionValue;
                // Label visibility follows OtherBank.Value, which comes from MaidenName, so an
                // option with a blank MaidenName keeps the label hidden even after a choice.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_OtherBank.Value);
                OnPropertyChanged("OtherBankItemSelected");
            }
        }

        /// <param name="ci"></param>
        private void UpdateOtherBankList(PopupDropDownModel ci)
        {
            // Same rebuild as the receiving currency list: matching is by OptionValue, only the
            // chosen item is marked visible, and an unmatched choice leaves the list untouched.
            if (ci != null && OtherBankItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var e = new ObservableCollection<PopupDropDownModel>(OtherBankItemsSource);
                foreach (var pm in e)
                {
                    pm.IsVisible = ci.OptionValue.Equals(pm.OptionValue);
                }
                OtherBankItemsSource = e;
            }
        }

        public double OtherBankPopupHeight { get => _OtherBankPopupHeight; set { _OtherBankPopupHeight = value; OnPropertyChanged("OtherBankPopupHeight"); } }



        public PropertyBase TransferFrom { get => _TransferFrom; set { _TransferFrom = value; OnPropertyChanged("TransferFrom"); } }

        public ObservableCollection<PopupDropDownModel> AccountItemsSource
        {
            get => _accountItemsSource;

            set
            {
                _accountItemsSource = value;
                // Account lists use the "POPUP_ACCOUNT_DROPDOWN" sizing key and write the
                // inherited TransferFromPopupHeight rather than a field of this class.
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("AccountItemsSource");
            }
        }

        public PopupDropDownModel TransferFromItemSelected
        {
            get => _TransferFromItemSelected;

            set
            {
                _TransferFromItemSelected = value;
                UpdateTransferFromList(value);
                // The fields are filled only when OptionValue holds at least one non-empty part
                // after splitting on '|'. For example, "|" gives zero parts and skips the block,
                // while "|1234567" gives one part and proceeds.
                if (value != null && value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Length != 0)
                {
                    // The currency code is the first three characters of OptionCurrency, so
                    // OptionCurrency must be at least three characters long for Substring(0, 3) to
                    // succeed.
                    var part = value.OptionCurrency.Substring(0, 3);
                    // Main accounts show their text with "(main)" removed, followed by the display
                    // number in parentheses and a trailing space. Other accounts show "holder:
                    // number | currency", for example "Jane: 12-345 | USD Savings".
                    if (value.OptionText.Contains("(main)"))
                    {
                        TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    else
                    {
                        TransferFrom.Value = $"{value.AccountHolderName}: {value.AccountNumberForDisplay} | {value.OptionCurrency}";
                    }

                    // SourceCurrency keeps the full OptionCurrency text, while
                    // SourceAccountCurrency gets only its three-letter prefix.
                    SourceCurrency = value.OptionCurrency;
                    // Every '|' is removed and the result trimmed, so "|1234567 " becomes
                    // "1234567".
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    SourceAccountCurrency = part;
                    IsKHR = "KHR".Equals(SourceAccountCurrency);
                    // The symbol is looked up with the current TransferCurrency value. When the
                    // map has no entry for it, the symbol becomes empty and CurrencySymbolToShow
                    // turns false.
                    TransferCurrencySymbol = CurrencySymbolMap.ContainsKey(TransferCurrency) ? CurrencySymbolMap[TransferCurrency] : string.Empty;
                    CurrencySymbolToShow = !string.IsNullOrWhiteSpace(TransferCurrencySymbol);
                    // Writes an AppUtility-wide setting, so the decimal places for the chosen
                    // source currency carry over to any other code that reads
                    // AppUtility.DecimalPlacesRequired.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(part);
                    AccountNumberforDisplay = value.AccountNumberForDisplay;
                }

                // Runs even when the block above was skipped, so label visibility still follows
                // whatever TransferFrom.Value already holds.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_TransferFrom.Value);
                OnPropertyChanged("TransferFromItemSelected");

            }
        }

        /// <param name="ci"></param>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            // Same rebuild pattern as the other dropdowns; assigning AccountItemsSource here also
            // recomputes TransferFromPopupHeight.
            if (ci != null && AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var e = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);
                foreach (var pm in e)
                {
                    pm.IsVisible = ci.OptionValue.Equals(pm.OptionValue);
                }
                AccountItemsSource = e;
            }
        }

        public PropertyBase AccntNumberFrom { get => _AccntNumberFrom; set { _AccntNumberFrom = value; OnPropertyChanged("AccntNumberFrom"); } }

        public String SourceCurrency { get => _SourceCurrency; set { _SourceCurrency = value; OnPropertyChanged("SourceCurrency"); } }

        public string TransferCurrency
        {
            get => _TransferCurrency;

            set
            {
                _TransferCurrency = value;
                OnPropertyChanged("TransferCurrency");
            }
        }

        public string TransferCurrencySymbol
        {
            get => _TransferCurrencySymbol;

            set
            {
                _TransferCurrencySymbol = value;
                OnPropertyChanged("TransferCurrencySymbol");
            }
        }

        public PropertyBase PurposeOfTransaction { get => _PurposeOfTransaction; set { _PurposeOfTransaction = value; OnPropertyChanged("PurposeOfTransaction"); } }

        public ObservableCollection<PopupDropDownModel> PurposeOfTransactionItemsSource
        {
            get => _PurposeOfTransactionItemsSource;

            set
            {
                _PurposeOfTransactionItemsSource = value;
                PurposeOfTransactionPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("PurposeOfTransactionItemsSource");
            }
        }

        public PopupDropDownModel PurposeOfTransactionItemSelected
        {
            get => _PurposeOfTransactionItemSelected;

            set
            {
                _PurposeOfTransactionItemSelected = value;
                UpdatePurposeOfTransactionList(value);

                // A null selection leaves PurposeOfTransaction.Value as it was; only the stored
                // selection and the notifications change.
                if (value != null)
                {
                    PurposeOfTransaction.Value = value.OptionText;
                }
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ReceivingCurrency.Value);
                OnPropertyChanged("PurposeOfTransactionItemSelected");
            }
        }

        /// <param name="ci"></param>
        private void UpdatePurposeOfTransactionList(PopupDropDownModel ci)
        {
            // Same rebuild pattern: an item whose OptionValue is not in the current source leaves
            // every IsVisible flag unchanged.
            if (ci != null && PurposeOfTransactionItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var e = new ObservableCollection<PopupDropDownModel>(PurposeOfTransactionItemsSource);
                foreach (var pm in e)
                {
                    pm.IsVisible = ci.OptionValue.Equals(pm.OptionValue);
                }
                PurposeOfTransactionItemsSource = e;
            }
        }

        public double PurposeOfTransactionPopupHeight { get => _PurposeOfTransactionPopupHeight; set { _PurposeOfTransactionPopupHeight = value; OnPropertyChanged("PurposeOfTransactionPopupHeight"); } }

        #endregion

        bool _isFromTemplate = false;
        /// <summary>
        /// The three entry-mode flags are only stored and raised here; no logic in this class reads
        /// them.
        /// </summary>
        public bool IsFromTemplate { get => _isFromTemplate; set { _isFromTemplate = value; OnPropertyChanged("IsFromTemplate"); } }

        bool _isFromTransfer = false;
        public bool IsFromTransfer { get => _isFromTransfer; set { _isFromTransfer = value; OnPropertyChanged("IsFromTransfer"); } }

        bool _isFromFavorite = false;

        public bool IsFromFavorite { get => _isFromFavorite; set { _isFromFavorite = value; OnPropertyChanged("IsFromFavorite"); } }


        /// <param name="k"></param>
        private async void ProcessKeyTapped(String k)
        {
            // All four dropdown popups are looked up by name before branching; FindByName returns
            // null when the page has no element of that name, which is why each popup branch
            // checks for null.
            var pFrom = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
            var rcp = ContentPage.FindByName<PopupDropDown>("ReceivingCurrencyPopup");
            var obp = ContentPage.FindByName<PopupDropDown>("OtherBankPopup");
            var ptp = ContentPage.FindByName<PopupDropDown>("PurposeOfTransactionPopup");
            // A null or empty key does nothing at all, not even closing open popups.
            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlTransferFrom")
                {
                    if (pFrom != null)
                    {
                        // The screen is captured first and then set as the popup's background
                        // before the popup is made visible, so the capture is taken while the
                        // popup is still hidden. IsPopUpDropDownOpen is set only after the capture
                        // completes.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var bitmapData = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            pFrom.ImgBAr = bitmapData;
                            pFrom.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlReceivingCurrency")
                {
                    // Dropdown fields also reveal and focus the customDropdown entry inside the
                    // EntryItemDropdown named by the key; that lookup is used without a null
                    // check. Focus is posted to the main thread.
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = ed.FindByName<CustomControl.CustomEntry>("customDropdown");
                    var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    if (rcp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var bitmapData = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            rcp.ImgBAr = bitmapData;
                            rcp.IsVisible = true;
                            // These three dropdown popups also blur their captured background; the
                            // account popup above does not set BlurImage.
                            rcp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlOtherBank")
                {
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = ed.FindByName<CustomControl.CustomEntry>("customDropdown");
                    var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    if (obp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var bitmapData = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            obp.ImgBAr = bitmapData;
                            obp.IsVisible = true;
                            obp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlPurposeOfTransaction")
                {
                    var ed = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = ed.FindByName<CustomControl.CustomEntry>("customDropdown");
                    var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    if (ptp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var bitmapData = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            ptp.ImgBAr = bitmapData;
                            ptp.IsVisible = true;
                            ptp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "PromoCode")
                {
                    // The promo code branch only focuses its entry and, unlike the other text
                    // branches, does not call ResetPopups.
                    var et = ContentPage.FindByName<EntryItemText>(k);
                    var ce = et.FindByName<CustomControl.CustomEntry>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                }
                else if (k == "txtAmount")
                {
                    var ea = ContentPage.FindByName<EntryItemAmount>(k);
                    var ce = ea.FindByName<CustomControl.CustomEntry>("customAmount");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        // Walks up the entry's parents by a fixed depth: four levels to reach the
                        // Border and two to reach the StackLayout holding the label. Any change to
                        // the amount control's nesting breaks these casts. The border stroke is
                        // recolored with the "softBlue" resource from the merged "Colors"
                        // dictionary.
                        var b = ((Element)ce).Parent.Parent.Parent.Parent as Border;
                        var l = (Label)(((Element)ce).Parent.Parent as StackLayout).Children[0];

                        b.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    var l2 = ea.FindByName<Label>("lblCurrencySymbol");

                    // Text-field branches close popups after scheduling focus, so a tap on a text
                    // field dismisses any open dropdown.
                    ResetPopups();
                }
                else if (k == "txtReceiverAccount")
                {
                    var ea = ContentPage.FindByName<EntryItemText>(k);
                    var ce = ea.FindByName<CustomControl.CustomEntry>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    ResetPopups();
                }
                else if (k == "txtReceiverName")
                {
                    var ea = ContentPage.FindByName<EntryItemText>(k);
                    var ce = ea.FindByName<CustomControl.CustomEntry>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    ResetPopups();
                }
                else if (k == "DestBankEntry")
                {
                    var ea = ContentPage.FindByName<EntryItemText>(k);
                    var ce = ea.FindByName<CustomControl.CustomEntry>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    ResetPopups();
                }
                else if (k == "txtNote")
                {
                    var ei = ContentPage.FindByName<EntryItemEditor>(k);
                    // For the note editor, the "scrollDomestic" ScrollView is scrolled so the
                    // editor sits at the bottom. The scroll is awaited before focus is posted,
                    // which lets focus land after scrolling ends.
                    var scrollDomestic = ContentPage.FindByName<ScrollView>("scrollDomestic");

                    var ce = ei.FindByName<CustomControl.CustomEditor>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        await scrollDomestic.ScrollToAsync(ce, ScrollToPosition.End, true);

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }

                    ResetPopups();
                }
                else
                {
                    // Any other key only closes popups.
                    ResetPopups();
                }
            }
        }

        /// <summary>
        /// Public, so it can be called from outside as well as from ProcessKeyTapped.
        /// IsPopUpDropDownOpen is cleared first and unconditionally, even when neither named popup
        /// is found on the page. Only popups that exist are hidden.
        /// </summary>
        public void ResetPopups()
        {
            var pTransfer = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
            var pCurrency = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
            IsPopUpDropDownOpen = false;

            if (pTransfer != null)
            {
                pTransfer.IsVisible = false;
            }

            if (pCurrency != null)
            {
                pCurrency.IsVisible = false;
            }
        }
        /// <summary>
        /// Set once from resources in the constructor; other code may overwrite it through the
        /// setter.
        /// </summary>
        public string PaymentPurposeLabel { get => _PaymentPurposeLabel; set { _PaymentPurposeLabel = value; OnPropertyChanged("PaymentPurposeLabel"); } }

    }
}
