/*
 * Drives a screen that shows a QR transfer or QR payment and lets the user pick a source account.
 * The view's EntryTappedCommand sends a control name to ProcessKeyTapped. That method finds
 * controls on the stored page by name and either opens the account dropdown popup or focuses an
 * amount or note entry. Choosing an account through TransferFromItemSelected fills in the display
 * text, account number, currency symbol and the global decimal-place setting, and marks the choice
 * in the dropdown list. BackToHome, used as the navigation action, rebuilds the home page from a
 * logon response stored in the database.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LorvaVel.Shared;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.Data;
using static LorvaVel.Shared.AppUtility;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.QRCode
{
    /// <summary>
    /// Every public property raises OnPropertyChanged after storing its value, and none checks for
    /// equality first.
    /// </summary>
    public class ScanQRTransferResultViewModel : ViewModelBase
    {
        private string _transferCurrency;
        private string _merchantCurrency;
        /// <summary>
        /// The page is kept so that ProcessKeyTapped and ResetPopups can look up named controls
        /// with FindByName. Those lookups depend on the control names declared in the page.
        /// </summary>
        public ContentPage ContentPage { get; private set; }
        /// <summary>
        /// A public field that starts empty; no method in this class reads or fills it.
        /// </summary>
        public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
        public ICommand EntryTappedCommand { get; private set; }
        /// <summary>
        /// A qrCode of "1" selects the transfer header; null, empty or any other value selects the
        /// payment header.
        /// </summary>
        public ScanQRTransferResultViewModel(INavigation _navigation, ContentPage _page,string qrCode) : base(_navigation, _page)
        {
            // Back navigation on this screen runs BackToHome rather than a default pop.
            NavigationAction = BackToHome;
            HeaderText = (!string.IsNullOrEmpty(qrCode) && qrCode == "1") ?  DraraRiaResx.label_qr_transfer : DraraRiaResx.label_qr_payment;
            NavigationBackgroundColor = "#0a3b7d";
            // Only TransferFrom, TransferTo and Note receive validation messages here; DebitAmount
            // and ReceiverName keep their default state.
            TransferFrom.ValidationMessage = DraraRiaResx.validation_transfer_from_account;
            TransferTo.ValidationMessage = DraraRiaResx.validation_transfer_to_account;
            Note.ValidationMessage = DraraRiaResx.validation_transfer_note;
            ContentPage = _page;
            // Command<string> passes the bound command parameter, a control name, straight into
            // ProcessKeyTapped.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);

        }      
        public void BackToHome() {
            // Blocks on the asynchronous database call by reading Result, so the caller waits
            // until the database is available.
            LorvaVelDatabase _platformDatabase = GetDatabaseAsync().Result;
            if (!string.IsNullOrEmpty(_platformDatabase.CheckAndRetrieveAppProperty("PREVIOUS_LOGON_RESPONSE")))
            {
                String responseString = _platformDatabase.CheckAndRetrieveAppProperty("PREVIOUS_LOGON_RESPONSE");
                if (!String.IsNullOrEmpty(responseString))
                {
                    // The stored property is Base64 text. Convert.FromBase64String throws
                    // FormatException on malformed input, and nothing here catches it.
                    IList<BFDictionary<string, string>> logonResponseParsed = AppUtility.Deserialize(Convert.FromBase64String(responseString));
                    if (logonResponseParsed != null)
                    {
                        // If DrarariaUtilityImpl is null, the call is skipped and no navigation
                        // happens.
                        AppUtility.DrarariaUtilityImpl?.SetHomeAsMainPage(logonResponseParsed, false);
                    }
                }
            }
        }       

        /// <summary>
        /// An empty or null key does nothing. Any unrecognised key only closes popups through the
        /// final else branch.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!String.IsNullOrEmpty(k))
            {
                // The lookup runs for every key, but only the "ddlTransferFrom" branch uses the
                // result.
                var popup = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");

                if (k == "ddlTransferFrom")
                {
                    // A screenshot is taken first and given to the popup as ImgBAr with BlurImage
                    // set. The popup background comes from the "black-with-opacity" entry in the
                    // "Colors" merged dictionary.
                    byte[] hideView = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    popup.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    popup.ImgBAr = hideView;
                    popup.BlurImage = true;
                    popup.IsVisible = true;
                    // This flag stays set until ResetPopups clears it.
                    IsPopUpDropDownOpen = true;
                }
                else if (k == "txtDebitAmount")
                {
                    var amount = ContentPage.FindByName<EntryItemAmount>(k);
                    var customControl = amount?.FindByName<CustomEntry>("customAmount");
                    if (customControl != null)
                    {
                        // The entry's margin depends on platform: iOS gets a left inset of 2, and
                        // every other platform gets a top offset of -15.
                        customControl.Margin = CurrentDevicePlatform.Equals("iOS") ? new Thickness(2, 0, 0, 0) : new Thickness(0, -15, 0, 0);
                        customControl.IsVisible = true;
                        // Focus is queued onto the main thread with BeginInvokeOnMainThread rather
                        // than called inline, so it runs on the UI thread after the IsVisible
                        // change.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            customControl.Focus();
                        });
                    }
                    // Opening the amount entry closes any dropdown and clears IsPopUpDropDownOpen.
                    ResetPopups();
                }
                else if (k == "txtNote")
                {
                    var note = ContentPage.FindByName<EntryItemText>(k);
                    var customControl = note?.FindByName<CustomEntry>("customText");
                    if (customControl != null)
                    {
                        // The note entry uses a fixed top offset of -10 on every platform, unlike
                        // the amount entry.
                        customControl.Margin = new Thickness(0, -10, 0, 0);
                        customControl.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            customControl.Focus();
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
        /// Hides the control named "TransferTypePopup" if the page has one, and always clears
        /// IsPopUpDropDownOpen. A missing control is skipped.
        /// </summary>
        public void ResetPopups()
        {
            var popUpTransferType = ContentPage.FindByName<PopUpAccountDropDown>("TransferTypePopup");
            IsPopUpDropDownOpen = false;
            if(popUpTransferType != null) popUpTransferType.IsVisible = false;
          

        }


        //Transfer From
        PropertyBase _TransferFrom = new PropertyBase();
        /// <summary>
        /// The constructor sets the validation message; its Value is written when a source account
        /// is selected.
        /// </summary>
        public PropertyBase TransferFrom
        {
            get {return _TransferFrom;}
            set {
                _TransferFrom = value;
                OnPropertyChanged(nameof(TransferFrom));
            }
        }
       
        ObservableCollection<PopupDropDownModel> _transferFromItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> TransferFromItemsSource
        {
            get { return _transferFromItemsSource; }
            set
            {
                _transferFromItemsSource = value;
                // The popup height is recomputed with GetDropDownHeight on every replacement,
                // including the one UpdateTransferFromList makes, before the change is announced.
                TransferFromPopupHeight = GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged(nameof(TransferFromItemsSource));
            }
        }

        PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();

        /// <summary>
        /// Selecting an account stores it, marks it as the only visible entry in the list, and then
        /// derives the display and currency fields. If OptionValue splits into no non-empty parts,
        /// for example "|", only the notification is raised.
        /// </summary>
        public PopupDropDownModel TransferFromItemSelected
        {
            get { return _TransferFromItemSelected; }
            set
            {
                _TransferFromItemSelected = value;
                UpdateTransferFromList(value);
                var vals = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (vals.Length > 0)
                {
                    // The currency code is the first three characters of OptionCurrency.
                    // MerchantCurrency replaces it when it is non-empty and IsMerchantQR is "0".
                    // That is why MerchantCurrency must be set before the selection happens.
                    var curr = value.OptionCurrency.Substring(0,3);
                    if (!string.IsNullOrEmpty(MerchantCurrency) && IsMerchantQR == "0")
                    {
                        curr = MerchantCurrency;
                    }
                    // The "(main)" tag is removed before the account number is appended. For
                    // example, OptionText "Savings (main)" with AccountNumberForDisplay "1234"
                    // gives "Savings (1234) ", trailing space included.
                    if (value.OptionText.Contains("(main)"))
                    {
                        TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                    }
                    else
                    {
                        TransferFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                    }

                    // TransferCurrency receives the whole OptionCurrency, not the three-character
                    // code or the merchant override used below.
                    TransferCurrency = value.OptionCurrency;
                    // All '|' characters are removed and the result is trimmed. For example,
                    // "123|" gives "123".
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    // A symbol is shown only when OptionValue has at least two non-empty parts and
                    // the code is a key in CurrencySymbolMap. For example, "123|" splits to one
                    // part, so the symbol is empty and CurrencySymbolToShow becomes false.
                    SourceAccountCurrency = vals.Length > 1 ? CurrencySymbolMap.ContainsKey(curr) ? CurrencySymbolMap[curr] : string.Empty : string.Empty;
                    // This sets the shared AppUtility.DecimalPlacesRequired, so it affects every
                    // amount formatted through AppUtility after this selection.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(curr);
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                }
                OnPropertyChanged(nameof(TransferFromItemSelected));
            }
        }

        PropertyBase _AccntNumberFrom = new PropertyBase();
        public PropertyBase AccntNumberFrom
        {
            get {return _AccntNumberFrom;}
            set {
                _AccntNumberFrom = value;
                OnPropertyChanged(nameof(AccntNumberFrom));
            }
        }

        public string TransferCurrency
        {
            get => _transferCurrency;
            set
            {
                _transferCurrency = value;
                OnPropertyChanged(nameof(TransferCurrency));
            }
        }
        /// <summary>
        /// Read only inside TransferFromItemSelected, so changing it later does not recompute the
        /// currency of an account already selected.
        /// </summary>
        public string MerchantCurrency
        {
            get => _merchantCurrency;
            set
            {
                _merchantCurrency = value;
                OnPropertyChanged(nameof(MerchantCurrency));
            }
        }
        /// <summary>
        /// Runs only when ci is non-null and some item shares its OptionValue. It sets IsVisible
        /// true on every item with an equal OptionValue and false on the rest. The copied
        /// collection holds the same item objects. Assigning it through the property raises the
        /// notification and recomputes the popup height.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            // update the selected state
            if (ci != null && TransferFromItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var someList = new ObservableCollection<PopupDropDownModel>(TransferFromItemsSource);
                foreach (var item in someList)
                {
                    item.IsVisible = (ci.OptionValue.Equals(item.OptionValue));
                }
                TransferFromItemsSource = someList;
            }
        }

        //Transfer To
        PropertyBase _TransferTo = new PropertyBase();
        public PropertyBase TransferTo
        {
            get {return _TransferTo;}
            set {
                _TransferTo = value;
                OnPropertyChanged(nameof(TransferTo));
            }
        }

        ObservableCollection<PopupDropDownModel> _transferToItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> TransferToItemsSource
        {
            get { return _transferToItemsSource; }
            set
            {
                _transferToItemsSource = value;
                OnPropertyChanged(nameof(TransferToItemsSource));
            }
        }

        PopupDropDownModel _TransferToItemSelected = new PopupDropDownModel();

        public PopupDropDownModel TransferToItemSelected
        {
            get { return _TransferToItemSelected; }
            set
            {
                _TransferToItemSelected = value;
                UpdateTransferToList(value);
                // The destination shows only OptionText; unlike the source account, no account
                // number, currency or decimal setting is derived.
                TransferTo.Value = value.OptionText;
                OnPropertyChanged(nameof(TransferToItemSelected));
            }
        }

        /// <summary>
        /// Same marking as UpdateTransferFromList. The TransferToItemsSource setter has no height
        /// recalculation, so only the notification follows.
        /// </summary>
        private void UpdateTransferToList(PopupDropDownModel ci)
        {
            // update the selected state
            if (ci != null && TransferToItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var someList = new ObservableCollection<PopupDropDownModel>(TransferToItemsSource);
                foreach (var item in someList)
                {
                    item.IsVisible = (ci.OptionValue.Equals(item.OptionValue));
                }
                TransferToItemsSource = someList;
            }
        }
        /// <summary>
        /// Held as a PropertyBase like the account fields, while Amount below is a plain string; no
        /// method here links the two.
        /// </summary>
        PropertyBase _debitamount = new PropertyBase();
        public PropertyBase DebitAmount
        {
            get { return _debitamount; }
            set
            {
                _debitamount = value;
                OnPropertyChanged(nameof(DebitAmount));
            }
        }

        PropertyBase _Note = new PropertyBase();
        public PropertyBase Note
        {
            get { return _Note; }
            set
            {
                _Note = value;
                OnPropertyChanged(nameof(Note));
            }
        }
        PropertyBase _receiverName = new PropertyBase();
        public PropertyBase ReceiverName
        {
            get { return _receiverName; }
            set
            {
                _receiverName = value;
                OnPropertyChanged(nameof(ReceiverName));
            }
        }
        private string _amount;
        public string Amount
        {
            get => _amount;
            set
            {
                _amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }

        private string _AccountName;
        public string AccountName
        {
            get => _AccountName;
            set
            {
                _AccountName = value;
                OnPropertyChanged(nameof(AccountName));
            }
        }
        private string _AccountNumber;
        public string AccountNumber
        {
            get => _AccountNumber;
            set
            {
                _AccountNumber = value;
                OnPropertyChanged(nameof(AccountNumber));
            }
        }

        private string _walletNumber;
        public string WalletNumber
        {
            get => _walletNumber;
            set
            {
                _walletNumber = value;
                OnPropertyChanged(nameof(WalletNumber));
            }
        }

        private string _error;
        public string ErrorMsg
        {
            get => _error;
            set
            {
                _error = value;
                OnPropertyChanged(nameof(ErrorMsg));
            }
        }
        /// <summary>
        /// Kept as a string, and TransferFromItemSelected compares it to "0" with ordinal equality,
        /// so values like "00" or " 0" do not trigger the merchant currency override.
        /// </summary>
        private string _IsMerchantQR;
        public string IsMerchantQR
        {
            get => _IsMerchantQR;
            set
            {
                _IsMerchantQR = value;
                OnPropertyChanged(nameof(IsMerchantQR));
            }
        }
        /// <summary>
        /// No method in this class reads or computes the rate; it is set by callers.
        /// </summary>
        private double _exchangeRate;
        public double ExchangeRate
        {
            get => _exchangeRate;
            set
            {
                _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }
        private string _DisplayCurrencyName;
        public string DisplayCurrencyName
        {
            get => _DisplayCurrencyName;
            set
            {
                _DisplayCurrencyName = value;
                OnPropertyChanged(nameof(DisplayCurrencyName));
            }
        }

        /// <summary>
        /// TransferFeeAmount and TransferFee are separate properties, both starting null; no method
        /// here assigns either.
        /// </summary>
        private string _transferFeeAmount;

        public string TransferFeeAmount
        {
            get => _transferFeeAmount;
            set
            {
                _transferFeeAmount = value;
                OnPropertyChanged(nameof(TransferFeeAmount));
            }
        }

        /// <summary>
        /// EquivalentAmount and EquivalentAmountForReceiver start as empty strings, while
        /// EquiAmount starts null, so bindings see different initial values.
        /// </summary>
        private string _equivalentamount = string.Empty;

        public string EquivalentAmount
        {
            get => _equivalentamount;
            set
            {
                _equivalentamount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }
        private string _equivalentAmountForReceiver = string.Empty;
        public string EquivalentAmountForReceiver
        {
            get => _equivalentAmountForReceiver;
            set
            {
                _equivalentAmountForReceiver = value;
                OnPropertyChanged(nameof(EquivalentAmountForReceiver));
            }
        }
        private string _hashData;
        public string HashData
        {
            get => _hashData;
            set
            {
                _hashData = value;
                OnPropertyChanged(nameof(HashData));
            }
        }
        private string _transferFee;
        public string TransferFee
        {
            get => _transferFee;
            set
            {
                _transferFee = value;
                OnPropertyChanged(nameof(TransferFee));
            }
        }

        private bool _isShowRate;
        public bool isShowRate
        {
            get => _isShowRate;
            set
            {
                _isShowRate = value;
                OnPropertyChanged(nameof(isShowRate));
            }
        }

        /// <summary>
        /// LowPriorityCurr and HighPriorityCurr start empty and are only changed by callers.
        /// </summary>
        private string _lowprioritycurr = string.Empty;
        public string LowPriorityCurr
        {
            get => _lowprioritycurr;
            set
            {
                _lowprioritycurr = value;
                OnPropertyChanged(nameof(LowPriorityCurr));
            }
        }

        private string _highprioritycurr = string.Empty;
        public string HighPriorityCurr
        {
            get => _highprioritycurr;
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged(nameof(HighPriorityCurr));
            }
        }

        private string _displayRateConversion;
        public string DisplayRateConversion
        {
            get => _displayRateConversion;
            set
            {
                _displayRateConversion = value;
                OnPropertyChanged(nameof(DisplayRateConversion));
            }
        }

        private string _equiamount;
        public string EquiAmount
        {
            get => _equiamount;
            set
            {
                _equiamount = value;
                OnPropertyChanged(nameof(EquiAmount));
            }
        }

        private bool _isCrossCurr;
        public bool isCrossCurr
        {
            get => _isCrossCurr;
            set
            {
                _isCrossCurr = value;
                OnPropertyChanged(nameof(isCrossCurr));
            }
        }
    }
}
