/*
 * Backs a .NET MAUI form for opening a new fixed-deposit savings account. It holds bindable state
 * for the source account, payment currency, deposit term, maturity option, amount and promo code.
 * Most fields are PropertyBase objects whose Value the page binds to, and each setter raises
 * OnPropertyChanged. Choosing an item in a popup dropdown runs that selection's setter, which
 * marks the chosen item in a fresh copy of its list and copies the option text into the matching
 * field. It also derives values such as the rate and tenure from the term text, or the account
 * number and currency from the source account. EntryTappedCommand sends the name of the tapped
 * control to ProcessKeyTapped, which looks controls up on ContentPage, captures a screenshot as a
 * popup backdrop and shows the matching popup; ResetPopups hides them again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.Json;
using System.Timers;
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Plugin.Maui.Biometric;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;


namespace LorvaVel.Corporate.ViewModel.FixedDepositSavings
{
    /// <summary>
    /// Holds the form's state and its popup handling; change notification goes through
    /// OnPropertyChanged with the property name written as a string literal.
    /// </summary>
    public class FDSavingsNewViewModel: ViewModelBase
    {
        private string _tenure;
        private bool _isShowRate;
        private double _exchangeRate;
        private string _intrestApplied;
        private string _hash;
        private int _currenyHeight;
        private double _CurrenyDropdownHeight;
        private double _DepositTermDropdownHeight;
        private double _MaturityDropdownHeight;
        private decimal _minBal;
        private double _selectedRate;
        private string _fees;
        private string _vatApplied;
        private decimal _maxBal;
        private bool _isAmount;
        /// <summary>
        /// Starts false; the four selection setters overwrite it.
        /// </summary>
        private bool _IsFieldLabelVisible = false;
        private bool _isPromoCode;
        private bool _IsPopUpDropDownOpen;
        private bool _IsDepositPopUpOpen;
        private bool _IsMaturityPopUpOpen;
        private bool _isPurposeOfTransfer;
        /// <summary>
        /// Backs MaturityOptPosition.
        /// </summary>
        private int _maturityOptPoistion;
        /// <summary>
        /// ProcessKeyTapped and ResetPopups look up every control through this page, so it has to
        /// be assigned before either of them runs.
        /// </summary>
        public ContentPage ContentPage { get; set; }
        /// <summary>
        /// Created in the constructor as a Command&lt;string&gt; that passes the tapped control's
        /// name to ProcessKeyTapped; the private setter keeps bindings from replacing it.
        /// </summary>
        public ICommand EntryTappedCommand { get;private set; }
        public IList<BFDictionary<string, string>> ParsedResponse { get; set; }
        /// <summary>
        /// Shows an alert on ContentPage through the shared utility and passes the blur flag
        /// through. Because the method is async void, callers cannot await it or catch its
        /// exceptions.
        /// </summary>
        public  async void ShowPopUp(string headertest, string contenttext, string buttontext, bool blur = false)
        {
            await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(headertest, contenttext, buttontext, null, null, blur, true, this.ContentPage, "1886");
        }
        /// <summary>
        /// Filled from the first two characters of the chosen deposit term's text, trimmed, so "12
        /// months…" gives "12" and "6 months…" gives "6".
        /// </summary>
        public string Tenure
        {
            get
            {
                return _tenure;
            }

            set
            {
                _tenure = value;
                OnPropertyChanged("Tenure");
            }
        }
        /// <summary>
        /// CurrencyItemSelected sets this to true when the source account's currency differs from
        /// the chosen payment currency.
        /// </summary>
        public bool isShowRate
        {
            get
            {
                return _isShowRate;
            }
            set
            {
                _isShowRate = value;
                OnPropertyChanged("isShowRate");
            }


        }
        private PopupDropDownModel _CurrencyItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Expects a non-null item, because the setter reads value.OptionText.
        /// </summary>
        public PopupDropDownModel CurrencyItemSelected
        {
            get
            {
                return _CurrencyItemSelected;
            }
            set
            {
                _CurrencyItemSelected = value;
                UpdatePaymentFrequencyList(value);
                PaymentCurrency.Value = value.OptionText;
                IsFieldLabelVisible = !(string.IsNullOrWhiteSpace(_PaymentCurrency.Value));
                if (!string.IsNullOrEmpty(TransferCurrency.Value))
                {
                    // Substring(0, 3) needs TransferCurrency.Value to be at least three
                    // characters; the source-account setter stores the full OptionCurrency there.
                    if (TransferCurrency.Value.Substring(0, 3) != PaymentCurrency.Value )
                    {
                        isShowRate = true;
                    }
                    else
                    {
                        isShowRate = false;
                    }
                }
                OnPropertyChanged("CurrencyItemSelected");
            }
        }
        private PropertyBase _PaymentCurrency = new PropertyBase();
        /// <summary>
        /// Reading this property has side effects. For a non-empty currency code, each read
        /// refreshes SourceAccountCurrency from CurrencySymbolMap (empty when the code is not in
        /// the map), sets CurrencySymbolToShow to match, and resets the app-wide
        /// AppUtility.DecimalPlacesRequired. When Value is empty, all three keep their previous
        /// values.
        /// </summary>
        public PropertyBase PaymentCurrency
        {
            get
            {
                if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
                {
                    // The lookup falls back to an empty string, so an unknown code hides the
                    // symbol instead of throwing.
                    SourceAccountCurrency = CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ? CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(_PaymentCurrency.Value);
                }
                return _PaymentCurrency;
            }

            set
            {
                _PaymentCurrency = value;
                OnPropertyChanged("PaymentCurrency");
            }
        }
        /// <summary>
        /// These are plain public fields, not properties, so replacing one raises no change
        /// notification for bindings.
        /// </summary>
        public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> ProductTypeList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> allAccountDict = new List<BFDictionary<string, string>>();

        public List<BFDictionary<string, string>> CurrencyList = new List<BFDictionary<string, string>>();
        public BFDictionary<string, string> CurrentProduct = new BFDictionary<string, string>();

        private string _Rate = string.Empty;
        public string Rate
        {
            get
            {
                return _Rate;
            }

            set
            {
                _Rate = value;
                OnPropertyChanged("Rate");
            }
        }
        public double ExchangeRate
        {
            get
            {
                return _exchangeRate;
            }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }
        private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Does nothing unless the item is in the current list by OptionValue. Otherwise it copies
        /// the list and sets IsVisible on only the item whose OptionValue matches: with A, B and C,
        /// choosing B leaves only B visible. Assigning the copy through the property raises the
        /// notification. The copy holds the same item objects, since the loop can change their
        /// IsVisible.
        /// </summary>
        private void UpdatePaymentFrequencyList(PopupDropDownModel ci)
        {
            if (ci != null
               && _PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue)
               )
            {
                var itemList = new ObservableCollection<PopupDropDownModel>(_PaymentCurrencyItemsSource);
                foreach (var item in itemList)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                PaymentCurrencyItemsSource = itemList;
            }
        }
        /// <summary>
        /// String form of SelectedRate, written when a deposit term is chosen.
        /// </summary>
        public string IntrestApplied
        {
            get
            {
                return _intrestApplied;
            }
            set
            {
                _intrestApplied = value;
                OnPropertyChanged("IntrestApplied");
            }
        }
        public string Hash
        {
            get
            {
                return _hash;
            }
            set
            {
                _hash = value;
                OnPropertyChanged("Hash");
            }
        }
        private string _strwithHTax = string.Empty;

        public string strWithHTax
        {
            get
            {
                return _strwithHTax;
            }
            set
            {
                _strwithHTax = value;
                OnPropertyChanged("strWithHTax");
            }
        }
        private string _strCurrency = string.Empty;

        /// <summary>
        /// Three-letter currency code of the chosen source account, taken from the start of its
        /// OptionCurrency.
        /// </summary>
        public string strCurrency
        {
            get
            {
                return _strCurrency;
            }
            set
            {
                _strCurrency = value;
                OnPropertyChanged("strCurrency");
            }
        }

        private string _strtotalATax = string.Empty;
        public string strTotalATax
        {
            get
            {
                return _strtotalATax;
            }
            set
            {
                _strtotalATax = value;
                OnPropertyChanged("strTotalATax");
            }
        }
        private string _strintAmount = string.Empty;
       
        public string strIntAmount
        {
            get
            {
                return _strintAmount;
            }
            set
            {
                _strintAmount = value;
                OnPropertyChanged("strIntAmount");
            }
        }
        /// <summary>
        /// UpdatePaymentFrequencyList replaces this collection rather than changing it in place,
        /// and each replacement raises the property notification.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
        {
            get
            {
                return _PaymentCurrencyItemsSource;
            }
            set
            {
                _PaymentCurrencyItemsSource = value;
                OnPropertyChanged("PaymentCurrencyItemsSource");
            }
        }
        public int CurrenyHeight
        {
            get
            {
                return _currenyHeight;
            }
            set
            {
                _currenyHeight = value;
                OnPropertyChanged("CurrenyHeight");
            }
        }
        public double CurrenyDropdownHeight
        {
            get
            {
                return _CurrenyDropdownHeight;
            }
            set
            {
                _CurrenyDropdownHeight = value;
                OnPropertyChanged("CurrenyDropdownHeight");
            }
        }
        /// <summary>
        /// Recomputed by the DepositTermItemsSource setter each time that list is replaced.
        /// </summary>
        public double DepositTermDropdownHeight
        {
            get
            {
                return _DepositTermDropdownHeight;
            }
            set
            {
                _DepositTermDropdownHeight = value;
                OnPropertyChanged("DepositTermDropdownHeight");
            }
        }

        public double MaturityDropdownHeight
        {
            get
            {
                return _MaturityDropdownHeight;
            }
            set
            {
                _MaturityDropdownHeight = value;
                OnPropertyChanged("MaturityDropdownHeight");
            }
        }
        public decimal MinBal
        {
            get
            {
                return _minBal;
            }
            set
            {
                _minBal = value;
                OnPropertyChanged("MinBal");
            }
        }
        /// <summary>
        /// Parsed as a number from the deposit term text between the last "term" and the first "%".
        /// </summary>
        public double SelectedRate
        {
            get
            {
                return _selectedRate;
            }
            set
            {
                _selectedRate = value;
                OnPropertyChanged("SelectedRate");
            }
        }
        public string Fees
        {
            get
            {
                return _fees;
            }
            set
            {
                _fees = value;
                OnPropertyChanged("Fees");
            }
        }
        public string VatApplied
        {
            get
            {
                return _vatApplied;
            }
            set
            {
                _vatApplied = value;
                OnPropertyChanged("VatApplied");
            }
        }
        public decimal MaxBal
        {
            get
            {
                return _maxBal;
            }
            set
            {
                _maxBal = value;
                OnPropertyChanged("MaxBal");
            }
        }
        public bool isAmount
        {
            get
            {
                return _isAmount;
            }
            set
            {
                _isAmount = value;
                OnPropertyChanged("isAmount");
            }
        }
       /// <summary>
       /// A single flag shared by the currency, maturity, deposit-term and source-account setters,
       /// so it reflects whichever of them ran last.
       /// </summary>
       public bool IsFieldLabelVisible
        {
            get
            {
                return _IsFieldLabelVisible;
            }
            set
            {
                _IsFieldLabelVisible = value;
                OnPropertyChanged("IsFieldLabelVisible");
            }
        }
        public bool IsPromoCode
        {
            get
            {
                return _isPromoCode;
            }
            set
            {
                _isPromoCode = value;
                OnPropertyChanged("IsPromoCode");
            }
        }
        /// <summary>
        /// Set to true when ProcessKeyTapped opens a popup and back to false by ResetPopups.
        /// </summary>
        public bool IsPopUpDropDownOpen
        {
            get
            {
                return _IsPopUpDropDownOpen;
            }
            set
            {
                _IsPopUpDropDownOpen = value;
                OnPropertyChanged("IsPopUpDropDownOpen");
            }
        }
        public bool IsDepositPopUpOpen
        {
            get
            {
                return _IsDepositPopUpOpen;
            }
            set
            {
                _IsDepositPopUpOpen = value;
                OnPropertyChanged("IsDepositPopUpOpen");
            }
        }

        public bool IsMaturityPopUpOpen
        {
            get
            {
                return _IsMaturityPopUpOpen;
            }
            set
            {
                _IsMaturityPopUpOpen = value;
                OnPropertyChanged("IsMaturityPopUpOpen");
            }
        }
        public bool isPurposeOfTransfer
        {
            get
            {
                return _isPurposeOfTransfer;
            }
            set
            {
                _isPurposeOfTransfer = value;
                OnPropertyChanged("isPurposeOfTransfer");
            }
        }

        #region New Term Deposit Properties
        private PropertyBase _amount = new PropertyBase();
        /// <summary>
        /// Cleared when the source-account or currency popup opens, so an amount entered for a
        /// previous account or currency does not carry over.
        /// </summary>
        public PropertyBase Amount
        {
            get
            {
                return _amount;
            }

            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }
        private PropertyBase _accountHolderName = new PropertyBase();
        /// <summary>
        /// Filled from the chosen source account item's AccountHolderName.
        /// </summary>
        public PropertyBase AccountHolderName
        {
            get
            {
                return _accountHolderName;
            }

            set
            {
                _accountHolderName = value;
                OnPropertyChanged("AccountHolderName");
            }
        }

        private ModelAccountSummary _AccountSummaryItemSelected = new ModelAccountSummary();
        public ModelAccountSummary AccountSummaryItemSelected
        {
            get
            {
                return _AccountSummaryItemSelected;
            }
            set
            {
                _AccountSummaryItemSelected = value;
                OnPropertyChanged("AccountSummaryItemSelected");
            }
        }

        private PropertyBase _promoCode = new PropertyBase();
        public PropertyBase PromoCode
        {
            get
            {
                return _promoCode;
            }

            set
            {
                _promoCode = value;
                OnPropertyChanged("PromoCode");
            }
        }
        private PropertyBase _depositDate = new PropertyBase();
        public PropertyBase DepositDate
        {
            get
            {
                return _depositDate;
            }

            set
            {
                _depositDate = value;
                OnPropertyChanged("DepositDate");
            }
        }
        private PropertyBase _matureDate = new PropertyBase();
        public PropertyBase MatureDate
        {
            get
            {
                return _matureDate;
            }

            set
            {
                _matureDate = value;
                OnPropertyChanged("MatureDate");
            }
        }
        private PropertyBase _withHTax = new PropertyBase();
        public PropertyBase WithHTax
        {
            get
            {
                return _withHTax;
            }

            set
            {
                _withHTax = value;
                OnPropertyChanged("WithHTax");
            }
        }
        private PropertyBase _totalATax = new PropertyBase();
        public PropertyBase TotalATax
        {
            get
            {
                return _totalATax;
            }

            set
            {
                _totalATax = value;
                OnPropertyChanged("TotalATax");
            }
        }
        private PropertyBase _intAmount = new PropertyBase();
        public PropertyBase IntAmount
        {
            get
            {
                return _intAmount;
            }

            set
            {
                _intAmount = value;
                OnPropertyChanged("IntAmount");
            }
        }
        private PropertyBase _intRate = new PropertyBase();
        public PropertyBase IntRate
        {
            get
            {
                return _intRate;
            }

            set
            {
                _intRate = value;
                OnPropertyChanged("IntRate");
            }
        }
        private PropertyBase _intAfterTax = new PropertyBase();
        public PropertyBase IntAfterTax
        {
            get
            {
                return _intAfterTax;
            }

            set
            {
                _intAfterTax = value;
                OnPropertyChanged("IntAfterTax");
            }
        }
        private PropertyBase _matureAmount = new PropertyBase();
        public PropertyBase MatureAmount
        {
            get
            {
                return _matureAmount;
            }

            set
            {
                _matureAmount = value;
                OnPropertyChanged("MatureAmount");
            }
        }

        private List<BFDictionary<string, string>> _maturityOption = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> MaturityOption
        {
            get
            {
                return _maturityOption;
            }

           set
            {
                _maturityOption = value;
                OnPropertyChanged("MaturityOption");
            }
        }

        private List<string> _depositTerms = new List<string>();
        public List<string> DepositTerms
        {
            get
            {
                return _depositTerms;
            }
            set
            {
                _depositTerms = value;
                OnPropertyChanged("DepositTerms");
            }
        }
        private PropertyBase _maturityOpt = new PropertyBase();
        public PropertyBase MaturityOpt
        {
            get
            {
                return _maturityOpt;
            }
            set
            {
                _maturityOpt = value;
                OnPropertyChanged("MaturityOpt");
            }
        }
        public int MaturityOptPosition
        {
            get
            {
                return _maturityOptPoistion;
            }
            set
            {
                _maturityOptPoistion = value;
                OnPropertyChanged("MaturityOptPosition");
            }
        }

        private ObservableCollection<PopupDropDownModel> _maturityItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Each assignment also recomputes MaturityDropdownHeight from the new list with the
        /// "POPUP_DROPDOWN" kind.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> MaturityItemsSource
        {
            get
            {
                return _maturityItemsSource;
            }
            set
            {
                _maturityItemsSource = value;
                MaturityDropdownHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("MaturityItemsSource");
            }
        }

        private PopupDropDownModel _maturityItemSelected = new PopupDropDownModel();
        public PopupDropDownModel MaturityItemSelected
        {
            get
            {
                return _maturityItemSelected;
            }
            // Marks the chosen item in the list and copies its text into MaturityOpt; a null value
            // is not handled, because OptionText is read directly.
            set
            {
                _maturityItemSelected = value;
                UpdateMaturityList(value);
                MaturityOpt.Value = value.OptionText;
                IsFieldLabelVisible = !(string.IsNullOrWhiteSpace(_maturityOpt.Value));
                OnPropertyChanged("MaturityItemSelected");
            }
        }
        /// <summary>
        /// Works the same way as UpdatePaymentFrequencyList, but on the maturity list: it only acts
        /// when the item's OptionValue is present, and it reassigns the property so the height and
        /// binding refresh.
        /// </summary>
        private void UpdateMaturityList(PopupDropDownModel ci)
        {
            if (ci != null
                && _maturityItemsSource.Any(x => x.OptionValue == ci.OptionValue)
                )
            {
                var itemList = new ObservableCollection<PopupDropDownModel>(_maturityItemsSource);
                foreach (var item in itemList)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                MaturityItemsSource = itemList;
            }
        }

        private PropertyBase _depositTerm = new PropertyBase();
        public PropertyBase DepositTerm
        {
            get
            {
                return _depositTerm;
            }

            set
            {
                _depositTerm = value;
                OnPropertyChanged("DepositTerm");
            }
        }


        private ObservableCollection<PopupDropDownModel> _depositTermItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Each assignment also recomputes DepositTermDropdownHeight with the "POPUP_DROPDOWN"
        /// kind.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> DepositTermItemsSource
        {
            get
            {
                return _depositTermItemsSource;
            }
            set
            {
                _depositTermItemsSource = value;
                DepositTermDropdownHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("DepositTermItemsSource");
            }
        }

        private PopupDropDownModel _depositTermItemSelected = new PopupDropDownModel();
        public PopupDropDownModel DepositTermItemSelected
        {
            get
            {
                return _depositTermItemSelected;
            }
            // Choosing any term enables the maturity field, even when the term's text is empty.
            // Rate and tenure are parsed only when the text is non-empty.
            set
            {
                _depositTermItemSelected = value;
                UpdateDepositTermList(value);
                DepositTerm.Value = value.OptionText;
                MaturityOpt.IsEnabled = true;
                if (!string.IsNullOrEmpty(value.OptionText))
                {
                    // Parsing expects text such as "12 months term 3.50%". LastIndexOf("term") is
                    // 10, so start is 14; IndexOf("%") is 19, so the substring " 3.50" trims to
                    // "3.50" and SelectedRate becomes 3.5. Without "term" before "%", or without
                    // "%", the start/length pair is out of range and Substring throws.
                    int start = DepositTerm.Value.LastIndexOf("term") + 4;
                    int end = DepositTerm.Value.IndexOf("%");
                    double rate = AppUtility.TryCastToDouble(DepositTerm.Value.Substring(start, end - start).Trim());
                    SelectedRate = rate;
                    IntrestApplied = SelectedRate.ToString();
                    // Takes the first two characters as the tenure, so the text must be at least
                    // two characters long.
                    Tenure = Convert.ToString(DepositTerm.Value.Substring(0, 2).Trim());
                }
                IsFieldLabelVisible = !(string.IsNullOrWhiteSpace(_depositTerm.Value));

                OnPropertyChanged("DepositTermItemSelected");
            }
        }
        /// <summary>
        /// Follows the same marking pattern as UpdatePaymentFrequencyList for the deposit-term
        /// list; reassigning through the property recomputes the dropdown height.
        /// </summary>
        private void UpdateDepositTermList(PopupDropDownModel ci)
        {
            if (ci != null
               && _depositTermItemsSource.Any(x => x.OptionValue == ci.OptionValue)
               )
            {
                var itemList = new ObservableCollection<PopupDropDownModel>(_depositTermItemsSource);
                foreach (var item in itemList)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                DepositTermItemsSource = itemList;
            }
        }

        private PropertyBase _DepositFrom = new PropertyBase();
        public PropertyBase DepositFrom
        {
            get
            {
                return _DepositFrom;
            }
            set
            {
                _DepositFrom = value;
                OnPropertyChanged("DepositFrom");
            }
        }

        private ObservableCollection<PopupDropDownModel> _depositItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Uses the "POPUP_ACCOUNT_DROPDOWN" kind for DepositFromPopupHeight, unlike the term and
        /// maturity lists.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> DepositItemsSource
        {
            get
            {
                return _depositItemsSource;
            }
            set
            {
                _depositItemsSource = value;
                DepositFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("DepositItemsSource");
            }
        }

        private PopupDropDownModel _depositItemSelected = new PopupDropDownModel();
        public PopupDropDownModel DepositFromItemSelected
        {
            get
            {
                return _depositItemSelected;
            }
            // OptionValue is split on '|' with empty parts dropped. If nothing is left, none of
            // the account fields change and only the label flag is updated.
            set
            {
                _depositItemSelected = value;
                UpdateDepositFromList(value);
                string[] bankData = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (bankData.Length > 0)
                {
                    // OptionCurrency must be at least three characters long; its first three are
                    // used as the currency code.
                    string currency = value.OptionCurrency.Substring(0, 3);
                    strCurrency = currency;
                    // "(main)" is removed from the display name before the formatted account
                    // number is added. For example, "Current (main)" becomes "Current " followed
                    // by the number in parentheses and a trailing space.
                    if (value.OptionText.Contains("(main)"))
                    {
                        DepositFrom.Value = value.OptionText.Replace("(main)", "") + "(" + AppUtility.FormatAccountNumberForDisplay(bankData[0]) + ") ";
                    }
                    else
                    {
                        DepositFrom.Value = value.OptionText + "(" + AppUtility.FormatAccountNumberForDisplay(bankData[0]) + ") ";
                    }
                    // Stores the full OptionCurrency; CurrencyItemSelected later compares only its
                    // first three characters against the payment currency.
                    TransferCurrency.Value = value.OptionCurrency;
                    // The account number sent onward is bankData[0], the first part of
                    // OptionValue.
                    AccntNumberFrom.Value = bankData[0].Trim();
                    // A symbol is looked up only when OptionValue had at least two '|' parts.
                    // "123|X" with a mapped currency shows its symbol, while "123" alone gives an
                    // empty symbol and hides it.
                    SourceAccountCurrency = bankData.Length > 1 ? CurrencySymbolMap.ContainsKey(currency) ? CurrencySymbolMap[currency] : string.Empty : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // Overwrites the app-wide decimal-place setting for the source account's
                    // currency. A later read of PaymentCurrency with a non-empty code overwrites
                    // it again.
                    AppUtility.DecimalPlacesRequired = (AppUtility.decimalPlacesRequiredFn(currency));
                    AccountHolderName.Value = value.AccountHolderName;
                }
                IsFieldLabelVisible = !(string.IsNullOrWhiteSpace(_DepositFrom.Value));

                OnPropertyChanged("DepositFromItemSelected");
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

        private PropertyBase _TransferCurrency = new PropertyBase();
        /// <summary>
        /// Holds the source account's full currency string, set when a source account is chosen.
        /// </summary>
        public PropertyBase TransferCurrency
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
        /// Follows the same marking pattern for the source-account list; reassigning through the
        /// property recomputes DepositFromPopupHeight.
        /// </summary>
        private void UpdateDepositFromList(PopupDropDownModel ci)
        {
            if (ci != null
               && _depositItemsSource.Any(x => x.OptionValue == ci.OptionValue)
               )
            {
                var itemList = new ObservableCollection<PopupDropDownModel>(_depositItemsSource);
                foreach (var item in itemList)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }
                DepositItemsSource = itemList;
            }
        }

        /// <summary>
        /// Sets the page header, navigation colours and the promo-code validation message, and
        /// wires EntryTappedCommand to ProcessKeyTapped.
        /// </summary>
        public FDSavingsNewViewModel()
        {
            HeaderText = BankFlexResx.label_newSavings_account;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFD9D9D9";
            NavigationTextColor = "#ffffff";
            PromoCode.ValidationMessage = BankFlexResx.promo_code_validation;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
        private BFDictionary<string, string> _paymentMap;
        public BFDictionary<string, string> PaymentMap
        {
            get
            {
                return _paymentMap;
            }
            set
            {
                _paymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }

       

        /// <summary>
        /// k is the x:Name of the tapped control; null or empty keys are ignored. Popups are shown
        /// in a main-thread callback that awaits the screen capture before making the popup
        /// visible, so the captured backdrop is the page without that popup. Keys not matched below
        /// only close the popups.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                // Looks all four popups up on every tap; any that are missing from the page are
                // skipped by the null checks in their branches.
                var pop = this.ContentPage.FindByName<PopUpAccountDropDown>("DepositPopUp");
                var dtp = this.ContentPage.FindByName<PopupDropDown>("DepositTermPopUp");
                var mp = this.ContentPage.FindByName<PopupDropDown>("MaturityPopUp");
                var cPop = this.ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
                // The source-account popup clears Amount when it opens, so a new account starts
                // with an empty amount.
                if (k == "ddlDepositfrom")
                {
                   
                        if (pop != null)
                        {
                            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                var bArray = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                                pop.ImgBAr = bArray;
                                pop.IsVisible = true;
                                this.IsPopUpDropDownOpen = true;
                                Amount.Value = "";
                            });
                        }
                }
                else if (k == "ddlDepositTerm")
                {
                    // The dropdown control named k must exist on the page, because ed is used
                    // without a null check. Its inner entry is revealed and focused before the
                    // term popup opens over a blurred capture.
                    var ed = this.ContentPage.FindByName<EntryItemDropdown>(k);
                    var et = ed.FindByName<CustomEntry>("customDropdown");
                    var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (et != null)
                    {
                        et.IsVisible = true;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            et.Focus();
                        });
                    }
                    if (dtp != null)
                    {
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var bArray = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            dtp.ImgBAr = bArray;
                            dtp.IsVisible = true;
                            dtp.BlurImage = true;
                            this.IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlTransferCurrency")
                {
                    if (cPop != null)
                    {
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var bArray = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cPop.ImgBAr = bArray;
                            cPop.IsVisible = true;
                            this.IsPopUpDropDownOpen = true;
                            Amount.Value = "";
                        });
                    }
                    // Hides the prefilled label and moves the inner entry up and left with a
                    // negative margin before focusing it; the currency popup itself is queued to
                    // the main thread above.
                    var ed = this.ContentPage.FindByName<EntryItemDropdown>(k);
                    ed.PrefilledLabelTextVisible = false;
                    var et = ed.FindByName<CustomEntry>("customDropdown");
                    if (et != null)
                    {
                        et.Margin = new Thickness(-10, -7, 0, 0);
                        et.IsVisible = true;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            et.Focus();
                        });
                    }
                }
                else if (k == "ddlMaturityOption")
                {
                    // Handled the same way as the deposit-term branch, but opens the maturity
                    // popup with a blurred backdrop.
                    var ed = this.ContentPage.FindByName<EntryItemDropdown>(k);
                    var et = ed.FindByName<CustomEntry>("customDropdown");
                    var sl = ed.FindByName<StackLayout>("SLCustomEntry");
                    if (et != null)
                    {
                        et.IsVisible = true;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            et.Focus();
                        });
                    }
                    if (mp != null)
                    {
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var bArray = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            mp.ImgBAr = bArray;
                            mp.IsVisible = true;
                            mp.BlurImage = true;
                            this.IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "AmountEntry")
                {
                    // Relies on a fixed control tree: four levels above the inner entry must be a
                    // Frame, and the first child of its grandparent stack must be a Label.
                    // Otherwise the cast or the BorderColor assignment throws. The frame border is
                    // set to "softBlue" from the "Colors" resource dictionary.
                    var ei = this.ContentPage.FindByName<EntryItemAmount>(k);
                    var et = ei.FindByName<CustomEntry>("customAmount");
                    var lblSymbol = ei.FindByName<Label>("lblCurrencySymbol");
                    if (et != null)
                    {
                        // Entry and symbol offsets differ between iOS and other platforms, checked
                        // against the "iOS" platform string.
                        et.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Thickness(2, 0, 0, 0) : new Thickness(0, -15, 0, 0);
                        et.IsVisible = true;
                        var parentFrame = (et.Parent.Parent.Parent.Parent as Frame);
                        var parentStackFirstItem = (Label)(et.Parent.Parent as StackLayout).Children[0];
                        parentFrame.BorderColor = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            et.Focus();
                        });
                    }
                    if (lblSymbol != null)
                        lblSymbol.Margin = AppUtility.CurrentDevicePlatform.Equals("iOS") ? new Thickness(0, -5.5, 0, 0) : new Thickness(0, -7, 0, 0);
                    // Typing an amount closes any dropdown popup that is still open.
                    ResetPopups();
                }
                else if (k == "PromoCode")
                {
                    var ed = this.ContentPage.FindByName<EntryItemText>(k);
                    var et = ed.FindByName<CustomEntry>("customText");
                    if (et != null)
                    {
                        et.Margin = new Thickness(0, -10, 0, 0);
                        et.IsVisible = true;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            et.Focus();
                        });
                    }
                    // Focusing the promo-code entry also closes the dropdown popups.
                    ResetPopups();
                }
                else
                {
                    ResetPopups();
                }

            }
        }
        /// <summary>
        /// Clears IsPopUpDropDownOpen first, then hides the source-account, deposit-term and
        /// maturity popups that exist on the page. The currency popup is not looked up here, so it
        /// keeps its current visibility.
        /// </summary>
        public void ResetPopups()
        {
            var pop = this.ContentPage.FindByName<PopUpAccountDropDown>("DepositPopUp");
            var tpop = this.ContentPage.FindByName<PopupDropDown>("DepositTermPopUp");
            var mpop = this.ContentPage.FindByName<PopupDropDown>("MaturityPopUp");
            this.IsPopUpDropDownOpen = false;
            if (pop != null)
            {
                pop.IsVisible = false;
            }
            if (tpop != null)
            {
                tpop.IsVisible = false;
            }
            if (mpop != null)
            {
                mpop.IsVisible = false;
            }

        }
        #endregion
    }
}
