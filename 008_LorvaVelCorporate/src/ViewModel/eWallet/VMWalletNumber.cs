/*
 * Backs a wallet transfer entry screen. It holds the wallet, merchant, amount and currency values
 * that the page binds to, and each setter raises a change notification. EntryTappedCommand sends
 * the name of a tapped field to ProcessKeyTapped, which finds controls on ContentPage by name. It
 * then reveals and focuses the tapped field, or opens or closes the currency and transfer popups,
 * and keeps IsPopUpDropDownOpen in step. A currency choice flows from CurrencyItemSelected into
 * PaymentCurrency, whose getter derives the displayed symbol and the shared decimal places, so
 * reading it changes other state.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.eWallet
{
    /// <summary>
    /// Every bindable property here follows one pattern: the setter stores the value and then
    /// raises OnPropertyChanged with the property's own name.
    /// </summary>
    public class VMWalletNumber : ViewModelBase
    {
        #region "Local Variables & Properties"
        private bool isFromCache;
        private BFDictionary<string, string> merchantDetailDict;
        /// <summary>
        /// This private field backs _DailyLimitDBB. It is separate from the public dailyLimitDB
        /// field further down, even though the two names differ only in case.
        /// </summary>
        private BFDictionary<string, string> DailyLimitDB;
        private IList<BFDictionary<string, string>> _serviceLimitDB;
        private IList<BFDictionary<string, string>> _cachedAccountsAndLimits;
        /// <summary>
        /// Assigned once in the constructor, and only from inside this class.
        /// </summary>
        public ICommand EntryTappedCommand { private set; get; }
        public bool IsFromCache
        {
            set
            {
                isFromCache = value;
                OnPropertyChanged("IsFromCache");
            }
            get { return this.isFromCache; }
        }
        public BFDictionary<string, string> MerchantDetailDict
        {
            set
            {
                merchantDetailDict = value;
                OnPropertyChanged("MerchantDetailDict");
            }
            get { return this.merchantDetailDict; }
        }

        public BFDictionary<string, string> _DailyLimitDBB
        {
            set
            {
                DailyLimitDB = value;
                OnPropertyChanged("_DailyLimitDBB");
            }
            get { return this.DailyLimitDB; }
        }
        public IList<BFDictionary<string, string>> ServiceLimitDB
        {
            set
            {
                _serviceLimitDB = value;
                OnPropertyChanged("ServiceLimitDB");
            }
            get { return _serviceLimitDB; }
        }

        public IList<BFDictionary<string, string>> CachedAccountsAndLimits
        {
            set
            {
                _cachedAccountsAndLimits = value;
                OnPropertyChanged("CachedAccountsAndLimits");
            }
            get { return _cachedAccountsAndLimits; }
        }

        #endregion
        /// <summary>
        /// The navigation colours are hex strings consumed by ViewModelBase. The command takes a
        /// string parameter, which is the name of the tapped field control that ProcessKeyTapped
        /// switches on.
        /// </summary>
        public VMWalletNumber()
        {
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
        string _walletProvider = string.Empty;
        public string WalletProvider
        {
            get { return _walletProvider; }
            set
            {
                _walletProvider = value;
                OnPropertyChanged("WalletProvider");
            }
        }
        string _prefixdata = string.Empty;
        public string PrefixData 
        {

            get {  return _prefixdata;}
            set
            {
                _prefixdata = value;
                OnPropertyChanged("PrefixData");
            }
        
        
        }
        string _walletBeneficiaryName = string.Empty;
        public string WalletBeneficiaryName
        {
            get { return _walletBeneficiaryName; }
            set
            {
                _walletBeneficiaryName = value;
                OnPropertyChanged("WalletBeneficiaryName");
            }
        }

        /// <summary>
        /// Replacing the whole PropertyBase raises WalletAccountNumber. Changes made through the
        /// existing instance's members go through PropertyBase instead.
        /// </summary>
        PropertyBase _walletAccountNumber = new PropertyBase();
        public PropertyBase WalletAccountNumber
        {
            get { return _walletAccountNumber; }
            set
            {
                _walletAccountNumber = value;
                OnPropertyChanged("WalletAccountNumber");
            }
        }
        PropertyBase _modifiedWalletAccountNumber = new PropertyBase();
        public PropertyBase ModifiedWalletAccountNumber
        {
            get { return _modifiedWalletAccountNumber; }
            set
            {
                _modifiedWalletAccountNumber = value;
                OnPropertyChanged("ModifiedWalletAccountNumber");
            }
        }
        string _prefilledData = string.Empty;
        public string PrefilledData
        {
            get { return _prefilledData; }
            set
            {
                _prefilledData = value;
                OnPropertyChanged("PrefilledData");
            }
        }

        string _WalletDisplayName;
        public string WalletDisplayName
        {
            get { return _WalletDisplayName; }
            set
            {
                _WalletDisplayName = value;
                OnPropertyChanged("WalletDisplayName");
            }
        }

        PropertyBase _amount = new PropertyBase();
        public PropertyBase Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }

        string _validationType = string.Empty;
        public string ValidationType
        {
            get { return _validationType; }
            set
            {
                _validationType = value;
                OnPropertyChanged("ValidationType");
            }
        }

        string _merchantPrefix = string.Empty;
        public string MerchantPrefix
        {
            get { return _merchantPrefix; }
            set
            {
                _merchantPrefix = value;
                OnPropertyChanged("MerchantPrefix");
            }
        }
        ImageSource _merchantImage = string.Empty;
        public ImageSource MerchantImage
        {
            get { return _merchantImage; }
            set
            {
                _merchantImage = value;
                OnPropertyChanged("MerchantImage");
            }
        }

        bool _IsInvoiceWithAmountCurrency;
        public bool IsInvoiceWithAmountCurrency
        {
            get { return _IsInvoiceWithAmountCurrency; }
            set
            {
                _IsInvoiceWithAmountCurrency = value;
                OnPropertyChanged("IsInvoiceWithAmountCurrency");
            }
        }


        string _merchantName = string.Empty;
        public string MerchantName
        {
            get { return _merchantName; }
            set
            {
                _merchantName = value;
                OnPropertyChanged("MerchantName");
            }
        }

        string _merchantNameDisplay = string.Empty;
        public string MerchantNameDisplay
        {
            get { return _merchantNameDisplay; }
            set
            {
                _merchantNameDisplay = value;
                OnPropertyChanged("MerchantNameDisplay");
            }
        }

        string _merchantFieldName = string.Empty;
        public string MerchantFieldName
        {
            get { return _merchantFieldName; }
            set
            {
                _merchantFieldName = value;
                OnPropertyChanged("MerchantFieldName");
            }
        }

        string _merchantCategory = string.Empty;
        public string MerchantCategory
        {
            get { return _merchantCategory; }
            set
            {
                _merchantCategory = value;
                OnPropertyChanged("MerchantCategory");
            }
        }

        string _merchantId = string.Empty;
        public string MerchantId
        {
            get { return _merchantId; }
            set
            {
                _merchantId = value;
                OnPropertyChanged("MerchantId");
            }
        }

        string _merchantCode = string.Empty;
        public string MerchantCode
        {
            get { return _merchantCode; }
            set
            {
                _merchantCode = value;
                OnPropertyChanged("MerchantCode");
            }
        }


        /// <summary>
        /// The getter does more than return the field. With a non-empty code, every read recomputes
        /// CurrencySymbol, SourceAccountCurrency, CurrencySymbolToShow and
        /// AppUtility.DecimalPlacesRequired.
        /// </summary>
        PropertyBase _PaymentCurrency = new PropertyBase();
        public PropertyBase PaymentCurrency
        {
            get
            {
                // With a null or empty Value, nothing is derived, so the symbol and decimal places
                // from the last non-empty read stay in place.
                if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
                {
                    // A code longer than one character is looked up in CurrencySymbolMap. A
                    // missing key, or a one-character code, yields an empty symbol. For example,
                    // with Value "EUR" and a map entry for "EUR", the symbol is that entry's text;
                    // without the entry it is "".
                    CurrencySymbol = _PaymentCurrency.Value.Length > 1 ? CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ? CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty : string.Empty;
                    SourceAccountCurrency = CurrencySymbol;
                    // The symbol is shown only when the lookup produced a non-empty string.
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    // DecimalPlacesRequired is a static member of AppUtility, so this read updates
                    // a value shared beyond this view model instance.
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
        ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
        {
            get { return _PaymentCurrencyItemsSource; }
            set
            {
                _PaymentCurrencyItemsSource = value;
                OnPropertyChanged("PaymentCurrencyItemsSource");
            }
        }

        /// <summary>
        /// A null selection is stored and notified, and it leaves PaymentCurrency unchanged.
        /// </summary>
        PopupDropDownModel _CurrencyItemSelected = new PopupDropDownModel();
        public PopupDropDownModel CurrencyItemSelected
        {
            get { return _CurrencyItemSelected; }
            set
            {
                _CurrencyItemSelected = value;
                if (value != null)
                {
                    // This changes the existing PropertyBase in place, so bindings that hold that
                    // instance see the new code.
                    this.PaymentCurrency.Value = value.OptionText;
                    // Re-reading refreshes the derived symbol and decimal places from the new
                    // code, and the assignment raises the change notification.
                    this.PaymentCurrency = this.PaymentCurrency;
                }
                OnPropertyChanged("CurrencyItemSelected");
            }
        }

        /// <summary>
        /// This public field is separate from the ServiceLimitDB property. Assigning to it raises
        /// no change notification.
        /// </summary>
        public IList<BFDictionary<string, string>> serviceLimitDB = new List<BFDictionary<string, string>>();

        /// <summary>
        /// This public field is separate from the private DailyLimitDB field behind _DailyLimitDBB,
        /// and it raises no notification.
        /// </summary>
        public BFDictionary<string, string> dailyLimitDB = new BFDictionary<string, string>();

        /// <summary>
        /// A null or empty key is ignored. Otherwise k selects one of four branches: the currency
        /// dropdown, the debit amount, the wallet ID, or any other name, which closes the popups.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                // Both popups are looked up by name on every tap. Either may be absent, so each
                // use checks for null.
                var cPop = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
                var TransferPop = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
                if (k == "ddlTransferCurrency")
                {
                    // The dropdown branch reveals the hidden entry inside the dropdown control,
                    // focuses it, and opens the currency popup over a blurred screenshot.
                    var item = ContentPage.FindByName<EntryItemDropdown>(k);
                    var customDropdown = item.FindByName<CustomEntry>("customDropdown");
                    var SLcustomDropdown = item.FindByName<StackLayout>("SLCustomEntry");
                    // Focus is posted to the main thread, so it runs after the visibility change
                    // has been applied.
                    if (customDropdown != null)
                    {
                        customDropdown.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            customDropdown.Focus();
                        });
                    }
                    if (cPop != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The screen is captured before the popup becomes visible, so the
                            // image shows the page without the popup. ImgBAr receives it ahead of
                            // IsVisible and BlurImage.
                            byte[] b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            cPop.ImgBAr = b;
                            cPop.IsVisible = true;
                            cPop.BlurImage = true;
                            // IsPopUpDropDownOpen turns true only inside this callback, after the
                            // capture finishes, and not when the tap arrives.
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtDebitAmount")
                {
                    // The amount branch reveals and focuses the formatted amount entry, highlights
                    // its frame and status label, and closes both popups.
                    var item = ContentPage.FindByName<EntryItemAmount>(k);
                    var customEntry = item.FindByName<FormattedAmountEntry>("customAmount");
                    var lblSymbol = item.FindByName<Label>("lblCurrencySymbol");
                    if (customEntry != null)
                    {
                        customEntry.IsVisible = true;
                        // These casts rely on the EntryItemAmount layout. The Border must sit
                        // exactly four parents above the entry, and the status Label must be the
                        // first child of the StackLayout two levels up. Changing that nesting
                        // breaks this code.
                        Border borderStoke = customEntry.Parent.Parent.Parent.Parent as Border;
                        Label lblstatus = (Label)(customEntry.Parent.Parent as StackLayout).Children[0];
                        // The stroke colour comes from the "softBlue" key of the merged "Colors"
                        // dictionary, while the label colour is a fixed hex value.
                        borderStoke.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                        lblstatus.TextColor = Color.FromArgb("#0091FF");

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            customEntry.Focus();
                        });
                    }
                    // Focusing the amount field dismisses any open dropdown, and the flag is
                    // cleared alongside it.
                    IsPopUpDropDownOpen = false;
                    if (cPop != null) cPop.IsVisible = false;
                    if (TransferPop != null) TransferPop.IsVisible = false;
                }
                else if (k == "txtWalletID")
                {
                    // The wallet ID branch acts only when both the SLCustomEntry layout and the
                    // customText entry are found. It reveals the entry, shows the item's prefilled
                    // label, and focuses the entry.
                    var item = ContentPage.FindByName<EntryItemText>(k);
                    var customEntry = item.FindByName<CustomEntry>("customText");
                    if (item.FindByName<StackLayout>("SLCustomEntry") != null && customEntry != null)
                    {
                        customEntry.IsVisible = true;
                        item.PrefilledLabelTextVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            customEntry.Focus();
                        });
                    }
                }
                else
                {
                    // Any other field name just closes both popups and clears the open flag,
                    // without moving focus.
                    IsPopUpDropDownOpen = false;
                    if (cPop != null) cPop.IsVisible = false;
                    if (TransferPop != null) TransferPop.IsVisible = false;
                }
            }
        }

    }
}
