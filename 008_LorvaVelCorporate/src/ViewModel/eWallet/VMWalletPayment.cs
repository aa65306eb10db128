/*
 * Backs a .NET MAUI wallet payment form with bindable state for the source account, payment
 * currency, amount, notes, wallet and merchant details, fees, rates and limits, and each setter
 * raises a property-changed notification. Taps on the form's controls arrive through
 * EntryTappedCommand as a control name, and ProcessKeyTapped finds that control on the page,
 * focuses it, and opens or closes the account and currency popups over a screen capture. Choosing
 * an account or a currency fills the account fields or PaymentCurrency, leaves only the chosen
 * dropdown item visible, sets isShowRate by comparing currency codes, and recomputes
 * IsButtonEnable from account, currency and amount. Reading PaymentCurrency also refreshes the
 * currency symbol fields and the app-wide AppUtility.DecimalPlacesRequired.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using static LorvaVel.Shared.AppUtility;

namespace LorvaVel.Corporate.ViewModel.eWallet
{
    /// <summary>
    /// Popup state, field-label visibility, button enabling and the currency symbol fields used
    /// below come from ViewModelBase, and the control names it looks up must match the page's
    /// x:Name values.
    /// </summary>
    public class VMWalletPayment : ViewModelBase
    {
        private bool _transferFeeVisible;
        public ICommand EntryTappedCommand { get; private set; }
        public string LowPriorityCurr
        {
            get => _lowprioritycurr;
            set
            {
                _lowprioritycurr = value;
                OnPropertyChanged("LowPriorityCurr");
            }
        }
        public string HighPriorityCurr
        {
            get => _highprioritycurr;
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged("HighPriorityCurr");
            }
        }
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        /// <summary>
        /// Starts as the text "0.00", not empty, so a bound fee label shows a zero amount before
        /// any fee is set.
        /// </summary>
        private string _transferFee = "0.00";
        private string _walletProvider = string.Empty;
        /// <summary>
        /// This flag is separate from _IsCrossCurrency below; each has its own property and
        /// notification, and setting one does not change the other.
        /// </summary>
        private bool _isCrossCurr = false;
        /// <summary>
        /// These backing fields start null, unlike the public serviceLimitDB and dailyLimitDB
        /// fields further down, which start as empty collections and are different storage from the
        /// ServiceLimitDB and DailyLimitDB properties.
        /// </summary>
        private IList<BFDictionary<string, string>> _parsedResponse;
        private IList<BFDictionary<string, string>> _serviceLimitDB;
        private BFDictionary<string, string> _transBundle;
        private BFDictionary<string, string> _billerDB;
        private BFDictionary<string, string> _dailyLimitDB;
        private string _constructorType = string.Empty;
        private IDictionary<string, object> _modelDict;
        private string _equivalentAmountForReceiver = string.Empty;
        private string destinationbranchcode = string.Empty;
        private string _displayrateconversion = string.Empty;
        private bool _servicelimerror = false;
        private bool _IsCrossCurrency = false;
        private string _equiamount = string.Empty;
        private string _exchangecurrency = string.Empty;
        private string _TransferAmount;
        private string _DisplayTransferAmount;
        private string _TotalDebitAmount;
        private string _TotalAmount;
        private bool _isShowSummary = false;
        private bool _isFromTemplate = false;
        private bool _isFromTransfer = false;
        private double _fees;
        private string _exchangeRate = "";
        private string _accountName = string.Empty;
        private string _Name = string.Empty;
        private string _bankName = string.Empty;
        private string _frozen = string.Empty;
        private string _email = string.Empty;
        private string _phone = string.Empty;
        private string _KYCStatus = string.Empty;
        private string _walletBeneficiaryName = string.Empty;
        /// <summary>
        /// Form inputs are PropertyBase objects created up front, so code that reads .Value, such
        /// as the IsButtonEnable checks, never meets a null holder on first use.
        /// </summary>
        private PropertyBase _walletID = new PropertyBase();
        private string _eWalletIdFromResponseMessage = string.Empty;
        private string _Rate = string.Empty;
        private string _validationType = string.Empty;
        private string _merchantPrefix = string.Empty;
        /// <summary>
        /// Assigning string.Empty here relies on ImageSource's implicit conversion from string.
        /// </summary>
        private ImageSource _merchantImage = string.Empty;
        private string _merchantName = string.Empty;
        private string _merchantNameDisplay = string.Empty;
        private string _merchantFieldName = string.Empty;
        private string _merchantCategory = string.Empty;
        private string _merchantId = string.Empty;
        private string _merchantCode = string.Empty;
        private string _transferfeeamount = string.Empty;
        private string _equivalentamount = string.Empty;
        private int _currenyHeight = 0;
        private bool _isNotes = false;
        private PropertyBase _amount = new PropertyBase();
        private PropertyBase _notes = new PropertyBase();

        private PropertyBase _AccountFrom = new PropertyBase();
        /// <summary>
        /// A public field with no change notification, so replacing it or adding to it does not
        /// update bindings.
        /// </summary>
        public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
        private ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PropertyBase _AccntNumberFrom = new PropertyBase();
        private PropertyBase _TransferCurrency = new PropertyBase();
        private bool _IsInvoiceWithAmountCurrency = false;

        /// <summary>
        /// The selection holders start as empty models rather than null; their setters only run the
        /// fill-in logic when a model is assigned later.
        /// </summary>
        private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();

        private PropertyBase _PaymentCurrency = new PropertyBase();
        private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();

        private PopupDropDownModel _CurrencyItemSelected = new PopupDropDownModel();

        private bool _isShowRate = false;
        double _CurrencyPopupHeight = 0;
        /// <summary>
        /// These public fields are not the backing fields of ServiceLimitDB and DailyLimitDB; data
        /// written here is not seen through those properties, and the reverse is also true.
        /// </summary>
        public IList<BFDictionary<string, string>> serviceLimitDB = new List<BFDictionary<string, string>>();
        public BFDictionary<string, string> dailyLimitDB = new BFDictionary<string, string>();

        /// <summary>
        /// The headerText argument is accepted but not stored; only the command and the navigation
        /// bar colours are set here.
        /// </summary>
        public VMWalletPayment(INavigation _navigation, ContentPage _page, string headerText) : base(_navigation, _page)
        {
            // The command parameter is the x:Name of the tapped control, and ProcessKeyTapped
            // branches on that name.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";
        }

        /// <summary>
        /// Handles a tap by control name: the two dropdown names open their popup over a screen
        /// capture, the amount and note names focus their entry and close both popups, and any
        /// other non-empty name just closes both popups. A null or empty name does nothing at all.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                // Both popups are looked up on every tap so each branch can show or hide them;
                // either may be null if the page has no control with that name.
                var cPop = (PopupDropDown)ContentPage.FindByName("CurrencyPopup");
                var tPop = (PopUpAccountDropDown)ContentPage.FindByName("TransferPopUp");
                // Opening the currency list focuses the inner entry and shows the currency popup,
                // but leaves the account popup as it is.
                if (k == "ddlTransferCurrency")
                {
                    // The inner entry and layout are found inside the dropdown control's own name
                    // scope, so the tapped control must exist on the page for d to be usable.
                    EntryItemDropdown? d = (EntryItemDropdown)ContentPage.FindByName(k);
                    CustomEntry? ce = (CustomEntry)d.FindByName("customDropdown");
                    StackLayout? sl = (StackLayout)d.FindByName("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        // Focus is queued to the main thread so it runs after IsVisible has taken
                        // effect on the entry.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (cPop != null)
                    {
                        // The capture is awaited on the main thread and given to the popup as its
                        // background image before the popup is shown with blur on, so the frozen
                        // screen sits behind the list.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var byteImage = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cPop.ImgBAr = byteImage;
                            cPop.IsVisible = true;
                            cPop.BlurImage = true;
                            this.IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtDebitAmount")
                {
                    // The amount branch expects a fixed layout: the entry's fourth ancestor is the
                    // Border whose outline is recoloured, and the first child of its second
                    // ancestor, a StackLayout, is the field label; changing the control template
                    // breaks these casts.
                    EntryItemAmount f = (EntryItemAmount)ContentPage.FindByName(k);
                    FormattedAmountEntry ce = (FormattedAmountEntry)f.FindByName("customAmount");
                    Label lblCurr = (Label)f.FindByName("lblCurrencySymbol");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        Border view = ce.Parent.Parent.Parent.Parent as Border;
                        Label l = ((StackLayout)ce.Parent.Parent).Children[0] as Label;
                        // The outline colour comes from the "softBlue" entry of the shared
                        // "Colors" dictionary, while the label gets a fixed ARGB value.
                        view.Stroke = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        l.TextColor = Microsoft.Maui.Graphics.Color.FromArgb("#0091FF");

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    // Both popups are closed and the open flag cleared, so moving to the amount
                    // field dismisses any list left open.
                    this.IsPopUpDropDownOpen = false;
                    if (cPop != null)
                    {
                        cPop.IsVisible = false;
                    }
                    if (tPop != null)
                    {
                        tPop.IsVisible = false;
                    }
                }
                else if (k == "ddlTransferFrom")
                {
                    // The account popup gets the screen capture as its image but, unlike the
                    // currency popup, no blur flag is set here.
                    if (tPop != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var byteImage = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            tPop.ImgBAr = byteImage;
                            tPop.IsVisible = true;
                            this.IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtNote")
                {
                    // The note entry is shifted up by 10 units with a negative top margin as it is
                    // shown, then focused on the main thread.
                    EntryItemText n = (EntryItemText)ContentPage.FindByName(k);
                    CustomEntry? ne = (CustomEntry)n.FindByName("customText");

                    if (ne != null)
                    {
                        ne.Margin = new Thickness(0, -10, 0, 0);
                        ne.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ne.Focus();
                        });
                    }
                    this.IsPopUpDropDownOpen = false;
                    if (cPop != null)
                    {
                        cPop.IsVisible = false;
                    }
                    if (tPop != null)
                    {
                        tPop.IsVisible = false;
                    }
                }
                else
                {
                    // Any other control name falls through to here and only dismisses both popups.
                    this.IsPopUpDropDownOpen = false;
                    if (cPop != null)
                    {
                        cPop.IsVisible = false;
                    }
                    if (tPop != null)
                    {
                        tPop.IsVisible = false;
                    }
                }
            }
        }

        public string TransferFee
        {
            get => _transferFee;
            set
            {
                _transferFee = value;
                OnPropertyChanged(nameof(TransferFee));
            }
        }
        public string WalletProvider
        {
            get => _walletProvider;
            set
            {
                _walletProvider = value;
                OnPropertyChanged(nameof(WalletProvider));
            }
        }

        public bool TransferFeeVisible
        {
            get => _transferFeeVisible;
            set
            {
                _transferFeeVisible = value;
                OnPropertyChanged(nameof(TransferFeeVisible));
            }
        }
        public bool isCrossCurr
        {
            get => _isCrossCurr;
            set
            {
                _isCrossCurr = value;
                OnPropertyChanged(nameof(isCrossCurr));
            }
        }

        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get => _parsedResponse;
            set
            {
                _parsedResponse = value;
                OnPropertyChanged(nameof(ParsedResponse));
            }
        }

        public IList<BFDictionary<string, string>> ServiceLimitDB
        {
            get => _serviceLimitDB;
            set
            {
                _serviceLimitDB = value;
                OnPropertyChanged(nameof(ServiceLimitDB));
            }
        }
        public BFDictionary<string, string> TransBundle
        {
            get => _transBundle;
            set
            {
                _transBundle = value;
                OnPropertyChanged(nameof(TransBundle));
            }
        }

        public BFDictionary<string, string> BillerDB
        {
            get => _billerDB;
            set
            {
                _billerDB = value;
                OnPropertyChanged(nameof(BillerDB));
            }
        }

        public BFDictionary<string, string> DailyLimitDB
        {
            get => _dailyLimitDB;
            set
            {
                _dailyLimitDB = value;
                OnPropertyChanged(nameof(DailyLimitDB));
            }
        }
        public string ConstructorType
        {
            get => _constructorType;
            set
            {
                _constructorType = value;
                OnPropertyChanged(nameof(ConstructorType));
            }
        }
        public IDictionary<string, object> ModelDict
        {
            get => _modelDict;
            set
            {
                _modelDict = value;
                OnPropertyChanged(nameof(ModelDict));
            }
        }
        public string EquivalentAmountForReceiver
        {
            get => _equivalentAmountForReceiver;
            set
            {
                _equivalentAmountForReceiver = value;
                OnPropertyChanged(nameof(EquivalentAmountForReceiver));
            }
        }
        public string DestinationBranchCode
        {
            get => destinationbranchcode;
            set
            {
                destinationbranchcode = value;
                OnPropertyChanged(nameof(DestinationBranchCode));
            }
        }
        public string DisplayRateConversion
        {
            get => _displayrateconversion;
            set
            {
                _displayrateconversion = value;
                OnPropertyChanged(nameof(DisplayRateConversion));
            }
        }
        public bool ServiceLimitError
        {
            get => _servicelimerror;
            set
            {
                _servicelimerror = value;
                OnPropertyChanged(nameof(ServiceLimitError));
            }
        }
        public bool IsCrossCurrency
        {
            get => _IsCrossCurrency;
            set
            {
                _IsCrossCurrency = value;
                OnPropertyChanged(nameof(IsCrossCurrency));
            }
        }
        public string EquiAmount
        {
            get => _equiamount;
            set
            {
                _equiamount = value;
                OnPropertyChanged("EquiAmount");
            }
        }
        public string TransferAmount
        {
            get => _TransferAmount;
            set
            {
                _TransferAmount = value;
                OnPropertyChanged(nameof(TransferAmount));
            }
        }
        public string DisplayTransferAmount
        {
            get => _DisplayTransferAmount;
            set
            {
                _DisplayTransferAmount = value;
                OnPropertyChanged(nameof(DisplayTransferAmount));
            }
        }
        public string TotalDebitAmount
        {
            get => _TotalDebitAmount;
            set
            {
                _TotalDebitAmount = value;
                OnPropertyChanged(nameof(TotalDebitAmount));
            }
        }
        public string TotalAmount
        {
            get => _TotalAmount;
            set
            {
                _TotalAmount = value;
                OnPropertyChanged(nameof(TotalAmount));
            }
        }
        public bool IsShowSummary
        {
            get => _isShowSummary;
            set
            {
                _isShowSummary = value;
                OnPropertyChanged(nameof(IsShowSummary));
            }
        }
        public string ExchangeCurrency
        {
            get => _exchangecurrency;
            set
            {
                _exchangecurrency = value;
                OnPropertyChanged(nameof(ExchangeCurrency));
            }
        }
        public bool IsFromTemplate
        {
            get => _isFromTemplate;
            set
            {
                _isFromTemplate = value;
                OnPropertyChanged(nameof(IsFromTemplate));
            }
        }
        public bool IsFromTransfer
        {
            get => _isFromTransfer;
            set
            {
                _isFromTransfer = value;
                OnPropertyChanged(nameof(IsFromTransfer));
            }
        }

        public double Fees
        {
            get => _fees;
            set
            {
                _fees = value;
                OnPropertyChanged(nameof(Fees));
            }
        }
        public string ExchangeRate
        {
            get => _exchangeRate;
            set
            {
                _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }

        public string AccountName
        {
            get => _accountName;
            set
            {
                _accountName = value;
                OnPropertyChanged(nameof(AccountName));
            }
        }
        public string Name
        {
            get => _Name;
            set
            {
                _Name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        public string BankName
        {
            get => _bankName;
            set
            {
                _bankName = value;
                OnPropertyChanged(nameof(BankName));
            }
        }
        public string Frozen
        {
            get => _frozen;
            set
            {
                _frozen = value;
                OnPropertyChanged(nameof(Frozen));
            }
        }
        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }
        public string Phone
        {
            get => _phone;
            set
            {
                _phone = value;
                OnPropertyChanged(nameof(Phone));
            }
        }
        public string KYCStatus
        {
            get => _KYCStatus;
            set
            {
                _KYCStatus = value;
                OnPropertyChanged(nameof(KYCStatus));
            }
        }
        public string WalletBeneficiaryName
        {
            get => _walletBeneficiaryName;
            set
            {
                _walletBeneficiaryName = value;
                OnPropertyChanged(nameof(WalletBeneficiaryName));
            }
        }
        public PropertyBase WalletID
        {
            get => _walletID;
            set
            {
                _walletID = value;
                OnPropertyChanged("WalletID");
            }
        }
        /// <summary>
        /// The setter stores the value without raising a change notification, so bindings do not
        /// refresh when it changes.
        /// </summary>
        public string EWalletIdFromResponseMessage
        {
            get => _eWalletIdFromResponseMessage;
            set
            {
                _eWalletIdFromResponseMessage = value;
            }
        }
        public string Rate
        {
            get => _Rate;
            set
            {
                _Rate = value;
                OnPropertyChanged("Rate");
            }
        }
        public string ValidationType
        {
            get => _validationType;
            set
            {
                _validationType = value;
                OnPropertyChanged(nameof(ValidationType));
            }
        }
        public string MerchantPrefix
        {
            get => _merchantPrefix;
            set
            {
                _merchantPrefix = value;
                OnPropertyChanged(nameof(MerchantPrefix));
            }
        }
        public ImageSource MerchantImage
        {
            get => _merchantImage;
            set
            {
                _merchantImage = value;
                OnPropertyChanged(nameof(MerchantImage));
            }
        }
        public string MerchantName
        {
            get => _merchantName;
            set
            {
                _merchantName = value;
                OnPropertyChanged(nameof(MerchantName));
            }
        }
        public string MerchantNameDisplay
        {
            get => _merchantNameDisplay;
            set
            {
                _merchantNameDisplay = value;
                OnPropertyChanged(nameof(MerchantNameDisplay));
            }
        }
        public string MerchantFieldName
        {
            get => _merchantFieldName;
            set
            {
                _merchantFieldName = value;
                OnPropertyChanged(nameof(MerchantFieldName));
            }
        }
        public string MerchantCategory
        {
            get => _merchantCategory;
            set
            {
                _merchantCategory = value;
                OnPropertyChanged(nameof(MerchantCategory));
            }
        }
        public string MerchantId
        {
            get => _merchantId;
            set
            {
                _merchantId = value;
                OnPropertyChanged(nameof(MerchantId));
            }
        }
        public string MerchantCode
        {
            get => _merchantCode;
            set
            {
                _merchantCode = value;
                OnPropertyChanged(nameof(MerchantCode));
            }
        }
        public string TransferFeeAmount
        {
            get => _transferfeeamount;
            set
            {
                _transferfeeamount = value;
                OnPropertyChanged(nameof(TransferFeeAmount));
            }
        }
        public string EquivalentAmount
        {
            get => _equivalentamount;
            set
            {
                _equivalentamount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }

        public PropertyBase Amount
        {
            get => _amount;
            set
            {
                _amount = value;
                OnPropertyChanged(nameof(Amount));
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
                OnPropertyChanged(nameof(CurrenyHeight));
            }
        }
        public bool isNotes
        {
            get => _isNotes;
            set
            {
                _isNotes = value;
                OnPropertyChanged(nameof(isNotes));
            }
        }

        public PropertyBase Notes
        {
            get => _notes;
            set
            {
                _notes = value;
                OnPropertyChanged(nameof(Notes));
            }
        }
        public PropertyBase AccountFrom
        {
            get => _AccountFrom;
            set
            {
                _AccountFrom = value;
                OnPropertyChanged(nameof(AccountFrom));
            }
        }
        /// <summary>
        /// Replacing the whole collection also recomputes TransferFromPopupHeight from the new
        /// items; changing items inside the existing collection does not.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> AccountItemsSource
        {
            get => _accountItemsSource;
            set
            {
                _accountItemsSource = value;
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged(nameof(AccountItemsSource));
            }
        }

        public PropertyBase AccntNumberFrom
        {
            get => _AccntNumberFrom;
            set
            {
                _AccntNumberFrom = value;
                OnPropertyChanged(nameof(AccntNumberFrom));
            }
        }
        public PropertyBase TransferCurrency
        {
            get => _TransferCurrency;
            set
            {
                _TransferCurrency = value;
                OnPropertyChanged(nameof(TransferCurrency));

            }
        }

        /// <summary>
        /// Choosing a source account fills AccountFrom, TransferCurrency and AccntNumberFrom, then
        /// rechecks whether a rate must be shown and whether the button can be enabled.
        /// </summary>
        public PopupDropDownModel TransferFromItemSelected
        {
            get => _TransferFromItemSelected;
            set
            {
                _TransferFromItemSelected = value;
                // This runs before the null check; it may replace AccountItemsSource, which in
                // turn recomputes the popup height.
                UpdateTransferFromList(value);
                if (value != null)
                {

                    // OptionValue is split on '|' with empty parts dropped; with "123|456" the
                    // parts are "123" and "456", and with "|" or "" there are none, so the three
                    // fields below stay unchanged.
                    var strArray = value.OptionValue.Split('|', StringSplitOptions.RemoveEmptyEntries);
                    if (strArray.Length > 0)
                    {
                        // OptionCurrency must be at least three characters long, or Substring
                        // throws an ArgumentOutOfRangeException.
                        var t = value.OptionCurrency.Substring(0, 3);
                        // Worked example: OptionText "Savings" with OptionValue "123|456" gives
                        // "Savings(123) ", trailing space included, and AccntNumberFrom becomes
                        // "123456" after the bars are removed and the result is trimmed.
                        this.AccountFrom.Value = value.OptionText + "(" + strArray[0] + ") ";
                        TransferCurrency.Value = value.OptionCurrency;
                        AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    }
                    // The shared field-label flag follows whichever selection was set last, here
                    // the account text.
                    IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_AccountFrom.Value);
                    // The rate flag is recomputed only when both currencies are known; if either
                    // is empty, isShowRate keeps its previous value.
                    if (!string.IsNullOrEmpty(PaymentCurrency.Value) && !string.IsNullOrEmpty(TransferCurrency.Value))
                    {
                        // Only the first three characters of the account currency are compared
                        // with the whole payment currency; "USD" against "EUR" shows the rate,
                        // while "USD" against "USD" hides it.
                        if (TransferCurrency.Value.Substring(0, 3) != PaymentCurrency.Value)
                        {
                            isShowRate = true;
                        }
                        else
                        {
                            isShowRate = false;
                        }
                    }



                    // The button is enabled only when account, payment currency and amount are all
                    // non-empty; a missing amount keeps it disabled even after both selections are
                    // made.
                    IsButtonEnable = !string.IsNullOrEmpty(AccountFrom.Value) && !string.IsNullOrEmpty(PaymentCurrency.Value) && !string.IsNullOrEmpty(Amount.Value);
                }
                OnPropertyChanged(nameof(TransferFromItemSelected));
            }
        }
        /// <summary>
        /// Leaves only the chosen account marked visible in the dropdown list, and does so only
        /// when an item with the same OptionValue is already in the list.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    // Building a new collection from the same items and assigning it back runs the
                    // AccountItemsSource setter, so the popup height is recomputed and bindings
                    // get a new collection.
                    ObservableCollection<PopupDropDownModel> currencies = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);
                    foreach (var curr in currencies)
                    {
                        curr.IsVisible = ci.OptionValue.Equals(curr.OptionValue);
                    }
                    AccountItemsSource = currencies;
                }
            }

        }

        /// <summary>
        /// The getter has side effects: each read with a non-empty value recomputes the currency
        /// symbol fields and sets the app-wide decimal places for amounts from the current code.
        /// </summary>
        public PropertyBase PaymentCurrency
        {
            get
            {
                if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
                {
                    // Codes of one character give no symbol; longer codes are looked up in
                    // CurrencySymbolMap, and a code missing from the map also gives an empty
                    // symbol, which sets CurrencySymbolToShow to false.
                    this.CurrencySymbol = _PaymentCurrency.Value.Length > 1 ? (CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ? CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty) : string.Empty;
                    this.SourceAccountCurrency = this.CurrencySymbol;
                    this.CurrencySymbolToShow = this.SourceAccountCurrency.Length > 0;

                    // This writes shared static state in AppUtility, so any amount formatting that
                    // reads it elsewhere follows the most recent read of this property.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(_PaymentCurrency.Value);
                }
                return _PaymentCurrency;
            }
            // Replacing the PropertyBase object notifies bindings, but setting .Value on the
            // current object goes through the getter and does not raise this notification.
            set
            {
                _PaymentCurrency = value;
                OnPropertyChanged(nameof(PaymentCurrency));
            }
        }

        public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
        {
            get => _PaymentCurrencyItemsSource;
            set
            {
                _PaymentCurrencyItemsSource = value;
                // As with the account list, only a whole new collection recomputes
                // CurrencyPopupHeight, here using the "POPUP_DROPDOWN" kind.
                CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(PaymentCurrencyItemsSource));
            }
        }

        public bool IsInvoiceWithAmountCurrency
        {
            get => _IsInvoiceWithAmountCurrency;
            set
            {
                _IsInvoiceWithAmountCurrency = value;
                OnPropertyChanged(nameof(IsInvoiceWithAmountCurrency));
            }
        }

        /// <summary>
        /// Choosing a payment currency sets PaymentCurrency.Value from the option's text, rechecks
        /// the rate flag, looks up the equivalent amount for that currency, and re-evaluates the
        /// button.
        /// </summary>
        public PopupDropDownModel CurrencyItemSelected
        {
            get => _CurrencyItemSelected;
            set
            {
                _CurrencyItemSelected = value;
                // Runs before the null check and may replace PaymentCurrencyItemsSource, so only
                // the chosen currency stays visible in the popup list.
                UpdatePaymentFrequencyList(value);
                if (value != null)
                {
                    // The getter runs before the new value is stored, so its symbol and
                    // decimal-place updates use the old code; the later reads of
                    // PaymentCurrency.Value below run them again with the new code.
                    PaymentCurrency.Value = value.OptionText;
                    IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_PaymentCurrency.Value);

                    // With no account chosen yet, the rate flag keeps its previous value; it is
                    // rechecked when an account is selected.
                    if (!string.IsNullOrEmpty(TransferCurrency.Value))
                    {
                        if (TransferCurrency.Value.Substring(0, 3) != PaymentCurrency.Value)
                        {
                            isShowRate = true;
                        }
                        else
                        {
                            isShowRate = false;
                        }
                    }
                    // Rows of EquivalentDataBundle are matched by their "1043" entry against the
                    // first three characters of the payment currency, so the currency text must be
                    // at least three characters long.
                    if (!string.IsNullOrEmpty(PaymentCurrency.Value) && EquivalentDataBundle.Any(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))))
                    {
                        // The matching row's "1036" entry becomes EquiUSDAmount and its "1043"
                        // entry EquiUSDCurrency; SingleOrDefault throws if more than one row
                        // matches the same code.
                        this.EquiUSDAmount = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1036"]).SingleOrDefault();
                        this.EquiUSDCurrency = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1043"]).SingleOrDefault();
                    }
                    // This is the same three-field check used after an account is chosen, so the
                    // two selections can happen in either order.
                    IsButtonEnable = !string.IsNullOrEmpty(AccountFrom.Value) && !string.IsNullOrEmpty(PaymentCurrency.Value) && !string.IsNullOrEmpty(Amount.Value);
                }
                OnPropertyChanged(nameof(CurrencyItemSelected));
            }
        }

        /// <summary>
        /// Works like UpdateTransferFromList, but on the currency list: the collection is rebuilt,
        /// only the matching option keeps IsVisible true, and the assignment back recomputes
        /// CurrencyPopupHeight.
        /// </summary>
        private void UpdatePaymentFrequencyList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    ObservableCollection<PopupDropDownModel> orders = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);
                    foreach (var order in orders)
                    {
                        order.IsVisible = ci.OptionValue.Equals(order.OptionValue);
                    }
                    PaymentCurrencyItemsSource = orders;
                }
            }
        }

        /// <summary>
        /// Set by both selection setters from the currency comparison, and left unchanged when
        /// either currency is still empty.
        /// </summary>
        public bool isShowRate
        {
            get => _isShowRate;
            set
            {
                _isShowRate = value;
                OnPropertyChanged(nameof(isShowRate));
            }
        }

        public double CurrencyPopupHeight
        {
            get
            {
                return _CurrencyPopupHeight;
            }
            set
            {
                _CurrencyPopupHeight = value;
                OnPropertyChanged(nameof(CurrencyPopupHeight));
            }
        }
    
        /// <summary>
        /// These backing fields sit with the properties declared below; Prefix and ServiceLimit
        /// start as empty strings.
        /// </summary>
        private string _prefix = string.Empty;
        private bool _isDailyLimitApplicable;
        private string _serviceLimit = string.Empty;

        /// <summary>The wallet provider's number prefix (put before the wallet id on display).</summary>
        public string Prefix { get => _prefix; set { _prefix = value; OnPropertyChanged(nameof(Prefix)); } }

        /// <summary>The payment currencies the response offers (its currency rows).</summary>
        public List<string> currencyList = new List<string>();

        /// <summary>Whether the customer's daily service limit applies to this service.</summary>
        public bool IsDailyLimitApplicable { get => _isDailyLimitApplicable; set { _isDailyLimitApplicable = value; OnPropertyChanged(nameof(IsDailyLimitApplicable)); } }

        /// <summary>The service's daily limit as shown, amount and base currency.</summary>
        public string ServiceLimit { get => _serviceLimit; set { _serviceLimit = value; OnPropertyChanged(nameof(ServiceLimit)); } }

        /// <summary>The form's screen capture, kept for the review's screenshot.</summary>
        public byte[] dimgBAr;

        /// <summary>After a template is created: the templates are fetched again.</summary>
        public void RetreiveTemplate(Request request)
        {
            // The request argument is not used; the call goes through the app's service instance
            // and is skipped when ServiceImpl is null.
            AppUtility.ServiceImpl?.RetreivePaymentTemplate();
        }
}
}
