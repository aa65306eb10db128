/*
 * View model behind a fixed-deposit opening form in a .NET MAUI page. It holds bindable fields for
 * the source account, payment currency, deposit term, maturity option, amount, dates and interest
 * figures, and each setter raises OnPropertyChanged so bound controls refresh. Dropdown selections
 * go through setters that mark only the chosen item visible, rebuild the items source, copy the
 * option text into a PropertyBase and derive related values such as rate and tenure from the term
 * text, or currency, account number and symbol from the source account. ProcessKeyTapped, reached
 * through EntryTappedCommand, finds named controls on ContentPage to open popups or focus entries,
 * so ContentPage must be set before any tap.
 */
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LorvaVel.Corporate.ViewModel.FixedDepositWedding
    {
    /// <summary>
    /// ContentPage, SourceAccountCurrency, CurrencySymbolMap, CurrencySymbolToShow,
    /// PayFromPopupHeight and the navigation colour properties are inherited members used here
    /// without qualification; the setters below write to several of them as side effects.
    /// </summary>
    public class OpenDepositViewModel : ViewModelBase
        {
        #region get open deposit account comman
        private string _tenure;
        private bool _isShowRate;
        private double _exchangeRate;
        private string _intrestApplied;
        private string _hash;
        private int _currenyHeight;
        private int _DepositTermDropdownHeight;
        private int _MaturityDropdownHeight;
        private decimal _minBal;
        private double _selectedRate;
        private string _fees;
        private string _depositProperties;
        private string _vatApplied;
        private decimal _maxBal;
        private int _monthsahead;
        private DateTime _currentDate;
        private bool _isAmount;
        private bool _IsFieldLabelVisible;
        private bool _isPromoCode;
        private bool _IsPopUpDropDownOpen;
        private bool _IsDepositPopUpOpen;
        private bool _IsMaturityPopUpOpen;
        private bool _isPurposeOfTransfer;
        private int _maturityOptPoistion;
        /// <summary>
        /// Has no initializer, so PaymentMap returns null until something assigns it.
        /// </summary>
        private BFDictionary<string, string> _paymentMap;
        /// <summary>
        /// These product and account lists are public fields, not properties, so replacing or
        /// filling them raises no change notification for bound views.
        /// </summary>
        public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> ProductTypeList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> allAccountDict = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> CurrencyList = new List<BFDictionary<string, string>>();
        public List<BFDictionary<string, string>> ProductList = new List<BFDictionary<string, string>>();
        public BFDictionary<string, string> CurrentProduct = new BFDictionary<string, string>();
        private PopupDropDownModel _CurrencyItemSelected = new PopupDropDownModel();
        private PropertyBase _PaymentCurrency = new PropertyBase();
        /// <summary>
        /// The string backing fields start as empty strings rather than null, so bindings to them
        /// show nothing instead of failing on first read.
        /// </summary>
        private string _Rate = string.Empty;
        private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        private string _strwithHTax = string.Empty;
        private string _strCurrency = string.Empty;
        private string _strtotalATax = string.Empty;
        private string _strintAmount = string.Empty;
        private PropertyBase _amount = new PropertyBase();
        private PropertyBase _maturitydate = new PropertyBase();
        private PropertyBase _accountHolderName = new PropertyBase();
        /// <summary>
        /// Declared without an access modifier, so it is private like the other backing fields.
        /// </summary>
        ModelAccountSummary _AccountSummaryItemSelected = new ModelAccountSummary();
        private PropertyBase _promoCode = new PropertyBase();
        private PropertyBase _depositDate = new PropertyBase();
        private PropertyBase _matureDate = new PropertyBase();
        private PropertyBase _withHTax = new PropertyBase();
        private PropertyBase _totalATax = new PropertyBase();
        private PropertyBase _intAmount = new PropertyBase();
        private PropertyBase _intRate = new PropertyBase();
        private PropertyBase _intAfterTax = new PropertyBase();
        private PropertyBase _matureAmount = new PropertyBase();
        private List<BFDictionary<string, string>> _maturityOption = new List<BFDictionary<string, string>>();
        private List<string> _depositTerms = new List<string>();
        private PropertyBase _maturityOpt = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _maturityItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _maturityItemSelected = new PopupDropDownModel();
        private PropertyBase _depositTerm = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _depositTermItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _depositTermItemSelected = new PopupDropDownModel();
        private PropertyBase _DepositFrom = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _depositItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _depositItemSelected = new PopupDropDownModel();
        private PropertyBase _AccntNumberFrom = new PropertyBase();
        private PropertyBase _TransferCurrency = new PropertyBase();
        /// <summary>
        /// Assigned once in the constructor; the private setter keeps views from swapping the
        /// command.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }
        /// <summary>
        /// Forwards the header, body and button text, plus the blur flag, to the shared alert
        /// implementation along with the current ContentPage. Because it is async void, callers
        /// cannot await the alert or catch its exceptions.
        /// </summary>
        public async void ShowPopUp(string headertest, string contenttext, string buttontext, bool blur = false)
            {
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(headertest, contenttext, buttontext, null, null, blur, true, ContentPage, "1886");
            }
        /// <summary>
        /// Holds the leading two characters of the selected deposit term text, trimmed;
        /// DepositTermItemSelected writes it.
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
        /// Set by CurrencyItemSelected: true when the source account currency differs from the
        /// chosen payment currency, false when they match, and left unchanged when no source
        /// account currency is known yet.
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
        /// <summary>
        /// The setter expects a non-null item because it reads value.OptionText directly. It first
        /// refreshes the items source so that only this option is visible, then copies the option
        /// text into PaymentCurrency, and only then compares currencies.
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
                // Writing PaymentCurrency.Value goes through the PaymentCurrency getter, which
                // also refreshes the currency symbol and decimal places for the new code.
                PaymentCurrency.Value = value.OptionText;
                // IsFieldLabelVisible is shared by all four dropdown setters, so its value
                // reflects whichever selection ran last.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_PaymentCurrency.Value);
                if (!string.IsNullOrEmpty(TransferCurrency.Value))
                    {
                    // Compares only the first three characters of TransferCurrency, which must
                    // therefore be at least three long; e.g. TransferCurrency "GBP" with
                    // PaymentCurrency "USD" sets isShowRate true, while "USD" against "USD" sets
                    // it false.
                    if (TransferCurrency.Value.Substring(0, 3) != PaymentCurrency.Value)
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
        /// <summary>
        /// The getter has side effects: every read with a non-empty value recomputes
        /// SourceAccountCurrency and CurrencySymbolToShow and overwrites the global
        /// AppUtility.DecimalPlacesRequired, so a binding that merely reads it changes shared
        /// state.
        /// </summary>
        public PropertyBase PaymentCurrency
            {
            get
                {
                if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
                    {
                    // A code missing from CurrencySymbolMap yields an empty symbol, which in turn
                    // hides the symbol through CurrencySymbolToShow.
                    SourceAccountCurrency = CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ? CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // DepositFromItemSelected also writes this global setting, so whichever of the
                    // two runs last decides the number of decimal places used.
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
        /// Plain bindable string; nothing in this class writes to it apart from its own setter.
        /// </summary>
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
        /// <summary>
        /// Marks only the item whose OptionValue equals the chosen one as visible. If the argument
        /// is null, or its value is not in the list, nothing changes.
        /// </summary>
        void UpdatePaymentFrequencyList(PopupDropDownModel ci)
            {
            if (ci != null)
                {
                if (PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                    {
                    // The copy holds the same item objects, but assigning a new collection
                    // instance runs the property setter, which raises the change and recomputes
                    // the popup height.
                    var list = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);
                    foreach (var item in list)
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    PaymentCurrencyItemsSource = list;
                    }
                }
            }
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
        /// <summary>
        /// Each assignment recomputes CurrenyHeight from the new items, so the currency popup's
        /// size follows its item count.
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
                // GetDropDownHeight's result is cast to int, so any fractional part is dropped.
                CurrenyHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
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
        /// <summary>
        /// Recomputed whenever DepositTermItemsSource is assigned, including the reassignment done
        /// by UpdateDepositTermList.
        /// </summary>
        public int DepositTermDropdownHeight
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
        public int MaturityDropdownHeight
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
        /// <summary>
        /// The setter does not check this bound against MaxBal or against the entered Amount.
        /// </summary>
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
        /// Parsed from the deposit term text by DepositTermItemSelected; IntrestApplied holds the
        /// same number as a string.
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
        public string DepositProperties
            {
            get
                {
                return _depositProperties;
                }
            set
                {
                _depositProperties = value;
                OnPropertyChanged("DepositProperties");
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
        /// <summary>
        /// Used together with CurrentDate to bound the maturity date picker, from CurrentDate up to
        /// CurrentDate.AddMonths(MonthsAhead). AddMonths clamps to the end of the month, so one
        /// month ahead of a 31st in a 30-day month lands on the 30th.
        /// </summary>
        public int MonthsAhead
            {
            get
                {
                return _monthsahead;
                }
            set
                {
                _monthsahead = value;
                OnPropertyChanged("MonthsAhead");
                }
            }
        /// <summary>
        /// Serves as the minimum date, the upper-bound base and the preset value of the maturity
        /// date picker each time it is opened.
        /// </summary>
        public DateTime CurrentDate
            {
            get
                {
                return _currentDate;
                }
            set
                {
                _currentDate = value;
                OnPropertyChanged("CurrentDate");
                }
            }
        #endregion

        #region get open deposit account wedding
        /// <summary>
        /// Sets the navigation bar colours and the validation messages for the promo code, maturity
        /// date and amount from resources, then wires EntryTappedCommand. The command is a
        /// Command&lt;string&gt;, so each tap must pass the key as a string parameter.
        /// </summary>
        public OpenDepositViewModel()
            {
            NavigationCircleOutlineColor = "#FFD9D9D9";
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#FFFFFF";
            PromoCode.ValidationMessage = DraraRiaResx.promo_code_validation;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            MaturityDate.ValidationMessage = DraraRiaResx.date_validation_wedding;
            Amount.ValidationMessage = DraraRiaResx.validation_transfer_amount;
            }
        /// <summary>
        /// Dispatches on the tapped key. For AmountEntry, ddlTransferCurrency, MaturityDate and
        /// PromoCode the key is also the x:Name of the wrapper control looked up on the page, so
        /// renaming a control in XAML breaks that branch. A null or empty key does nothing, and an
        /// unknown key only closes the deposit popup.
        /// </summary>
        async void ProcessKeyTapped(string k)
            {
            if (!string.IsNullOrEmpty(k))
                {
                // Both popups are looked up on every tap and either may be null; each popup branch
                // checks for null before use.
                PopUpAccountDropDown dp = ContentPage.FindByName<PopUpAccountDropDown>("DepositPopUp");

                PopupDropDown cPop = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
                if (k == "ddlDepositfrom")
                    {
                    if (dp != null)
                        {
                        // A screen capture is taken and handed to the popup through ImgBAr before
                        // the popup is made visible.
                        byte[] b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        dp.ImgBAr = b;
                        dp.IsVisible = true;
                        dp.IsVisible = true;
                        IsPopUpDropDownOpen = true;
                        // Opening the source account popup clears any amount already entered, so
                        // the amount has to be entered again after an account is chosen.
                        Amount.Value = "";
                        }
                    }
                else if (k == "AmountEntry")
                    {
                    // The AmountEntry control is not checked for null, so the page must contain a
                    // control with exactly this name.
                    EntryItemAmount EntryItemAmount = ContentPage.FindByName<EntryItemAmount>(k);
                    CustomEntry ce = EntryItemAmount.FindByName<CustomEntry>("customAmount");
                    if (ce != null)
                        {
                        ce.IsVisible = true;
                        // Climbs four Parent levels to the Frame and two levels to a StackLayout
                        // whose first child is a Label. These casts depend on the exact nesting
                        // inside the EntryItemAmount template and break if that layout changes.
                        Frame frm = ce.Parent.Parent.Parent.Parent as Frame;
                        Label lbl = (Label)((StackLayout)(ce.Parent.Parent)).Children[0];
                        // The border colour comes from the merged "Colors" resource dictionary
                        // under the key "softBlue".
                        frm.BorderColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                       // Focus is called through the main-thread dispatcher, so it runs on the UI
                       // thread.
                       Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                        }
                    Label lblCurrencySymbol = EntryItemAmount.FindByName<Label>("lblCurrencySymbol");
                    // Closes the source account popup, so it never stays open while the amount is
                    // being edited.
                    ResetPopups();
                    }
                else if (k == "ddlTransferCurrency")
                    {
                    if (cPop != null)
                        {
                        // The screen capture and the popup display both run inside one main-thread
                        // callback, and the amount is cleared here just as it is in the source
                        // account branch.
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            byte[] b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cPop.ImgBAr = b;
                            cPop.IsVisible = true;
                            IsPopUpDropDownOpen = true;
                            Amount.Value = "";
                        });
                        }
                    // The dropdown wrapper is looked up whether or not the currency popup was
                    // found, and it is used without a null check.
                    EntryItemDropdown EntryItemDropdown = ContentPage.FindByName<EntryItemDropdown>(k);
                    EntryItemDropdown.PrefilledLabelTextVisible = false;
                    CustomEntry ce = EntryItemDropdown.FindByName<CustomEntry>("customDropdown");
                    if (ce != null)
                        {
                        // The negative margin offsets the entry inside the dropdown template; the
                        // numbers are tied to that layout.
                        ce.Margin = new Microsoft.Maui.Thickness(-10, -7, 0, 0);
                        ce.IsVisible = true;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                        }
                    }
                else if (k == "MaturityDate")
                    {
                    EntryItemDate EntryItemDate = ContentPage.FindByName<EntryItemDate>(k);
                    CustomDatePicker ce = EntryItemDate.FindByName<CustomDatePicker>("customDate");
                    if (ce != null)
                        {
                        ce.Margin = new Microsoft.Maui.Thickness(0, 0, 0, 0);
                        ce.IsVisible = true;
                        // The picker is limited to the range from CurrentDate to CurrentDate plus
                        // MonthsAhead months and reset to CurrentDate on every tap, so a date
                        // picked earlier is not kept in the picker.
                        ce.MinimumDate = CurrentDate;
                        ce.MaximumDate = CurrentDate.AddMonths(MonthsAhead);
                        ce.Date = CurrentDate;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            // Focus followed at once by Unfocus, both run on the UI thread.
                            ce.Focus();
                            ce.Unfocus();
                        });
                        }
                    ResetPopups();
                    }
                else if (k == "PromoCode")
                    {
                    EntryItemText EntryItemText = ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry ce = EntryItemText.FindByName<CustomEntry>("customText");
                    if (ce != null)
                        {
                        // Lifts the promo code entry inside its template, the same kind of layout
                        // adjustment as the currency entry above.
                        ce.Margin = new Microsoft.Maui.Thickness(0, -10, 0, 0);
                        ce.IsVisible = true;
                        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                        }
                    ResetPopups();
                    }
                else
                    {
                    ResetPopups();
                    }
                }
            }
        /// <summary>
        /// Hides only the control named DepositPopUp and clears IsPopUpDropDownOpen; the currency
        /// popup's visibility is left as it is.
        /// </summary>
        public void ResetPopups()
            {
            PopUpAccountDropDown DepositPopUp = ContentPage.FindByName<PopUpAccountDropDown>("DepositPopUp");
            IsPopUpDropDownOpen = false;
            if (DepositPopUp != null)
                {
                DepositPopUp.IsVisible = false;
                }
            }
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
        /// <summary>
        /// Holds the three-letter currency code taken from the selected source account in
        /// DepositFromItemSelected.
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
        /// Written by the currency, maturity, deposit term and source account setters, each based
        /// on its own field's text, so it reflects only the most recent selection.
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
        /// Set true when either the source account popup or the currency popup opens, and set false
        /// by ResetPopups.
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
        /// <summary>
        /// Its validation message is set in the constructor, and its value is cleared each time the
        /// source account or currency popup opens.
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
        /// <summary>
        /// Its validation message is set in the constructor; the picker behind it is bounded by
        /// CurrentDate and MonthsAhead in ProcessKeyTapped.
        /// </summary>
        public PropertyBase MaturityDate
            {
            get
                {
                return _maturitydate;
                }
            set
                {
                _maturitydate = value;
                OnPropertyChanged("MaturityDate");
                }
            }
        /// <summary>
        /// Filled from the selected source account's AccountHolderName in DepositFromItemSelected.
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
        /// <summary>
        /// Receives the chosen maturity option's text, and is enabled as soon as any deposit term
        /// is selected.
        /// </summary>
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
        public ObservableCollection<PopupDropDownModel> MaturityItemsSource
            {
            get
                {
                return _maturityItemsSource;
                }
            set
                {
                _maturityItemsSource = value;
                OnPropertyChanged("MaturityItemsSource");
                }
            }
        /// <summary>
        /// Same pattern as the currency setter: it refreshes the visible item, copies the option
        /// text into MaturityOpt, then updates the shared label flag. A null value fails at
        /// value.OptionText.
        /// </summary>
        public PopupDropDownModel MaturityItemSelected
            {
            get
                {
                return _maturityItemSelected;
                }
            set
                {
                _maturityItemSelected = value;
                UpdateMaturityList(value);
                MaturityOpt.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_maturityOpt.Value);
                OnPropertyChanged("MaturityItemSelected");
                }
            }
        /// <summary>
        /// Shows only the chosen maturity option and reassigns the collection so bound popups
        /// refresh; a null or unknown option leaves the list unchanged.
        /// </summary>
        void UpdateMaturityList(PopupDropDownModel ci)
            {
            if (ci != null)
                {
                if (MaturityItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                    {
                    var list = new ObservableCollection<PopupDropDownModel>(MaturityItemsSource);
                    foreach (var item in list)
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    MaturityItemsSource = list;
                    }
                }
            }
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
        public ObservableCollection<PopupDropDownModel> DepositTermItemsSource
            {
            get
                {
                return _depositTermItemsSource;
                }
            set
                {
                _depositTermItemsSource = value;
                DepositTermDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged("DepositTermItemsSource");
                }
            }
        /// <summary>
        /// Besides copying the text, the setter enables MaturityOpt and, when the text is
        /// non-empty, parses the rate and tenure from it. For example, "12 months term 3.5%" gives
        /// the slice after the last "term" and before "%", " 3.5 ", so SelectedRate is 3.5,
        /// IntrestApplied is "3.5" and Tenure is "12".
        /// </summary>
        public PopupDropDownModel DepositTermItemSelected
            {
            get
                {
                return _depositTermItemSelected;
                }
            set
                {
                _depositTermItemSelected = value;
                UpdateDepositTermList(value);
                DepositTerm.Value = value.OptionText;
                // Enabled for any selection, including one with empty text.
                MaturityOpt.IsEnabled = true;
                if (!string.IsNullOrEmpty(value.OptionText))
                    {
                    // The text must contain "term" before "%"; otherwise the computed start and
                    // end do not give a valid slice and Substring throws.
                    int start = DepositTerm.Value.LastIndexOf("term") + ("term").Length;
                    var end = DepositTerm.Value.IndexOf("%");
                    // The trimmed slice goes through AppUtility.TryCastToDouble rather than
                    // double.Parse.
                    SelectedRate = AppUtility.TryCastToDouble(DepositTerm.Value.Substring(start, end - start).Trim());
                    IntrestApplied = SelectedRate.ToString();
                    // Only the leading two characters are taken, so "6 months" gives "6" while a
                    // three-digit count would be cut to its first two digits.
                    Tenure = Convert.ToString(DepositTerm.Value.Substring(0, 2).Trim());
                    }
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_depositTerm.Value);
                OnPropertyChanged("DepositTermItemSelected");
                }
            }
        /// <summary>
        /// Marks only the chosen term as visible and reassigns the collection, which also
        /// recomputes DepositTermDropdownHeight through the setter.
        /// </summary>
        void UpdateDepositTermList(PopupDropDownModel ci)
            {
            if (ci != null)
                {
                if (DepositTermItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                    {
                    var list = new ObservableCollection<PopupDropDownModel>(DepositTermItemsSource);
                    foreach (var item in list)
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    DepositTermItemsSource = list;
                    }
                }
            }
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
        /// <summary>
        /// Unlike the other dropdowns, the height here is stored in the inherited
        /// PayFromPopupHeight, uses the "POPUP_ACCOUNT_DROPDOWN" kind and is not cast to int.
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
                PayFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("DepositItemsSource");
                }
            }
        /// <summary>
        /// OptionValue is split on '|' with empty parts dropped, and the first part is the account
        /// number shown in parentheses. If nothing is left after the split, DepositFrom and the
        /// related fields keep their earlier values and only the label flag and change notification
        /// run.
        /// </summary>
        public PopupDropDownModel DepositFromItemSelected
            {
            get
                {
                return _depositItemSelected;
                }
            set
                {
                _depositItemSelected = value;
                UpdateDepositFromList(value);
                var acctArray = value.OptionValue.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (acctArray.Length > 0)
                    {
                    // Requires OptionCurrency to have at least three characters; those three
                    // become the currency code used for the symbol and the decimal places.
                    string currencyCode = value.OptionCurrency.Substring(0, 3);
                    strCurrency = currencyCode;
                    // "(main)" is stripped from the display text before the formatted account
                    // number is appended in parentheses, and the result keeps a trailing space.
                    if (value.OptionText.Contains("(main)"))
                        DepositFrom.Value = value.OptionText.Replace("(main)", "") + "(" + AppUtility.FormatAccountNumberForDisplay(acctArray[0]) + ") ";
                    else
                        DepositFrom.Value = value.OptionText + "(" + AppUtility.FormatAccountNumberForDisplay(acctArray[0]) + ") ";
                    // Stores the full OptionCurrency, not only the code; CurrencyItemSelected
                    // later compares its first three characters against the payment currency.
                    TransferCurrency.Value = value.OptionCurrency;
                    // Every pipe is removed, so all segments are joined, e.g. "A|B" becomes "AB".
                    AccntNumberFrom.Value = value.OptionValue.Replace("|","").Trim();
                    // A symbol is looked up only when OptionValue has at least two non-empty
                    // segments; with a single segment SourceAccountCurrency becomes empty and the
                    // symbol is hidden.
                    SourceAccountCurrency = acctArray.Length > 1 ? (CurrencySymbolMap.ContainsKey(currencyCode) ? CurrencySymbolMap[currencyCode] : string.Empty) : string.Empty;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // Overwrites the same global decimal-places setting that the PaymentCurrency
                    // getter writes.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currencyCode);
                    AccountHolderName.Value = value.AccountHolderName;

                    }
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_DepositFrom.Value);
                OnPropertyChanged("DepositFromItemSelected");
                }
            }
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
        /// <summary>
        /// Holds the source account's full currency string; CurrencyItemSelected reads its first
        /// three characters to decide whether to show the rate.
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
        /// Makes only the chosen account visible and reassigns DepositItemsSource, which recomputes
        /// PayFromPopupHeight; a null or unknown account changes nothing.
        /// </summary>
        void UpdateDepositFromList(PopupDropDownModel ci)
            {
            if (ci != null)
                {
                if (DepositItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                    {
                    var list = new ObservableCollection<PopupDropDownModel>(DepositItemsSource);
                    foreach (var item in list)
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    DepositItemsSource = list;
                    }
                }
            }
        /// <summary>
        /// Returns null until assigned, because its backing field has no initializer.
        /// </summary>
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
        #endregion
        }
    }
