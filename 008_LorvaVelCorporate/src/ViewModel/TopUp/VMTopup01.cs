/*
 * Backs the phone top-up form: it holds the number, provider, amount limits and predefined
 * amounts, the chosen source account and its currency, and many display and exchange fields as
 * bindable properties that raise change notices. PageAppearingEvent fills the form from the
 * positional Values list and turns the comma-separated amounts into tiles, and
 * onPayCollectionSelect takes a tile as the amount. EntryTappedCommand routes control taps to
 * ProcessKeyTapped, which opens the account popup, switches to a typed amount or closes the popup.
 * Choosing an account through TransferFromItemSelected or PayFromItemSelected sets the account
 * number, currency symbol and app-wide decimal places, and marks the chosen entry in
 * TransferFromItemsSource.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.TopUp;

 public class  VMTopup01 : ViewModelBase
    {
        /// <summary>
        /// parsedResponse, Lastbuttonclicked and AllAccountList are public fields rather than
        /// properties, so assigning them raises no change notice. ProcessKeyTapped reads
        /// Lastbuttonclicked to find an amount button that is still highlighted.
        /// </summary>
        public IList<BFDictionary<string, string>> parsedResponse;
        public Button Lastbuttonclicked;
        public List<BFDictionary<string, string>> AllAccountList = new();
        private ObservableCollection<BoxImageModel> _itemPayCollection = new();
        private IList<string> _values = new List<string>();
        private PropertyBase _debitAmount = new PropertyBase();
        private PropertyBase _TransferFrom = new PropertyBase();
        private string _istopupfor = string.Empty;
        private string _istopupNumber = string.Empty;
        private string _displaytopupNumber = string.Empty;
        private string _merchantID = string.Empty;
        private PropertyBase _istopupAmount = new PropertyBase();
        private PropertyBase _merchantname = new PropertyBase();
        /// <summary>
        /// Starts true until PageAppearingEvent sets it from the number of parsed amount tiles.
        /// </summary>
        private bool _hasPredefinedAmount = true;
        private PropertyBase _predefinedAmount = new PropertyBase();
        private PropertyBase _merchantcategory = new PropertyBase();
        private string _istopupprovider = string.Empty;
        private PropertyBase _OtherAmount = new PropertyBase();
        private string _exchangeRate = "0.00";
        private string _exchangecurrency = string.Empty;
        private string _transferFee = string.Empty;
        private bool _isAmt;
        private bool _ismyTopup;
        private bool _isRepeat;
        private string _type;
        private string _AccountHolder = string.Empty;
        private string _displayAmount;
        private bool _isCrossCurr;
        private bool _isShowRate;
        private string _equiamount = string.Empty;
        private string _equivalentamount = string.Empty;
        private string destinationbranchcode = string.Empty;
        private string _transferfeeamount = string.Empty;
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        private string _displayrateconversion = string.Empty;
        private bool _hasdata;
        private bool _servicelimerror;
        private ImageSource _TopupImage;
        /// <summary>
        /// _maxBal and _minBal stay null until PageAppearingEvent runs; ProcessKeyTapped puts them
        /// into the amount validation message, where a null concatenates as empty text.
        /// </summary>
        private string _maxBal;
        private string _minBal;

        /// <summary>
        /// Wires EntryTappedCommand to ProcessKeyTapped and sets the validation messages for the
        /// account and the amount. HeaderText is assigned twice, and the later phone top-up label
        /// is the one that stays.
        /// </summary>
        public VMTopup01()
        {
            HeaderText = BankFlexResx.label_transfer_between_accts;
            NavigationBackgroundColor = "#0a3b7d";
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            TransferFrom.ValidationMessage = BankFlexResx.validation_transfer_from_account;
            DebitAmount.ValidationMessage = BankFlexResx.validation_transfer_amount;
            HeaderText = BankFlexResx.label_phone_top_up_phone;
        }

        /**
        * Input Event (Tapped - Pop Up Drop Down)
        * k = focussed/clicked key
        **/
        private async void ProcessKeyTapped(string k)
        {
            // Handles every tap sent through EntryTappedCommand, where the key names the control
            // tapped. The other-amount message is rebuilt on each tap from the current limits,
            // e.g. MinBal "10" and MaxBal "500" give "Amount Should be between 10~500".
            OtherAmount.ValidationMessage = "Amount Should be between " + MinBal + "~" + MaxBal;
            // The account popup is looked up on the page by name on each tap rather than kept in a
            // field.
            var popupAccountDropDown = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
            // A null or empty key only refreshes the message above; nothing is opened or closed.
            if (!string.IsNullOrEmpty(k))
            {
                if (k == "ddlTransferFrom")
                {
                    // Handle transfer from dropdown
                    var image = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    // The screen capture goes into the popup's ImgBAr before the popup is shown,
                    // and IsPopUpDropDownOpen records that a dropdown is open; ResetPopups
                    // reverses both.
                    popupAccountDropDown.ImgBAr = image;
                    popupAccountDropDown.IsVisible = true;
                    popupAccountDropDown.IsVisible = true;
                    IsPopUpDropDownOpen = true;
                }
                else if (k == "txtOtherAmount")
                {
                    // Handle other amount selection
                    EntryItemAmount eia = ContentPage.FindByName<EntryItemAmount>(k);
                    // The typed-amount entry lives inside the EntryItemAmount control whose name
                    // equals the key, so the key also serves as the control name.
                    CustomEntry ce = eia.FindByName<CustomEntry>("customAmount");
                    if (ce != null)
                    {
                        // Make sure there is no currently selected predefined amount.
                        if (Lastbuttonclicked != null && Color.FromArgb("#FF0a4a7a").Equals(Lastbuttonclicked.BackgroundColor))
                        {
                            // A background of #FF0a4a7a counts as the selected state. Restoring
                            // the idle colors, clearing TopupAmount and disabling the button keep
                            // a tile amount and a typed amount from both being in effect, so the
                            // user must enter or pick an amount again before continuing.
                            Lastbuttonclicked.BackgroundColor = Color.FromArgb("#FFf0f0f5");
                            Lastbuttonclicked.TextColor = Color.FromArgb("#FF000000");
                            TopupAmount.Value = string.Empty;
                            IsButtonEnable = false;
                        }

                        // The entry's offset differs by platform: iOS gets a small left inset, and
                        // other platforms pull the entry up by 15.
                        ce.Margin = (AppUtility.CurrentDevicePlatform.Equals("iOS")) ? new Thickness(2, 0, 0, 0) : new Thickness(0, -15, 0, 0);
                        ce.IsVisible = true;
                        // Focus is requested through the main thread, where UI focus changes have
                        // to run, after the entry has been made visible.
                        MainThread.BeginInvokeOnMainThread(() => {
                            ce.Focus();
                        });
                    }

                    // Reset currency label position when other amount option is selected
                    Label lblcurrency = eia.FindByName<Label>("lblCurrencySymbol");
                    if (lblcurrency != null)
                    {
                        // The currency symbol is moved up by 5.5 on iOS and by 7 elsewhere to line
                        // up with the revealed entry.
                        lblcurrency.Margin = (AppUtility.CurrentDevicePlatform.Equals("iOS")) ? new Thickness(0, -5.5, 0, 0) : new Thickness(0, -7, 0, 0);
                    }
                    // Choosing the typed amount also closes the account popup if it is open.
                    ResetPopups();
                }
                else
                {
                    // Any other key closes the account popup.
                    ResetPopups();
                }
            }
        }

        public ObservableCollection<BoxImageModel> ItemPayCollection
        {
            get { return _itemPayCollection; }
            set
            {
                _itemPayCollection = value;
                OnPropertyChanged("ItemPayCollection");
            }
        }

        /// <summary>
        /// Closes the account popup and clears IsPopUpDropDownOpen; when the page has no control of
        /// that name, only the flag is cleared.
        /// </summary>
        public void ResetPopups()
        {
            var popupAccountDropDown = ContentPage.FindByName<PopUpAccountDropDown>("TransferFromPopUp");
            IsPopUpDropDownOpen = false;
            if (popupAccountDropDown != null)
            {
                popupAccountDropDown.IsVisible = false;
            }
        }

        public IList<string> Values
        {
            get { return _values; }
            set
            {
                _values = value;
                OnPropertyChanged("Values");
            }
        }

        public PropertyBase DebitAmount
        {
            get { return _debitAmount; }
            set
            {
                _debitAmount = value;
                OnPropertyChanged("DebitAmount");
            }
        }

        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public PropertyBase TransferFrom
        {
            get { return _TransferFrom; }
            set
            {
                _TransferFrom = value;
                OnPropertyChanged("TransferFrom");
            }
        }

        public bool isAmt
        {
            get { return _isAmt; }
            set
            {
                _isAmt = value;
                OnPropertyChanged("isAmt");
            }
        }

        public string Topupfor
        {
            get { return _istopupfor; }
            set
            {
                _istopupfor = value;
                OnPropertyChanged("Topupfor");
            }
        }

        public bool ismyTopup
        {
            get { return _ismyTopup; }
            set
            {
                _ismyTopup = value;
                OnPropertyChanged("ismyTopup");
            }
        }

        public bool isRepeat
        {
            get { return _isRepeat; }
            set
            {
                _isRepeat = value;
                OnPropertyChanged("isRepeat");
            }
        }

        public string TopupNumber
        {
            get { return _istopupNumber; }
            set
            {
                _istopupNumber = value;
                // Groups the number as 3, 3 and the rest for display, e.g. "0771234567" becomes
                // "077 123 4567". The value must be non-null with at least six characters, as
                // Substring throws otherwise.
                DisplayTopupNumber = value.Substring(0, 3) + " " + value.Substring(3, 3) + " " + value.Substring(6);
                OnPropertyChanged("TopupNumber");
            }
        }

        public string DisplayTopupNumber
        {
            get { return _displaytopupNumber; }
            set
            {
                _displaytopupNumber = value;
                OnPropertyChanged("DisplayTopupNumber");
            }
        }

        public string MerchantID
        {
            get { return _merchantID; }
            set
            {
                _merchantID = value;
                OnPropertyChanged("MerchantID");
            }
        }

        public PropertyBase TopupAmount
        {
            get { return _istopupAmount; }
            set
            {
                _istopupAmount = value;
                OnPropertyChanged("TopupAmount");
            }
        }

        public string DisplayAmount
        {
            get { return _displayAmount; }
            set
            {
                _displayAmount = value;
                OnPropertyChanged("DisplayAmount");
            }
        }

        public PropertyBase MerchantName
        {
            get { return _merchantname; }
            set
            {
                _merchantname = value;
                OnPropertyChanged("MerchantName");
            }
        }

        public bool HasPredefinedAmount
        {
            get { return _hasPredefinedAmount; }
            set
            {
                _hasPredefinedAmount = value;
                OnPropertyChanged("HasPredefinedAmount");
            }
        }

        public PropertyBase PredefinedAmount
        {
            get { return _predefinedAmount; }
            set
            {
                _predefinedAmount = value;
                OnPropertyChanged("PredefinedAmount");
            }
        }

        public PropertyBase MerchantCategory
        {
            get { return _merchantcategory; }
            set
            {
                _merchantcategory = value;
                OnPropertyChanged("MerchantCategory");
            }
        }

        public string TopupProvider
        {
            get { return _istopupprovider; }
            set
            {
                _istopupprovider = value;
                OnPropertyChanged("TopupProvider");
            }
        }

        public PropertyBase OtherAmount
        {
            get { return _OtherAmount; }
            set
            {
                _OtherAmount = value;
                OnPropertyChanged("OtherAmount");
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


        public bool isShowRate
        {
            get { return _isShowRate; }
            set
            {
                _isShowRate = value;
                OnPropertyChanged("isShowRate");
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

        public bool ServiceLimitError
        {
            get { return _servicelimerror; }
            set
            {
                _servicelimerror = value;
                OnPropertyChanged("ServiceLimitError");
            }
        }

        private PropertyBase _PayFrom = new PropertyBase();

        private ObservableCollection<PopupDropDownModel> _transferFromItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();
        private string _Currency = string.Empty;
        private ObservableCollection<PopupDropDownModel> _PayItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _PayFromItemSelected = new PopupDropDownModel();
        private PropertyBase _AccntNumberFrom = new PropertyBase();
        private PropertyBase _TransferCurrency = new PropertyBase();
        public ICommand EntryTappedCommand { get; private set; }

        public PropertyBase PayFrom
        {
            get { return _PayFrom; }
            set
            {
                _PayFrom = value;
                OnPropertyChanged("PayFrom");
            }
        }

        public ObservableCollection<PopupDropDownModel> TransferFromItemsSource
        {
            get { return _transferFromItemsSource; }

            set
            {
                _transferFromItemsSource = value;
                // Each new list recomputes TransferFromPopupHeight, so replacing the collection,
                // as UpdateTransferFromList does, keeps the popup sized to it.
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged("TransferFromItemsSource");
            }
        }
        public string Currency
        {
            get { return _Currency; }
            set
            {
                _Currency = value;
                OnPropertyChanged("Currency");
            }
        }
        public PopupDropDownModel TransferFromItemSelected
        {
            get
            {
                return _TransferFromItemSelected;
            }
            set
            {
                // value must not be null, because its Currency and OptionValue are read directly.
                // Currency and the list marking happen before the check below, so they are set
                // even when the option carries no account.
                _TransferFromItemSelected = value;
                Currency = value.Currency;
                UpdateTransferFromList(value);
                // Account fields are filled only when OptionValue has a non-empty piece between
                // pipes; e.g. "||" splits into nothing and leaves TransferFrom, TransferCurrency
                // and AccntNumberFrom as they were.
                if (value.OptionValue.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).Length > 0)
                {
                    // The first three characters of OptionCurrency are taken as the currency code,
                    // so OptionCurrency needs at least three characters.
                    string curr = value.OptionCurrency.Substring(0, 3);
                    TransferFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                    TransferCurrency.Value = value.OptionCurrency;
                    // The account number is OptionValue with every pipe removed and then trimmed,
                    // e.g. "123|456|" gives "123456".
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    // An unknown code gives an empty symbol, and CurrencySymbolToShow then becomes
                    // false, so the symbol is shown only when the map has one.
                    SourceAccountCurrency = CurrencySymbolMap.ContainsKey(curr) ? CurrencySymbolMap[curr] : string.Empty;

                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0 ? true : false;
                    // Decimal places are stored on AppUtility rather than in this view model, so
                    // they follow the currency of the most recently selected account.
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(curr);
                }
                OnPropertyChanged("TransferFromItemSelected");
            }
        }

        public ObservableCollection<PopupDropDownModel> PayItemsSource
        {
            get { return _PayItemsSource; }
            set
            {
                _PayItemsSource = value;
                OnPropertyChanged("PayItemsSource");
            }
        }
        public PopupDropDownModel PayFromItemSelected
        {
            get
            {
                return _PayFromItemSelected;
            }
            set
            {
                _PayFromItemSelected = value;
                // The choice is marked in TransferFromItemsSource, and Currency is not set here.
                UpdateTransferFromList(value);
                string[] items = value.OptionValue.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (items.Length > 0)
                {
                    string curr = value.OptionCurrency.Substring(0, 3);
                    // The display uses the first pipe-separated piece, e.g. OptionValue "123|456"
                    // shows "Name(123) " while AccntNumberFrom becomes "123456".
                    PayFrom.Value = value.OptionText + "(" + items[0] + ") ";
                    TransferCurrency.Value = value.OptionCurrency;
                    AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                    SourceAccountCurrency = CurrencySymbolMap.ContainsKey(curr) ? CurrencySymbolMap[curr] : string.Empty;
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(curr);
                    // CurrencySymbolToShow is set true here even when no symbol was found for the
                    // code.
                    CurrencySymbolToShow = true;
                }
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
        /// Marks the chosen account in TransferFromItemsSource by OptionValue; a null ci or a value
        /// absent from the list changes nothing.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (this.TransferFromItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    // The copy holds the same item objects, so IsVisible is changed on them in
                    // place; assigning it back through the setter recomputes
                    // TransferFromPopupHeight and raises the change notice for the list.
                    ObservableCollection<PopupDropDownModel> TFList = new ObservableCollection<PopupDropDownModel>(this.TransferFromItemsSource);
                    foreach (var p in TFList)
                    {
                        // Every item with an equal OptionValue, duplicates included, gets
                        // IsVisible true; all others get false.
                        p.IsVisible = ci.OptionValue.Equals(p.OptionValue);
                    }
                    TransferFromItemsSource = TFList;
                }
            }
        }

        public ImageSource TopUpImage
        {
            get { return _TopupImage; }
            set
            {
                _TopupImage = value;
                OnPropertyChanged("TopUpImage");
            }
        }

        public string MaxBal
        {
            get { return _maxBal; }
            set
            {
                _maxBal = value;
                OnPropertyChanged("MaxBal");
            }
        }

        public string MinBal
        {
            get { return _minBal; }
            set
            {
                _minBal = value;
                OnPropertyChanged("MinBal");
            }
        }

    
        /// <summary>
        /// Fills the form from the positional list the page was opened with (Values): number,
        /// provider, category, predefined amounts (comma separated), provider id, minimum,
        /// maximum and, for a repeat, "true", the source account and the amount.
        /// </summary>
        public Task PageAppearingEvent()
        {
            // With fewer than seven values nothing is filled and the form keeps its defaults; an
            // eighth value is optional.
            if (Values.Count < 7)
            {
                return Task.CompletedTask;
            }
            // The TopupNumber setter also fills DisplayTopupNumber, so Values[0] needs at least
            // six characters.
            TopupNumber = Values[0];
            MerchantName.Value = Values[1];
            MerchantCategory.Value = Values[2];
            PredefinedAmount.Value = Values[3];
            MerchantID = Values[4];
            MinBal = Values[5];
            MaxBal = Values[6];
            // Only the exact, case-sensitive text "true" at index 7 marks a repeat; a missing
            // eighth value gives false.
            isRepeat = Values.Count > 7 && "true".Equals(Values[7]);
            // Each trimmed, non-empty piece becomes a tile whose FrameID and text are the amount,
            // e.g. "10, 20,,50" gives tiles 10, 20 and 50.
            ItemPayCollection = new ObservableCollection<BoxImageModel>(Values[3]
                .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(a => new BoxImageModel { FrameID = a, TextDescription = a, BoxColor = Color.FromArgb("#FFF5F1F1"), TextColor = Color.FromArgb("#FF000000") }));
            // An empty or comma-only amount list gives no tiles and sets HasPredefinedAmount to
            // false.
            HasPredefinedAmount = ItemPayCollection.Count > 0;
            return Task.CompletedTask;
        }

        /// <summary>A picked amount tile sets the amount; Continue is enabled once an account is chosen too.</summary>
        public void onPayCollectionSelect(object selectedItem)
        {
            // Anything other than a BoxImageModel is ignored. The tile's FrameID becomes the
            // amount, and with an empty FrameID or no account in TransferFrom.Value the button
            // stays disabled.
            if (selectedItem is BoxImageModel amount)
            {
                TopupAmount.Value = amount.FrameID;
                IsButtonEnable = !string.IsNullOrEmpty(TopupAmount.Value) && !string.IsNullOrEmpty(TransferFrom.Value);
            }
        }

        private bool _isDailyLimitApplicable;
        private string _serviceLimit = string.Empty;

        /// <summary>Whether the customer's daily service limit applies (shown under the amounts).</summary>
        public bool IsDailyLimitApplicable
        {
            get { return _isDailyLimitApplicable; }
            set { _isDailyLimitApplicable = value; OnPropertyChanged("IsDailyLimitApplicable"); }
        }

        /// <summary>The daily service limit as shown, amount and currency.</summary>
        public string ServiceLimit
        {
            get { return _serviceLimit; }
            set { _serviceLimit = value; OnPropertyChanged("ServiceLimit"); }
        }
}
