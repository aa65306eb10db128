/*
 * Holds the bindable state for a screen that creates a favourite for a transfer, bill payment or
 * top-up, and opens and closes the screen's dropdown popups. Each dropdown pairs an items
 * collection with a selected item: the collection's setter recomputes the popup height, and the
 * selection's setter copies the option's text or value into a PropertyBase field and rebuilds the
 * collection so that only the matching entry has IsVisible set. Taps arrive through
 * EntryTappedCommand as a control name. ProcessKeyTapped looks that control up on ContentPage,
 * reveals and focuses its inner entry, and for dropdowns captures the screen as the popup
 * background before showing the popup and raising IsPopUpDropDownOpen. ResetPopups hides the list
 * popups when a plain text field is tapped, and ContentPage has to point at the hosting page
 * before any tap is processed.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Corporate.CustomControl;
using CommunityToolkit.Maui.Core.Extensions;

namespace LorvaVel.Corporate.ViewModel.Favourite
{
    /// <summary>
    /// Every public setter below stores its value and then raises OnPropertyChanged with the
    /// property's own name, so a bound view refreshes after each assignment. A few setters also
    /// update other properties, and the ConsumerCurrency getter changes shared currency state each
    /// time it is read.
    /// </summary>
    public class NewFavouriteViewModel : ViewModelBase
    {
        #region private variables
        private string _constructorType = string.Empty;
        public string ConstructorType
        {
            get { return _constructorType; }
            set
            {
                _constructorType = value;
                OnPropertyChanged(nameof(ConstructorType));
            }
        }

        private string _typeLabelName = string.Empty;
        /// <summary>
        /// _TransferType receives the chosen transfer option's OptionText and _instrutionType its
        /// OptionValue. Both are set together by TransferTypeItemSelected, and the constructor
        /// gives them the same validation message.
        /// </summary>
        private PropertyBase _TransferType = new();
        private PropertyBase _instrutionType = new();
        /// <summary>
        /// UpdateTransferFromList replaces this collection through TransferItemsSource instead of
        /// editing it in place, so each replacement recomputes TransferTypeDropdownHeight and
        /// raises the collection change.
        /// </summary>
        private ObservableCollection<PopupDropDownModel> _transferItemsSource = [];
        private PopupDropDownModel _TransferTypeItemSelected = new();
        /// <summary>
        /// Mode starts as "TRANSFER" until a caller assigns another value.
        /// </summary>
        private string _mode = "TRANSFER";
        private PropertyBase _favouriteName = new PropertyBase();
        private PropertyBase _consumerNumber = new();
        private PropertyBase _amount = new();
        private PropertyBase _accountNumber = new();
        /// <summary>
        /// Public field backing MerchantImage; writing it directly skips the change notification
        /// that the property setter raises.
        /// </summary>
        public ImageSource _MerchantImage;
        private bool _IsFieldFavouriteNameLabelVisible;
        private bool _Iseditfavname;
        private string _FavType;
        private bool _FromPayment;
        private bool _FromTransfer;
        private bool _IsProvider;
        /// <summary>
        /// IsFavImage starts true while IsMercImage starts false; nothing in this class switches
        /// them, so a caller has to set both.
        /// </summary>
        private bool _IsFavImage = true;
        private bool _IsMercImage;
        private PropertyBase _ServiceType = new();
        private ObservableCollection<PopupDropDownModel> _ServiceItemsSource = [];
        private PopupDropDownModel _ServiceTypeItemSelected = new();
        private PropertyBase _ServiceProvider = new();
        private ObservableCollection<PopupDropDownModel> _ServiceProviderItemsSource = [];
        private PopupDropDownModel _ServiceProviderItemSelected = new();
        private string _prefilledData;
        private string _invoiceValidation;
        private bool _IsConsumerNameVisible;
        private bool _IsTopUp;
        private string _ConsumerName;
        /// <summary>
        /// Resolved once, when the view model is constructed, from the "black" entry of the
        /// "Colors" merged resource dictionary.
        /// </summary>
        private Color _ConsumerNameColor = (Color)AppUtility.MergedDictionaries["Colors"]["black"];
        private bool _IsConsumerVisible;
        private string _consumerLabelText;
        /// <summary>
        /// Starting heights for the three list popups. Each one is replaced as soon as the matching
        /// items collection is assigned, by the value GetDropDownHeight computes for the new items.
        /// </summary>
        private int _TransferTypeDropdownHeight = 223;
        private int _ServiceTypeDropdownHeight = 223;
        private int _ServiceProviderDropdownHeight = 223;
        private string _PhoneNumberPrefix = string.Empty;
        private PropertyBase _istopupNumber = new();
        private string _merchantcategory;
        private string _prefix;
        private string _predefinedAmount;
        private string _merchantname;
        private string _type;
        private string _merchantID = string.Empty;
        private string _minnimumAmount;
        private string _maximumAmount;
        /// <summary>
        /// Exposed through the getter-only PhoneProviders. Callers cannot swap the list, but they
        /// receive this same instance and can change its contents.
        /// </summary>
        private IList<List<string>> _phoneProviders = [];
        private PropertyBase _PayFrom = new();
        private PropertyBase _AccntNumberFrom = new();
        private ObservableCollection<PopupDropDownModel> _payFromItemsSource = [];
        private PopupDropDownModel _PayFromItemSelected = new();
        private PropertyBase _TransferCurrency = new();
        private PropertyBase _debitAmount = new();
        private PropertyBase _Notes = new();
        private bool _IsAmountField;
        private string _displayrateconversion = string.Empty;
        private string _exchangeRate = string.Empty;
        private string _exchangecurrency = string.Empty;
        private bool _IsAmountEnable;
        private string _hashData;
        private string _TransferAmount;
        private bool _isShowSummary;
        private string _BuyRate = string.Empty;
        private string _BuyRateCurrency = string.Empty;
        private string _SellRate = string.Empty;
        private string _SellRateCurrency = string.Empty;
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        private bool _hasdata;
        private bool _isShowRate;
        private string _equiamount = string.Empty;
        private string _equivalentAmountForReceiver = string.Empty;
        private string _TotalDebitAmount;
        private bool _IsCrossCurrency;
        private bool _isCrossCurr;
        private bool _transferFeeVisible;
        private bool _IsAmountFieldVisible;
        private bool _isPredefinedAmount;
        /// <summary>
        /// Starts at 10. IsAmountFieldVisible writes 0 here directly when the amount field is
        /// hidden.
        /// </summary>
        private double _boxViewHeight = 10;
        private string _equivalentamount = string.Empty;
        private string destinationbranchcode = string.Empty;
        private string _transferfeeamount = string.Empty;
        private bool _servicelimerror;
        private PropertyBase _ConsumerCurrency = new();
        private ObservableCollection<PopupDropDownModel> _CurrencyItemsSource = [];
        private PopupDropDownModel _CurrencyItemSelected = new();
        private ObservableCollection<PopupDropDownModel> _PredefinedAmountItemsSource = [];
        private PopupDropDownModel _PredefinedAmountItemSelected = new();
        private double _PredefinedAmountListPopupHeight;
        private bool _isInvoiceValidWithPrefix;
        /// <summary>
        /// Defaults for the input rules: a "Numeric" keyboard and at most 20 characters, until a
        /// caller assigns KeyBoardType or InputMaxCharacter.
        /// </summary>
        private string _keyBoardType = "Numeric";
        private int _inputMaxCharacter = 20;
        private string _inputMaxChar;
        private int _inputMinCharacter;
        private IList<BillPaymentMerchantFieldInputPrefixListModel> _inputPrefixList;
        /// <summary>
        /// Predefined amounts are labelled with "$" unless PredefinedAmountCurrency is assigned.
        /// </summary>
        private string _PredefinedAmountCurrency = "$";
        private bool _OverpaidAmountVisible;
        private string _OverpaidAmount;
        private bool _IsInvoiceValidationVisibile;
        private string _InvoiceValidationText = string.Empty;
        #endregion

        /// <summary>
        /// Created once in the constructor as a Command&lt;string&gt;. The command parameter is the
        /// tapped control's name, and the command routes it to ProcessKeyTapped.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        #region constructor
        /// <summary>
        /// Sets the validation text that each required field shows. InstructionType reuses the
        /// transfer-type message because both fields are filled from the same transfer-type
        /// selection.
        /// </summary>
        public NewFavouriteViewModel()
        {
            FavouriteName.ValidationMessage = DraraRiaResx.validation_favorite_name;
            AccountNumber.ValidationMessage = DraraRiaResx.validation_account_number;
            TransferType.ValidationMessage = DraraRiaResx.validation_transfer_type;
            InstructionType.ValidationMessage = DraraRiaResx.validation_transfer_type;
           
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
        #endregion
        /// <summary>
        /// Dispatches a tap by the control name k. A null or empty k is ignored, and any name not
        /// matched below only hides the list popups. All six popups are looked up at the start
        /// whether or not the chosen branch uses them. Each named branch expects the page to
        /// contain a control of the matching type under that name, because it uses the lookup
        /// result directly. The method is async void, so the command returns to its caller at the
        /// first await and nothing observes its completion.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                var pFrom = ContentPage.FindByName<PopUpAccountDropDown>("PayFromPopup");
                var lp = ContentPage.FindByName<PopupDropDown>("TransferTypePopup");
                var st = ContentPage.FindByName<PopupDropDown>("ServiceTypePopup");
                var sp = ContentPage.FindByName<PopupDropDown>("ServiceProviderPopup");
                var pap = ContentPage.FindByName<PopupDropDown>("PredefinedAmountPopup");
                var curr = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");

                if (k == "ddlTransferType")
                {
                    // Dropdown pattern, repeated for service type, service provider and predefined
                    // amount. The hidden inner entry is revealed and its focus is posted to the
                    // main thread. Then, on the main thread, a screen capture is awaited, handed
                    // to the popup as its background image, and the popup is shown with blur.
                    // IsPopUpDropDownOpen is marked only after those steps.
                    EntryItemDropdown? d = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (lp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            // The capture is awaited before the popup is made visible, so the
                            // image shows the page as it was before the popup appeared.
                            var b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            lp.ImgBAr = b;
                            lp.IsVisible = true;
                            lp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtDebitAmount")
                {
                    // The inner FormattedAmountEntry is focused only when it sits four parents
                    // below a Border, and that Border's stroke is then cleared to transparent.
                    // Popups are marked closed here, but none of them is hidden.
                    EntryItemAmount? e = ContentPage.FindByName<EntryItemAmount>(k);
                    var ce = e.FindByName<FormattedAmountEntry>("customAmount");
                    var lb = e.FindByName<Label>("lblCurrencySymbol");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        if ((ce.Parent.Parent.Parent.Parent as Border) is Border border)
                        {
                            var sl = ce.Parent.Parent as StackLayout;
                            var lblc = sl.Children[0] as Label;
                            border.Stroke = Colors.Transparent;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                ce.Focus();
                            });
                        }
                    }
                    IsPopUpDropDownOpen = false;
                }
                else if (k == "ddlServiceType")
                {
                    // Same steps as the transfer-type branch, showing ServiceTypePopup instead.
                    EntryItemDropdown? d = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (st != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            st.ImgBAr = b;
                            st.IsVisible = true;
                            st.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlServiceProvider")
                {
                    // Same steps again, showing ServiceProviderPopup.
                    EntryItemDropdown? s = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = s.FindByName<CustomEntry>("customDropdown");
                    var sl = s.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (sp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            sp.ImgBAr = b;
                            sp.IsVisible = true;
                            sp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "txtFavouriteName")
                {
                    // Plain text fields reveal and focus their inner CustomEntry, then call
                    // ResetPopups so that an open list popup does not stay over the field being
                    // edited.
                    EntryItemText? d = ContentPage.FindByName<EntryItemText>(k);
                    var ce = d.FindByName<CustomEntry>("customText");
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
                else if (k == "txtRecieverAccountNumber")
                {
                    // The receiver account number follows the favourite-name steps: focus the
                    // entry, then hide the list popups.
                    EntryItemText? d = ContentPage.FindByName<EntryItemText>(k);
                    var ce = d.FindByName<CustomEntry>("customText");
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
                else if (k == "txtConsumerNumberCard")
                {
                    // Focuses the entry as the other text fields do. When the SLCustomEntry layout
                    // is also found, focus is posted a second time, and the prefilled label is
                    // shown only if ConsumerLabelText holds text.
                    EntryItemText? d = ContentPage.FindByName<EntryItemText>(k);
                    var ce = d.FindByName<CustomEntry>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    var pl = d.FindByName<StackLayout>("SLPrefix");

                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (sl != null && ce != null)
                    {
                        ce.IsVisible = true;
                        if (!string.IsNullOrEmpty(ConsumerLabelText))
                            d.PrefilledLabelTextVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    ResetPopups();
                }
                else if (k == "txtPhoneNumber")
                {
                    // The phone number shows the prefilled label unconditionally and focuses only
                    // when both the entry and its SLCustomEntry layout are found. Unlike the other
                    // text fields, this branch leaves the popups as they are.
                    EntryItemText? d = ContentPage.FindByName<EntryItemText>(k);
                    var ce = d.FindByName<CustomEntry>("customText");
                    var pl = d.FindByName<StackLayout>("SLPrefix");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");

                    if (sl != null && ce != null)
                    {
                        ce.IsVisible = true;
                        d.PrefilledLabelTextVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                }
                else if (k == "txtNote")
                {
                    // The note editor highlights the surrounding Border with the "softBlue" colour
                    // before focusing. It then marks popups closed and hides the PayFrom account
                    // popup, which is the only popup this branch hides.
                    EntryItemEditor? d = ContentPage.FindByName<EntryItemEditor>(k);
                    var ce = d.FindByName<CustomEditor>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        if ((ce.Parent.Parent.Parent.Parent as Border) is Border border)
                        {
                            var sl = ce.Parent.Parent as StackLayout;
                            var lblc = sl.Children[0] as Label;
                            border.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                ce.Focus();
                            });
                        }
                    }
                    IsPopUpDropDownOpen = false;
                    if (pFrom != null)
                    {
                        pFrom.IsVisible = false;
                    }
                }
                else if (k == "PayFrom")
                {
                    // The account popup's capture is awaited directly in the handler instead of
                    // being posted, and no blur is requested. IsPopUpDropDownOpen becomes true
                    // even when the popup itself is not found.
                    if (pFrom != null)
                    {
                        var b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        pFrom.ImgBAr = b;
                        pFrom.IsVisible = true;
                    }
                    IsPopUpDropDownOpen = true;
                }
                else if (k == "ddlPredefinedAmount")
                {
                    // The predefined amount list follows the dropdown pattern with
                    // PredefinedAmountPopup.
                    EntryItemDropdown? d = ContentPage.FindByName<EntryItemDropdown>(k);
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    var sl = d.FindByName<StackLayout>("SLCustomEntry");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    if (pap != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            pap.ImgBAr = b;
                            pap.IsVisible = true;
                            pap.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                        });
                    }
                }
                else if (k == "ddlCurrency")
                {
                    // Unlike the other dropdowns, the currency popup is captured and shown with
                    // blur before the entry is looked up. The prefilled label is then hidden, and
                    // the entry is moved by a margin of -10 left and -7 top before it is focused.
                    if (curr != null)
                    {
                        var b = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        curr.ImgBAr = b;
                        curr.IsVisible = true;
                        curr.BlurImage = true;
                    }
                    EntryItemDropdown? d = ContentPage.FindByName<EntryItemDropdown>(k);
                    d.PrefilledLabelTextVisible = false;
                    var ce = d.FindByName<CustomEntry>("customDropdown");
                    if (ce != null)
                    {

                        ce.Margin = new Thickness(-10, -7, 0, 0);
                        ce.IsVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                    IsPopUpDropDownOpen = true;
                }
                else
                {
                    // Any other non-empty name hides the three list popups.
                    ResetPopups();
                }
            }
        }

        /// <summary>
        /// Hides TransferTypePopup, ServiceTypePopup and ServiceProviderPopup when they are found
        /// and clears IsPopUpDropDownOpen. The PayFrom, PredefinedAmount and Currency popups are
        /// not touched, so callers that need those closed must hide them separately.
        /// </summary>
        public void ResetPopups()
        {
            var lp = ContentPage.FindByName<PopupDropDown>("TransferTypePopup");
            IsPopUpDropDownOpen = false;
            if (lp != null)
            {
                lp.IsVisible = false;
            }
            var st = ContentPage.FindByName<PopupDropDown>("ServiceTypePopup");
            IsPopUpDropDownOpen = false;
            if (st != null)
            {
                st.IsVisible = false;
            }
            var sp = ContentPage.FindByName<PopupDropDown>("ServiceProviderPopup");
            IsPopUpDropDownOpen = false;
            if (sp != null)
            {
                sp.IsVisible = false;
            }
        }
        #region Properties
        public ImageSource MerchantImage
        {
            get
            {
                return _MerchantImage;
            }
            set
            {
                _MerchantImage = value;
                OnPropertyChanged(nameof(MerchantImage));

            }
        }
        public string typeLabelName
        {
            get
            {
                return _typeLabelName;
            }
            set
            {
                _typeLabelName = value;
                OnPropertyChanged(nameof(typeLabelName));

            }
        }
        /// <summary>
        /// Receives the chosen option's OptionText whenever TransferTypeItemSelected is set.
        /// </summary>
        public PropertyBase TransferType
        {
            get { return _TransferType; }
            set
            {
                _TransferType = value;
                OnPropertyChanged(nameof(TransferType));
            }
        }
        /// <summary>
        /// Receives the chosen option's OptionValue whenever TransferTypeItemSelected is set, so
        /// this field and TransferType hold the value and the text of one selection.
        /// </summary>
        public PropertyBase InstructionType
        {
            get { return _instrutionType; }
            set
            {
                _instrutionType = value;
                OnPropertyChanged(nameof(InstructionType));
            }
        }
        /// <summary>
        /// Every assignment, including the rebuilt list from UpdateTransferFromList, recomputes
        /// TransferTypeDropdownHeight from the new items. The int cast drops any fractional part of
        /// the computed height, so 180.7 becomes 180.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> TransferItemsSource
        {
            get
            {
                return _transferItemsSource;
            }
            set
            {
                _transferItemsSource = value;
                TransferTypeDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(TransferItemsSource));
            }
        }

        /// <summary>
        /// InstructionType takes OptionValue and TransferType takes OptionText before the list is
        /// rebuilt. IsFieldLabelVisible is then derived from the new text and becomes false when
        /// the option's text is blank or whitespace. Unlike the service-type setter, this setter
        /// has no null branch, so a selection object must be supplied.
        /// </summary>
        public PopupDropDownModel TransferTypeItemSelected
        {
            get { return _TransferTypeItemSelected; }
            set
            {
                InstructionType.Value = value.OptionValue;
                _TransferTypeItemSelected = value;
                TransferType.Value = value.OptionText;
                UpdateTransferFromList(value);
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_TransferType.Value);
                OnPropertyChanged(nameof(TransferTypeItemSelected));
            }
        }

        /// <summary>
        /// Rebuilds the list only when some item has the same OptionValue as ci; otherwise the list
        /// is left as it is. The new ObservableCollection holds the same item objects, so IsVisible
        /// is changed on the shared items and is true only for the match: selecting B from A, B, C
        /// gives false, true, false. Assigning the copy through TransferItemsSource raises the
        /// change and recomputes the height.
        /// </summary>
        void UpdateTransferFromList(PopupDropDownModel? ci)
        {
            if (ci is not null)
            {
                if (TransferItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var newLst = new ObservableCollection<PopupDropDownModel>(TransferItemsSource);
                    foreach (var item in newLst)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }

                    TransferItemsSource = newLst;
                }

            }
        }

        public string Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }
        /// <summary>
        /// Plain auto-property: assigning it raises no change notification, so a bound view does
        /// not see a replaced list.
        /// </summary>
        public IList<FavoriteListModel>? FavList { get; set; }
        public PropertyBase FavouriteName
        {
            get { return _favouriteName; }
            set
            {
                _favouriteName = value;
                OnPropertyChanged(nameof(FavouriteName));
            }
        }
        public bool IsFieldFavouriteNameLabelVisible
        {
            get { return _IsFieldFavouriteNameLabelVisible; }
            set { _IsFieldFavouriteNameLabelVisible = value; OnPropertyChanged(nameof(IsFieldFavouriteNameLabelVisible)); }
        }
        public bool Iseditfavname
        {
            get { return _Iseditfavname; }
            set { _Iseditfavname = value; OnPropertyChanged(nameof(Iseditfavname)); }
        }
        public string FavType
        {
            get { return _FavType; }
            set { _FavType = value; OnPropertyChanged(nameof(FavType)); }
        }
        public PropertyBase ConsumerNumber
        {
            get { return _consumerNumber; }
            set
            {
                _consumerNumber = value;
                OnPropertyChanged(nameof(ConsumerNumber));
            }
        }
        public PropertyBase Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }
        public PropertyBase AccountNumber
        {
            get { return _accountNumber; }
            set
            {
                _accountNumber = value;
                OnPropertyChanged(nameof(AccountNumber));
            }
        }
        public bool FromPayment
        {
            get { return _FromPayment; }
            set
            {
                _FromPayment = value;
                OnPropertyChanged(nameof(FromPayment));
            }
        }
        public bool FromTransfer
        {
            get { return _FromTransfer; }
            set
            {
                _FromTransfer = value;
                OnPropertyChanged(nameof(FromTransfer));
            }
        }
        public bool IsProvider
        {
            get { return _IsProvider; }
            set
            {
                _IsProvider = value;
                OnPropertyChanged(nameof(IsProvider));
            }
        }
        public bool IsFavImage
        {
            get { return _IsFavImage; }
            set
            {
                _IsFavImage = value;
                OnPropertyChanged(nameof(IsFavImage));
            }
        }
        public bool IsMercImage
        {
            get { return _IsMercImage; }
            set
            {
                _IsMercImage = value;
                OnPropertyChanged(nameof(IsMercImage));
            }
        }
        public PropertyBase ServiceType
        {
            get { return _ServiceType; }
            set
            {
                _ServiceType = value;
                OnPropertyChanged(nameof(ServiceType));
            }
        }
        /// <summary>
        /// Behaves like TransferItemsSource, but updates ServiceTypeDropdownHeight.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> ServiceItemsSource
        {
            get
            {
                return _ServiceItemsSource;
            }
            set
            {
                _ServiceItemsSource = value;
                ServiceTypeDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(ServiceItemsSource));
            }
        }

        /// <summary>
        /// A null selection is stored and raised but leaves the list, the ServiceType text and the
        /// label flag unchanged. A non-null selection rebuilds the list first, then copies its
        /// OptionText into ServiceType and derives IsFieldLabelVisible from that text.
        /// </summary>
        public PopupDropDownModel ServiceTypeItemSelected
        {
            get { return _ServiceTypeItemSelected; }
            set
            {
                _ServiceTypeItemSelected = value;
                if (value is not null)
                {
                    UpdateServiceFromList(value);
                    ServiceType.Value = value.OptionText;
                    IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ServiceType.Value);
                }
                OnPropertyChanged(nameof(ServiceTypeItemSelected));
            }
        }
        /// <summary>
        /// Same rebuild as UpdateTransferFromList, applied to ServiceItemsSource, which recomputes
        /// ServiceTypeDropdownHeight.
        /// </summary>
        void UpdateServiceFromList(PopupDropDownModel? sp)
        {
            if (sp is not null)
            {
                if (ServiceItemsSource.Any(x => x.OptionValue == sp.OptionValue))
                {
                    var newLst = new ObservableCollection<PopupDropDownModel>(ServiceItemsSource);
                    foreach (var item in newLst)
                    {
                        item.IsVisible = sp.OptionValue.Equals(item.OptionValue);
                    }

                    ServiceItemsSource = newLst;
                }

            }
        }
        public PropertyBase ServiceProvider
        {
            get { return _ServiceProvider; }
            set
            {
                _ServiceProvider = value;
                OnPropertyChanged(nameof(ServiceProvider));
            }
        }
        /// <summary>
        /// Behaves like TransferItemsSource, but updates ServiceProviderDropdownHeight.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> ServiceProviderItemsSource
        {
            get
            {
                return _ServiceProviderItemsSource;
            }
            set
            {
                _ServiceProviderItemsSource = value;
                ServiceProviderDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(ServiceProviderItemsSource));
            }
        }

        /// <summary>
        /// Stores the selection, rebuilds the provider list, then copies OptionText into
        /// ServiceProvider and derives IsFieldLabelVisible from it. There is no null branch here,
        /// so a selection object must be supplied.
        /// </summary>
        public PopupDropDownModel ServiceProviderItemSelected
        {
            get { return _ServiceProviderItemSelected; }
            set
            {
                _ServiceProviderItemSelected = value;
                UpdateServiceProviderFromList(value);
                ServiceProvider.Value = value.OptionText;
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ServiceProvider.Value);
                OnPropertyChanged(nameof(ServiceProviderItemSelected));
            }
        }
        /// <summary>
        /// Same rebuild as UpdateTransferFromList, applied to ServiceProviderItemsSource.
        /// </summary>
        void UpdateServiceProviderFromList(PopupDropDownModel? sp)
        {
            if (sp is not null)
            {
                if (ServiceProviderItemsSource.Any(x => x.OptionValue == sp.OptionValue))
                {
                    var newLst = new ObservableCollection<PopupDropDownModel>(ServiceProviderItemsSource);
                    foreach (var item in newLst)
                    {
                        item.IsVisible = sp.OptionValue.Equals(item.OptionValue);
                    }

                    ServiceProviderItemsSource = newLst;
                }

            }
        }
        public string PrefilledData
        {
            get
            {
                return _prefilledData;
            }
            set
            {
                _prefilledData = value;
                OnPropertyChanged(nameof(PrefilledData));
            }
        }
        public string InvoiceValidation
        {
            get
            {
                return _invoiceValidation;
            }
            set
            {
                _invoiceValidation = value;
                OnPropertyChanged(nameof(InvoiceValidation));
            }
        }
        public bool IsConsumerNameVisible
        {
            get
            {
                return _IsConsumerNameVisible;
            }
            set
            {
                _IsConsumerNameVisible = value;
                OnPropertyChanged(nameof(IsConsumerNameVisible));
            }
        }
        public bool IsTopUp
        {
            get
            {
                return _IsTopUp;
            }
            set
            {
                _IsTopUp = value;
                OnPropertyChanged(nameof(IsTopUp));
            }
        }
        public string ConsumerName
        {
            get
            {
                return _ConsumerName;
            }
            set
            {
                _ConsumerName = value;
                OnPropertyChanged(nameof(ConsumerName));
            }
        }
        public Color ConsumerNameColor
        {
            get
            {
                return _ConsumerNameColor;
            }
            set
            {
                _ConsumerNameColor = value;
                OnPropertyChanged(nameof(ConsumerNameColor));
            }
        }
        public bool IsConsumerVisible
        {
            get
            {
                return _IsConsumerVisible;
            }
            set
            {
                _IsConsumerVisible = value;
                OnPropertyChanged(nameof(IsConsumerVisible));
            }
        }
        public string ConsumerLabelText
        {
            get
            {
                return _consumerLabelText;
            }
            set
            {
                _consumerLabelText = value;
                OnPropertyChanged(nameof(ConsumerLabelText));
            }
        }
        public int TransferTypeDropdownHeight
        {
            get
            {
                return _TransferTypeDropdownHeight;
            }
            set
            {
                _TransferTypeDropdownHeight = value;
                OnPropertyChanged(nameof(TransferTypeDropdownHeight));
            }
        }
        public int ServiceTypeDropdownHeight
        {
            get
            {
                return _ServiceTypeDropdownHeight;
            }
            set
            {
                _ServiceTypeDropdownHeight = value;
                OnPropertyChanged(nameof(ServiceTypeDropdownHeight));
            }
        }
        public int ServiceProviderDropdownHeight
        {
            get
            {
                return _ServiceProviderDropdownHeight;
            }
            set
            {
                _ServiceProviderDropdownHeight = value;
                OnPropertyChanged(nameof(ServiceProviderDropdownHeight));
            }
        }
        public string PhoneNumberPrefix
        {
            get
            {
                return _PhoneNumberPrefix;
            }
            set
            {
                _PhoneNumberPrefix = value;
                OnPropertyChanged(nameof(PhoneNumberPrefix));
            }
        }
        public PropertyBase TopupNumber
        {
            get { return _istopupNumber; }
            set
            {
                _istopupNumber = value;
                OnPropertyChanged(nameof(TopupNumber));
            }
        }
        public string MerchantCategory
        {
            get
            {
                return _merchantcategory;
            }
            set
            {
                _merchantcategory = value;
                OnPropertyChanged(nameof(MerchantCategory));
            }
        }
        /// <summary>
        /// Backed by _prefix; the string is stored and raised as given, with no parsing.
        /// </summary>
        public string NumberPrefixLength
        {
            get
            {
                return _prefix;
            }
            set
            {
                _prefix = value;
                OnPropertyChanged(nameof(NumberPrefixLength));
            }
        }
        public string PredefinedAmount
        {
            get
            {
                return _predefinedAmount;
            }
            set
            {
                _predefinedAmount = value;
                OnPropertyChanged(nameof(PredefinedAmount));
            }
        }
        public string MerchantName
        {
            get
            {
                return _merchantname;
            }
            set
            {
                _merchantname = value;
                OnPropertyChanged(nameof(MerchantName));
            }
        }
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }
        public string MerchantID
        {
            get { return _merchantID; }
            set
            {
                _merchantID = value;
                OnPropertyChanged(nameof(MerchantID));
            }
        }
        /// <summary>
        /// Getter only: the list is created empty with the view model and can be filled only
        /// through the returned reference.
        /// </summary>
        public IList<List<string>> PhoneProviders
        {
            get { return this._phoneProviders; }
        }
        /// <summary>
        /// The minimum and maximum amounts are kept as the strings received, and these setters
        /// neither parse nor compare them.
        /// </summary>
        public string MinnimumAmount
        {
            get
            {
                return _minnimumAmount;
            }
            set
            {
                _minnimumAmount = value;
                OnPropertyChanged(nameof(MinnimumAmount));
            }
        }
        public string MaximumAmount
        {
            get
            {
                return _maximumAmount;
            }
            set
            {
                _maximumAmount = value;
                OnPropertyChanged(nameof(MaximumAmount));
            }
        }
        public PropertyBase PayFrom
        {
            get { return _PayFrom; }
            set
            {
                _PayFrom = value;
                OnPropertyChanged(nameof(PayFrom));
            }
        }
        /// <summary>
        /// The height is computed with the "POPUP_ACCOUNT_DROPDOWN" layout and assigned without the
        /// int cast that the other lists use.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> PayFromItemsSource
        {
            get
            {
                return _payFromItemsSource;
            }
            set
            {
                _payFromItemsSource = value;
                PayFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                OnPropertyChanged(nameof(PayFromItemsSource));
            }
        }

        /// <summary>
        /// Take OptionText "Current", OptionValue "1234|56" and OptionCurrency "USD". PayFrom.Value
        /// becomes "Current(1234) ", including the trailing space. TransferCurrency.Value becomes
        /// "USD" and AccntNumberFrom.Value becomes "123456". SourceAccountCurrency becomes
        /// CurrencySymbolMap's entry for "USD" if there is one, and empty otherwise. A null
        /// selection or a blank OptionValue only stores and raises the selection.
        /// </summary>
        public PopupDropDownModel PayFromItemSelected
        {
            get { return _PayFromItemSelected; }
            set
            {
                _PayFromItemSelected = value;
                UpdatePayFromList(value);
                if (value is not null && !string.IsNullOrWhiteSpace(value.OptionValue))
                {
                    // RemoveEmptyEntries drops empty pieces, so "1234|" and "|1234" both give the
                    // single segment "1234".
                    var arr = value.OptionValue.Split('|', StringSplitOptions.RemoveEmptyEntries);
                    if (arr.Length != 0)
                    {
                        // The first three characters are taken before the segment count is
                        // checked, so OptionCurrency is expected to be null or at least three
                        // characters long.
                        var forDicttrim = value.OptionCurrency?.Substring(0, 3);
                        PayFrom.Value = value.OptionText + "(" + arr[0] + ") ";
                        TransferCurrency.Value = value.OptionCurrency;
                        AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                        // A symbol is used only when OptionValue has at least two segments and the
                        // three-letter key is in CurrencySymbolMap. Otherwise
                        // SourceAccountCurrency is empty, which makes CurrencySymbolToShow false
                        // on the next line.
                        SourceAccountCurrency = arr.Length > 1 ? (CurrencySymbolMap.ContainsKey(forDicttrim) ? CurrencySymbolMap[forDicttrim] : string.Empty) : string.Empty;
                        CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                    }

                }
                OnPropertyChanged(nameof(PayFromItemSelected));

            }
        }

        /// <summary>
        /// Holds the selected account's OptionValue with every "|" removed and the result trimmed,
        /// as set by PayFromItemSelected.
        /// </summary>
        public PropertyBase AccntNumberFrom
        {
            get { return _AccntNumberFrom; }
            set
            {
                _AccntNumberFrom = value;
                OnPropertyChanged(nameof(AccntNumberFrom));
            }
        }
        /// <summary>
        /// Receives the selected account's full OptionCurrency, although only its first three
        /// characters are used for the symbol lookup.
        /// </summary>
        public PropertyBase TransferCurrency
        {
            get { return _TransferCurrency; }
            set
            {
                _TransferCurrency = value;
                OnPropertyChanged(nameof(TransferCurrency));
            }
        }
        /// <summary>
        /// Same rebuild as UpdateTransferFromList, applied to PayFromItemsSource, which also
        /// recomputes PayFromPopupHeight.
        /// </summary>
        void UpdatePayFromList(PopupDropDownModel? ci)
        {
            if (ci is not null)
            {
                if (PayFromItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var newLst = new ObservableCollection<PopupDropDownModel>(PayFromItemsSource);
                    foreach (var item in newLst)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }

                    PayFromItemsSource = newLst;
                }

            }
        }
        public PropertyBase DebitAmount
        {
            get { return _debitAmount; }
            set
            {
                _debitAmount = value;
                OnPropertyChanged(nameof(DebitAmount));
            }
        }
        public PropertyBase Notes
        {
            get { return _Notes; }
            set
            {
                _Notes = value;
                OnPropertyChanged(nameof(Notes));
            }
        }
        public bool IsAmountField
        {
            get
            {
                return _IsAmountField;
            }
            set
            {
                _IsAmountField = value;
                OnPropertyChanged(nameof(IsAmountField));
            }
        }
        public string DisplayRateConversion
        {
            get
            {
                return _displayrateconversion;
            }
            set
            {
                _displayrateconversion = value;
                OnPropertyChanged(nameof(DisplayRateConversion));
            }
        }
        public string ExchangeRate
        {
            get
            {
                return _exchangeRate;
            }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }
        public string ExchangeCurrency
        {
            get
            {
                return _exchangecurrency;
            }
            set
            {
                _exchangecurrency = value;
                OnPropertyChanged(nameof(ExchangeCurrency));
            }
        }
        public bool IsAmountEnable
        {
            get
            {
                return _IsAmountEnable;
            }
            set
            {
                _IsAmountEnable = value;
                OnPropertyChanged(nameof(IsAmountEnable));
            }
        }
        public string HashData
        {
            get
            {
                return _hashData;
            }
            set
            {
                _hashData = value;
                OnPropertyChanged(nameof(HashData));
            }
        }
        public string TransferAmount
        {
            get
            {
                return _TransferAmount;
            }
            set
            {
                _TransferAmount = value;
                OnPropertyChanged(nameof(TransferAmount));
            }
        }
        public bool IsShowSummary
        {
            get
            {
                return _isShowSummary;
            }
            set
            {
                _isShowSummary = value;
                OnPropertyChanged(nameof(IsShowSummary));
            }
        }
        public string BuyRate
        {
            get
            {
                return _BuyRate;
            }
            set
            {
                _BuyRate = value;
                OnPropertyChanged(nameof(BuyRate));
            }
        }
        public string BuyRateCurrency
        {
            get
            {
                return _BuyRateCurrency;
            }
            set
            {
                _BuyRateCurrency = value;
                OnPropertyChanged(nameof(BuyRateCurrency));
            }
        }
        public string SellRate
        {
            get
            {
                return _SellRate;
            }
            set
            {
                _SellRate = value;
                OnPropertyChanged(nameof(SellRate));
            }
        }
        public string SellRateCurrency
        {
            get
            {
                return _SellRateCurrency;
            }
            set
            {
                _SellRateCurrency = value;
                OnPropertyChanged(nameof(SellRateCurrency));
            }
        }
        public string LowPriorityCurr
        {
            get
            {
                return _lowprioritycurr;
            }
            set
            {
                _lowprioritycurr = value;
                OnPropertyChanged(nameof(LowPriorityCurr));
            }
        }
        public string HighPriorityCurr
        {
            get
            {
                return _highprioritycurr;
            }
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged(nameof(HighPriorityCurr));
            }
        }
        public bool isShowRate
        {
            get
            {
                return _isShowRate;
            }
            set
            {
                _isShowRate = value;
                OnPropertyChanged(nameof(isShowRate));
            }
        }
        public string EquiAmount
        {
            get
            {
                return _equiamount;
            }
            set
            {
                _equiamount = value;
                OnPropertyChanged(nameof(EquiAmount));
            }
        }

        public string EquivalentAmountForReceiver
        {
            get
            {
                return _equivalentAmountForReceiver;
            }
            set
            {
                _equivalentAmountForReceiver = value;
                OnPropertyChanged(nameof(EquivalentAmountForReceiver));
            }
        }
        public string TotalDebitAmount
        {
            get
            {
                return _TotalDebitAmount;
            }
            set
            {
                _TotalDebitAmount = value;
                OnPropertyChanged(nameof(TotalDebitAmount));
            }
        }
        public bool IsCrossCurrency
        {
            get
            {
                return _IsCrossCurrency;
            }
            set
            {
                _IsCrossCurrency = value;
                OnPropertyChanged(nameof(IsCrossCurrency));
            }
        }
        public bool isCrossCurr
        {
            get
            {
                return _isCrossCurr;
            }
            set
            {
                _isCrossCurr = value;
                OnPropertyChanged(nameof(isCrossCurr));
            }
        }
        public bool TransferFeeVisible
        {
            get
            {
                return _transferFeeVisible;
            }
            set
            {
                _transferFeeVisible = value;
                OnPropertyChanged(nameof(TransferFeeVisible));
            }
        }
        public double BoxViewHeight
        {
            get
            {
                return _boxViewHeight;
            }
            set
            {
                _boxViewHeight = value;
                OnPropertyChanged(nameof(BoxViewHeight));
            }
        }
        /// <summary>
        /// Setting false writes 0 to the BoxViewHeight backing field instead of going through the
        /// property, so no BoxViewHeight change is raised here. Setting true leaves the height at
        /// whatever it was.
        /// </summary>
        public bool IsAmountFieldVisible
        {
            get
            {
                return _IsAmountFieldVisible;
            }
            set
            {
                if (!value)
                {
                    _boxViewHeight = 0;
                }
                _IsAmountFieldVisible = value;

                OnPropertyChanged(nameof(IsAmountFieldVisible));
            }
        }

        public bool IsPredefinedAmount
        {
            get
            {
                return _isPredefinedAmount;
            }
            set
            {
                _isPredefinedAmount = value;
                OnPropertyChanged(nameof(IsPredefinedAmount));
            }
        }
        public string EquivalentAmount
        {
            get
            {
                return _equivalentamount;
            }
            set
            {
                _equivalentamount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }
        public string DestinationBranchCode
        {
            get
            {
                return destinationbranchcode;
            }
            set
            {
                destinationbranchcode = value;
                OnPropertyChanged(nameof(DestinationBranchCode));
            }
        }
        public string TransferFeeAmount
        {
            get
            {
                return _transferfeeamount;
            }
            set
            {
                _transferfeeamount = value;
                OnPropertyChanged(nameof(TransferFeeAmount));
            }
        }
        public bool ServiceLimitError
        {
            get
            {
                return _servicelimerror;
            }
            set
            {
                _servicelimerror = value;
                OnPropertyChanged(nameof(ServiceLimitError));
            }
        }
        /// <summary>
        /// Reading this property has side effects when Value is non-empty: it recomputes
        /// CurrencySymbol, sets the static AppUtility.DecimalPlacesRequired, copies the symbol into
        /// SourceAccountCurrency and sets CurrencySymbolToShow. Every read, including a binding
        /// read, repeats these steps.
        /// </summary>
        public PropertyBase ConsumerCurrency
        {
            get
            {
                if (!string.IsNullOrEmpty(_ConsumerCurrency.Value))
                {
                    // With Value "EUR", CurrencySymbol becomes CurrencySymbolMap["EUR"] if that
                    // key exists and is empty otherwise. A one-character Value skips the lookup
                    // and yields empty, which sets CurrencySymbolToShow to false.
                    CurrencySymbol = _ConsumerCurrency.Value.Length > 1 ? (CurrencySymbolMap.ContainsKey(_ConsumerCurrency.Value) ? CurrencySymbolMap[_ConsumerCurrency.Value] : string.Empty) : string.Empty;
                    // Writes a static AppUtility setting, so reading this property changes the
                    // decimal handling seen by any other code that reads DecimalPlacesRequired.
                    LorvaVel.Shared.AppUtility.DecimalPlacesRequired = LorvaVel.Shared.AppUtility.decimalPlacesRequiredFn(_ConsumerCurrency.Value);
                    SourceAccountCurrency = CurrencySymbol;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                }
                return _ConsumerCurrency;
            }
            // The setter only stores and raises; the symbol and decimal updates happen on the next
            // read of the getter.
            set
            {
                _ConsumerCurrency = value;
                OnPropertyChanged(nameof(ConsumerCurrency));
            }
        }
        /// <summary>
        /// Each assignment recomputes CurrencyDropdownHeight from the new items, truncated to a
        /// whole number.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> CurrencyItemsSource
        {
            get
            {
                return _CurrencyItemsSource;
            }
            set
            {
                _CurrencyItemsSource = value;
                CurrencyDropdownHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(CurrencyItemsSource));
            }
        }
        /// <summary>
        /// Items with a null or empty OptionText are ignored entirely: the previous selection
        /// stays, nothing is rebuilt and no change is raised.
        /// </summary>
        public PopupDropDownModel CurrencyItemSelected
        {
            get { return _CurrencyItemSelected; }
            set
            {
                if (!string.IsNullOrEmpty(value.OptionText))
                {
                    _CurrencyItemSelected = value;
                    UpdateCurrencyList(value);
                    // The ConsumerCurrency getter runs before the new Value is assigned, so its
                    // symbol and decimal-place updates use the previous currency until the
                    // property is read again.
                    ConsumerCurrency.Value = value.OptionText;
                    // Reads the backing field, so the getter's side effects are not run a second
                    // time.
                    IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_ConsumerCurrency.Value);
                    OnPropertyChanged(nameof(CurrencyItemSelected));
                }
            }
        }
        /// <summary>
        /// Same rebuild as UpdateTransferFromList, applied to CurrencyItemsSource.
        /// </summary>
        void UpdateCurrencyList(PopupDropDownModel? ci)
        {
            if (ci is not null)
            {
                if (CurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var newLst = new ObservableCollection<PopupDropDownModel>(CurrencyItemsSource);
                    foreach (var item in newLst)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }

                    CurrencyItemsSource = newLst;
                }

            }
        }
        /// <summary>
        /// The height is truncated to int before it is stored in a double property, so heights set
        /// from here carry no fraction.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> PredefinedAmountItemsSource
        {
            get
            {
                return _PredefinedAmountItemsSource;
            }
            set
            {
                _PredefinedAmountItemsSource = value;
                PredefinedAmountListPopupHeight = (int)AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(PredefinedAmountItemsSource));
            }
        }

        /// <summary>
        /// DebitAmount receives the option's OptionText, and only when OptionValue is non-null. A
        /// null selection is stored and raised without touching DebitAmount or the list.
        /// </summary>
        public PopupDropDownModel PredefinedAmountItemSelected
        {
            get { return _PredefinedAmountItemSelected; }
            set
            {
                _PredefinedAmountItemSelected = value;
                UpdatePredefinedAmountList(value);
                if (value is not null && value.OptionValue is not null)
                    DebitAmount.Value = value.OptionText;

                OnPropertyChanged(nameof(PredefinedAmountItemSelected));
            }
        }
        /// <summary>
        /// Same rebuild as UpdateTransferFromList, applied to PredefinedAmountItemsSource, which
        /// recomputes PredefinedAmountListPopupHeight.
        /// </summary>
        void UpdatePredefinedAmountList(PopupDropDownModel? ci)
        {
            if (ci is not null)
            {
                if (PredefinedAmountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var newLst = new ObservableCollection<PopupDropDownModel>(PredefinedAmountItemsSource);
                    foreach (var item in newLst)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }

                    PredefinedAmountItemsSource = newLst;
                }

            }
        }
        public double PredefinedAmountListPopupHeight
        {
            get { return _PredefinedAmountListPopupHeight; }
            set
            {
                _PredefinedAmountListPopupHeight = value;
                OnPropertyChanged(nameof(PredefinedAmountListPopupHeight));
            }
        }
        /// <summary>
        /// Auto-property without change notification; this class only stores the flag.
        /// </summary>
        public bool IsAmountBeingEdited { get; set; }
        public string KeyBoardType
        {
            get
            {
                return _keyBoardType;
            }
            set
            {
                _keyBoardType = value;
                OnPropertyChanged(nameof(KeyBoardType));
            }
        }

        public bool IsInvoiceValidWithPrefix
        {
            get
            {
                return _isInvoiceValidWithPrefix;
            }
            set
            {
                _isInvoiceValidWithPrefix = value;
                OnPropertyChanged(nameof(IsInvoiceValidWithPrefix));
            }
        }
        /// <summary>
        /// Starts at 20, while InputMinCharacter starts at 0; neither setter checks that the
        /// minimum stays below the maximum.
        /// </summary>
        public int InputMaxCharacter
        {
            get
            {
                return _inputMaxCharacter;
            }
            set
            {
                _inputMaxCharacter = value;
                OnPropertyChanged(nameof(InputMaxCharacter));
            }
        }

        public string InputMaxChar
        {
            get
            {
                return _inputMaxChar;
            }
            set
            {
                _inputMaxChar = value;
                OnPropertyChanged(nameof(InputMaxChar));
            }
        }
        public int InputMinCharacter
        {
            get
            {
                return _inputMinCharacter;
            }
            set
            {
                _inputMinCharacter = value;
                OnPropertyChanged(nameof(InputMinCharacter));
            }
        }

        /// <summary>
        /// Null until a caller assigns a list; nothing in this class fills it.
        /// </summary>
        public IList<BillPaymentMerchantFieldInputPrefixListModel> InputPrefixList
        {
            get
            {
                return _inputPrefixList;
            }
            set
            {
                _inputPrefixList = value;
                OnPropertyChanged(nameof(InputPrefixList));
            }
        }
        public string PredefinedAmountCurrency
        {
            get
            {
                return _PredefinedAmountCurrency;
            }
            set
            {
                _PredefinedAmountCurrency = value;
                OnPropertyChanged(nameof(PredefinedAmountCurrency));
            }
        }
        public bool OverpaidAmountVisible
        {
            get
            {
                return _OverpaidAmountVisible;
            }
            set
            {
                _OverpaidAmountVisible = value;
                OnPropertyChanged(nameof(OverpaidAmountVisible));
            }
        }
        public string OverpaidAmount
        {
            get
            {
                return _OverpaidAmount;
            }
            set
            {
                _OverpaidAmount = value;
                OnPropertyChanged(nameof(OverpaidAmount));
            }
        }

        public bool IsInvoiceValidationVisibile
        {
            get
            {
                return _IsInvoiceValidationVisibile;
            }
            set
            {
                _IsInvoiceValidationVisibile = value;
                OnPropertyChanged(nameof(IsInvoiceValidationVisibile));
            }
        }

        public string InvoiceValidationText
        {
            get
            {
                return _InvoiceValidationText;
            }
            set
            {
                _InvoiceValidationText = value;
                OnPropertyChanged(nameof(InvoiceValidationText));
            }
        }
        #endregion

        // Set by NewFavourite from the biller's validation rows and limits.
        private string _selectedDebitCurrency = string.Empty, _transLimit = string.Empty, _serviceLimit = string.Empty;
        private bool _isDailyLimitApplicable;
        /// <summary>
        /// Empty string until assigned; the setter raises its own change and stores the text
        /// without parsing it.
        /// </summary>
        public string SelectedDebitCurrency { get => _selectedDebitCurrency; set { _selectedDebitCurrency = value; OnPropertyChanged(nameof(SelectedDebitCurrency)); } }
        /// <summary>
        /// The limits are held as text exactly as assigned, and these setters do no parsing or
        /// range check.
        /// </summary>
        public string TransLimit { get => _transLimit; set { _transLimit = value; OnPropertyChanged(nameof(TransLimit)); } }
        public string ServiceLimit { get => _serviceLimit; set { _serviceLimit = value; OnPropertyChanged(nameof(ServiceLimit)); } }
        /// <summary>
        /// False until a caller assigns it; only stores and raises the flag.
        /// </summary>
        public bool IsDailyLimitApplicable { get => _isDailyLimitApplicable; set { _isDailyLimitApplicable = value; OnPropertyChanged(nameof(IsDailyLimitApplicable)); } }
    }

}
