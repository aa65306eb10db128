/*
 * Drives the domestic bank transfer form, from the routing query that opens it to the review page
 * it hands off to. ApplyQueryAttributes reads the query once and turns the response rows into the
 * account, bank and currency drop-downs; it refills the form when the transfer is being repeated
 * or edited. Each drop-down selection setter updates the shared display state: labels, currency
 * symbol, decimal places and the rate flag. ProcessKeyTapped opens pickers and focuses entries by
 * control name, and it depends on HandleLoad having stored ContentPage first. NavigateToNextPage
 * validates the form, prices it through GetCommissionAndEquivalentAmount and builds the payment
 * map the review page receives; BrowseFiles and RemoveFile keep the attached documents.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic
{
    /// <summary>
    /// Most setters store the new value and then call OnPropertyChanged so bound controls refresh.
    /// SelectedFileList and FilePlaceHolderList are the exceptions: they store without notifying.
    /// </summary>
    public class VMTransferDomesticBank : ViewModelBase
    {
        /// <summary>
        /// The complete row list from the transfer screen's answer (query key "2").
        /// ApplyQueryAttributes filters these rows by their "1017" value to build the accounts,
        /// banks and currencies.
        /// </summary>
        private IList<BFDictionary<string, string>> _ParsedResponse;
        private Dictionary<string, string> _BeneficiaryData;
        private string _templateName = string.Empty;
        /// <summary>
        /// Bound to the form's tappable controls; the command parameter is the tapped control's
        /// name, which ProcessKeyTapped uses to pick the popup or entry to act on.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        private string _favType = string.Empty;
        private string _exchangeRate = "";
        public Dictionary<string, string> SinglePaymentTransfer { get; set; }
        /// <summary>
        /// A separate auto-property from tranBundle below, which is backed by _TranBundle.
        /// ApplyQueryAttributes fills only tranBundle.
        /// </summary>
        public BFDictionary<string, string> TranBundle { get; set; }
        /// <summary>
        /// Each PropertyBase pairs an entered Value with an IsNotValid flag. NavigateToNextPage
        /// sets that flag on the receiver and amount fields before it decides whether to continue.
        /// </summary>
        PropertyBase _Notes = new PropertyBase();
        PropertyBase _Amount = new PropertyBase();
        PropertyBase _TotalAmmountToDebit = new PropertyBase();

        PropertyBase _AmountToDisplay = new PropertyBase();

        PropertyBase _ReceiverAccount = new PropertyBase();
        PropertyBase _ReceiverName = new PropertyBase();
        PropertyBase _beneficiaryBankName = new PropertyBase();
        /// <summary>
        /// The four field labels start from resource strings. Their setters append "*" when
        /// IsFromFavorite is already true at the time of the call.
        /// </summary>
        string _LabelText = BankFlexResx.label_receiver_acct_num_colon;
        string _lblReceiverName = BankFlexResx.label_receiver_name_colon;
        string _amountLabel = BankFlexResx.label_amount;
        string _currencyLabelLabel = BankFlexResx.label_currency_colon;
        IList<FavoriteListModel> _favList;
        private bool _isFromFav;
        DomesticPaymentDestModel _destList;
        private BFDictionary<string, string> _TranBundle;
        string _transferFee;
        bool _transferFeeVisible;
        string _ClearingOption;
        bool _PaymentTypeRFT;
        bool _PaymentTypeFAST;
        bool _isShowRate;
        bool _isCrossCurr;
        bool _SendDebitAdvice;
        /// <summary>
        /// The hash returned by the pricing call. NavigateToNextPage forwards it unchanged under
        /// "1554".
        /// </summary>
        string _hashData;
        private string _lowPriorityCurr;
        private string _highPriorityCurr;
        private string _equivalentAmount;
        private string _equiamount;
        private string _destinationBranchCode;
        private string _displayRateConversion;
        bool _serviceLimitError;
        bool _isPromoCode;
        bool _isFromTemplate;
        bool _isFromTransfer;
        bool _isFromFavorite;
        string _transferToBank;
        string _bankLogo;
        ImageSource _bankLogoImageSource;
        bool _isImageFromDb;

        /// <summary>
        /// Wires the tap command and sets the texts that do not depend on the query. The drop-downs
        /// stay empty until ApplyQueryAttributes runs.
        /// </summary>
        public VMTransferDomesticBank()
        {
            // Command<string> passes the binding's CommandParameter straight through as the
            // control name k.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            PaymentPurposeLabel = AppUtility.GetResource("label_Purpose_of_transfer");
            PromoCode.ValidationMessage = BankFlexResx.promo_code_validation;
            IsFavouriteIconVisible = true;

        }

        /// <summary>
        /// Routes one tap by control name. Drop-down names ("ddl…") reveal the inner entry and open
        /// the matching popup over a blurred screenshot. Text and editor names reveal and focus
        /// their inner entry and then close the pickers through ResetPopups. Any other name just
        /// closes the pickers. Every lookup goes through ContentPage, so before HandleLoad has run
        /// each lookup yields null and the tap changes nothing.
        /// </summary>
        async void ProcessKeyTapped(string k)
        {
            // All popups are looked up before the empty-name check, so an empty k still performs
            // these lookups and then returns at the guard below.
            var transferFromPopup = this.ContentPage?.FindByName<PopUpAccountDropDown>("TransferPopUp");
            var destBankPopup = this.ContentPage?.FindByName<PopupDropDown>("DestinationBankPopup");
            var currencyPopup = this.ContentPage?.FindByName<PopupDropDown>("CurrencyPopup");
            var clearingNetworkPopup = this.ContentPage?.FindByName<PopupDropDown>("ClearingNetworkPopup");
            var selectModeOfPaymentPopup = this.ContentPage?.FindByName<PopupDropDown>("SelectModeOfTransferPopup");
            var frequencyPopup = this.ContentPage?.FindByName<PopupDropDown>("FrequencyPopup");

            // A null or empty name leaves every popup and entry exactly as it was, without even
            // calling ResetPopups.
            if (string.IsNullOrEmpty(k))
                return;

            if (k == "ddlTransferFrom")
            {
                if (transferFromPopup != null)
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // The blurred capture of the current screen becomes the popup's ImgBAr
                        // backdrop. This runs on the main thread, where the capture and the
                        // visibility change must happen.
                        var _blur = await AppUtility.AppImpl?.CaptureScreenAsync(isBlurred: true);
                        transferFromPopup.ImgBAr = _blur;
                        transferFromPopup.IsVisible = true;
                        transferFromPopup.IsVisible = true;
                        // IsPopUpDropDownOpen is set only after the backdrop and visibility are in
                        // place. ResetPopups clears it again.
                        IsPopUpDropDownOpen = true;
                    });
            }
            else if (k == "ddlFrequency")
            {
                if (frequencyPopup != null)
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var _blur = await AppUtility.AppImpl?.CaptureScreenAsync(isBlurred: true);
                        frequencyPopup.ImgBAr = _blur;
                        frequencyPopup.IsVisible = true;
                        IsPopUpDropDownOpen = true;
                    });
            }
            else if (k == "ddlDestinationBank")
            {
                // Drop-down controls are EntryItemDropdown views. Their inner "customDropdown"
                // entry is revealed and focused so the field looks active while the popup is
                // shown.
                var ddl = this.ContentPage?.FindByName<EntryItemDropdown>(k);
                var customDropdown = ddl?.FindByName<CustomEntry>("customDropdown");
                var slCustomEntry = ddl?.FindByName<StackLayout>("SLCustomEntry");
                if (customDropdown != null)
                {
                    customDropdown.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // Focus is posted to the main thread, so it takes effect after the current
                        // tap handling has finished.
                        customDropdown.Focus();
                    });
                }
                if (destBankPopup != null)
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var _blur = await AppUtility.AppImpl?.CaptureScreenAsync(isBlurred: true);
                        destBankPopup.ImgBAr = _blur;
                        destBankPopup.IsVisible = true;
                        // Only the destination bank popup also sets BlurImage in addition to
                        // ImgBAr.
                        destBankPopup.BlurImage = true;
                        IsPopUpDropDownOpen = true;
                    });
            }
            else if (k == "ddlChooseClearingNetwork")
            {
                var ddl = this.ContentPage?.FindByName<EntryItemDropdown>(k);
                var customDropdown = ddl?.FindByName<CustomEntry>("customDropdown");
                var slCustomEntry = ddl?.FindByName<StackLayout>("SLCustomEntry");
                // Here the inner entry is shown only when both the entry and the "SLCustomEntry"
                // layout are found. The destination bank branch above checks only the entry.
                if (slCustomEntry != null && customDropdown != null)
                {
                    customDropdown.IsVisible = true;
                    // The prefilled label is hidden while the picker is active, so it does not
                    // overlap the focused entry.
                    ddl.PrefilledLabelTextVisible = false;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customDropdown.Focus();
                    });
                }

                if (clearingNetworkPopup != null)
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var _blur = await AppUtility.AppImpl?.CaptureScreenAsync(isBlurred: true);
                        clearingNetworkPopup.ImgBAr = _blur;
                        clearingNetworkPopup.IsVisible = true;
                        clearingNetworkPopup.IsVisible = true;
                        IsPopUpDropDownOpen = true;
                    });
            }
            else if (k == "ddlCurrency")
            {
                var ddl = this.ContentPage?.FindByName<EntryItemDropdown>(k);
                var customDropdown = ddl?.FindByName<CustomEntry>("customDropdown");
                var slCustomEntry = ddl?.FindByName<StackLayout>("SLCustomEntry");
                if (slCustomEntry != null && customDropdown != null)
                {
                    customDropdown.IsVisible = true;
                    ddl.PrefilledLabelTextVisible = false;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customDropdown.Focus();
                    });
                }
                if (currencyPopup != null)
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var _blur = await AppUtility.AppImpl?.CaptureScreenAsync(isBlurred: true);
                        currencyPopup.ImgBAr = _blur;
                        currencyPopup.IsVisible = true;
                        currencyPopup.IsVisible = true;
                        IsPopUpDropDownOpen = true;
                    });
            }
            else if (k == "txtCurrency")
            {
                // Text fields are EntryItemText views whose inner entry is named "customText". The
                // same reveal-and-focus pattern repeats for each plain text field below.
                var txt = this.ContentPage?.FindByName<EntryItemText>(k);
                var customText = txt?.FindByName<CustomEntry>("customText");
                if (customText != null)
                {
                    customText.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customText.Focus();
                    });
                }
                // Focusing a text field closes any picker that is open, so only one input is
                // active at a time.
                ResetPopups();
            }
            else if (k == "PromoCode")
            {
                // Unlike the other text fields, the promo code tap does not call ResetPopups, so
                // an open picker stays visible.
                var txt = this.ContentPage?.FindByName<EntryItemText>(k);
                var customText = txt?.FindByName<CustomEntry>("customText");
                if (customText != null)
                {
                    customText.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customText.Focus();
                    });
                }
            }
            else if (k == "txtAmount")
            {
                // The amount control is an EntryItemAmount, and its inner entry is named
                // "customAmount" rather than "customText".
                var txt = this.ContentPage?.FindByName<EntryItemAmount>(k);
                var customText = txt?.FindByName<CustomEntry>("customAmount");

                if (customText != null)
                {
                    customText.IsVisible = true;

                    // The Border is reached by walking exactly four parents up from the entry. The
                    // cast yields null if the layout nests the entry differently.
                    var frame = customText?.Parent?.Parent?.Parent?.Parent as Border;
                    var label = (Label)(((customText?.Parent?.Parent as StackLayout))?.Children[0]);

                    // The border is tinted with the "softBlue" colour from the merged "Colors"
                    // dictionary, marking the amount field as the one being edited.
                    frame.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customText.Focus();
                    });
                }
                var lblCurrencySymbol = txt?.FindByName<Label>("lblCurrencySymbol");
                ResetPopups();
            }
            else if (k == "txtReceiverAccount")
            {
                var txt = this.ContentPage?.FindByName<EntryItemText>(k);
                var customText = txt?.FindByName<CustomEntry>("customText");

                if (customText != null)
                {
                    customText.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customText.Focus();
                    });
                }
                ResetPopups();
            }
            else if (k == "txtReceiverName")
            {
                var txt = this.ContentPage?.FindByName<EntryItemText>(k);
                var customText = txt?.FindByName<CustomEntry>("customText");
                if (customText != null)
                {
                    customText.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customText.Focus();
                    });
                }
                ResetPopups();
            }
            else if (k == "DestBankEntry")
            {
                var txt = this.ContentPage?.FindByName<EntryItemText>(k);
                var customText = txt?.FindByName<CustomEntry>("customText");
                if (customText != null)
                {
                    customText.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customText.Focus();
                    });
                }
                ResetPopups();
            }
            else if (k == "txtBenefBankName")
            {
                var txt = this.ContentPage?.FindByName<EntryItemText>(k);
                var customText = txt?.FindByName<CustomEntry>("customText");
                if (customText != null)
                {
                    // The beneficiary bank name entry is made read-only before it is revealed. A
                    // tap only focuses it; the user cannot type into it.
                    customText.IsReadOnly = true;
                    customText.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customText.Focus();
                    });
                }
                ResetPopups();
            }
            else if (k == "txtNote")
            {
                // Editor fields are EntryItemEditor views with a CustomEditor inside. The page's
                // "scrollDomestic" ScrollView is fetched so the editor can be brought into view.
                var txt = this.ContentPage?.FindByName<EntryItemEditor>(k);
                var slMain = this.ContentPage?.FindByName<ScrollView>("scrollDomestic");
                var customEditor = txt?.FindByName<CustomEditor>("customText");
                if (customEditor != null)
                {
                    customEditor.IsVisible = true;
                    // The scroll is awaited before focus is posted. The editor is moved to the end
                    // of the view first, so it is on screen when the keyboard opens.
                    await slMain.ScrollToAsync(customEditor, ScrollToPosition.End, true);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customEditor.Focus();
                    });
                }
                ResetPopups();
            }
            else if (k == "txtNarration")
            {
                var txt = this.ContentPage?.FindByName<EntryItemEditor>(k);
                var slMain = this.ContentPage?.FindByName<ScrollView>("scrollDomestic");
                var customEditor = txt?.FindByName<CustomEditor>("customText");
                if (customEditor != null)
                {
                    customEditor.IsVisible = true;
                    await slMain.ScrollToAsync(customEditor, ScrollToPosition.End, true);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customEditor.Focus();
                    });
                }
                ResetPopups();
            }
            else if (k == "ddlSelectModeOfPayment")
            {
                // The mode of payment picker follows the same steps as the clearing network and
                // currency pickers: reveal the entry, hide the prefilled label, then open
                // "SelectModeOfTransferPopup".
                var ddl = this.ContentPage?.FindByName<EntryItemDropdown>(k);
                var customDropdown = ddl?.FindByName<CustomEntry>("customDropdown");
                var slCustomEntry = ddl?.FindByName<StackLayout>("SLCustomEntry");
                if (slCustomEntry != null && customDropdown != null)
                {
                    customDropdown.IsVisible = true;
                    ddl.PrefilledLabelTextVisible = false;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        customDropdown.Focus();
                    });
                }

                if (selectModeOfPaymentPopup != null)
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var _blur = await AppUtility.AppImpl?.CaptureScreenAsync(isBlurred: true);
                        selectModeOfPaymentPopup.ImgBAr = _blur;
                        selectModeOfPaymentPopup.IsVisible = true;
                        selectModeOfPaymentPopup.IsVisible = true;
                        IsPopUpDropDownOpen = true;
                    });
            }
            else
            {
                // An unrecognised control name closes the pickers, so tapping elsewhere on the
                // form dismisses them.
                ResetPopups();
            }
        }
        /// <summary>
        /// Hides the account, currency, destination bank and mode-of-transfer popups and clears
        /// IsPopUpDropDownOpen. The frequency and clearing network popups are not touched here.
        /// Popups that cannot be found are skipped.
        /// </summary>
        public void ResetPopups()
        {
            var transferFromPopup = this.ContentPage?.FindByName<PopUpAccountDropDown>("TransferPopUp");
            var destBankPopup = this.ContentPage?.FindByName<PopupDropDown>("DestinationBankPopup");
            var currencyPopup = this.ContentPage?.FindByName<PopupDropDown>("CurrencyPopup");
            var selectModeOfPaymentPopup = this.ContentPage?.FindByName<PopupDropDown>("SelectModeOfTransferPopup");
            // The flag is cleared first, even when no popup is found on the page.
            IsPopUpDropDownOpen = false;
            if (transferFromPopup != null)
            {
                transferFromPopup.IsVisible = false;
            }

            if (currencyPopup != null)
            {
                currencyPopup.IsVisible = false;
            }

            if (destBankPopup != null)
            {
                destBankPopup.IsVisible = false;
            }
            if (selectModeOfPaymentPopup != null)
            {
                selectModeOfPaymentPopup.IsVisible = false;
            }

        }

        /// <summary>
        /// Assigned by ApplyQueryAttributes; a null value there becomes an empty row list before
        /// any filtering.
        /// </summary>
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get => _ParsedResponse; set
            {
                _ParsedResponse = value;
                OnPropertyChanged();
            }
        }

        public Dictionary<string, string> BeneficiaryData
        {
            get => _BeneficiaryData; set
            {
                _BeneficiaryData = value;
                OnPropertyChanged();
            }
        }

        public string templateName
        {
            get => _templateName;
            set
            {
                _templateName = value;
                OnPropertyChanged();
            }
        }

        public string FavType
        {
            get => _favType; set
            {
                _favType = value;
                OnPropertyChanged();
            }
        }
        public IList<FavoriteListModel> FavList
        {
            get => _favList; set
            {
                _favList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set together with IsFromFavorite in ApplyQueryAttributes. It is true when the query
        /// carried a favourite list ("20") or a destination ("27").
        /// </summary>
        public bool isFromFav
        {
            get => _isFromFav; set
            {
                _isFromFav = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The favourite destination passed under query key "27". A non-null value alone is enough
        /// to mark the form as coming from a favourite.
        /// </summary>
        public DomesticPaymentDestModel destList
        {
            get => _destList; set
            {
                _destList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>The instruction sent back and edited here, submitted again under its id (1439); empty for a new transfer.</summary>
        public string InstructionId { get; set; } = string.Empty;

        /// <summary>
        /// The transfer to repeat (query key "138"). When present, it takes precedence over an
        /// edited instruction's row as the source for refilling the form.
        /// </summary>
        public BFDictionary<string, string> tranBundle
        {
            get => _TranBundle;
            set
            {
                _TranBundle = value;
                OnPropertyChanged();
            }
        }

        public string ExchangeRate
        {
            get => _exchangeRate;
            set
            {
                _exchangeRate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// TransferFee is a separate string from TransferFeeAmount. The pricing call fills only
        /// TransferFeeAmount and TransferFeeVisible.
        /// </summary>
        public string TransferFee
        {
            get => _transferFee;
            set
            {
                _transferFee = value;
                OnPropertyChanged();
            }
        }

        public bool TransferFeeVisible
        {
            get => _transferFeeVisible;
            set
            {
                _transferFeeVisible = value;
                OnPropertyChanged();
            }
        }

        public PropertyBase Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                _Notes = value;
                OnPropertyChanged();
            }
        }

        public PropertyBase Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
                OnPropertyChanged();
            }
        }

        public PropertyBase TotalAmmountToDebit
        {
            get
            {
                return _TotalAmmountToDebit;
            }
            set
            {
                _TotalAmmountToDebit = value;
                OnPropertyChanged();
            }
        }

        public PropertyBase AmountToDisplay
        {
            get
            {
                return _AmountToDisplay;
            }
            set
            {
                _AmountToDisplay = value;
                OnPropertyChanged();
            }
        }

        public PropertyBase ReceiverAccount
        {
            get
            {
                return _ReceiverAccount;
            }
            set
            {
                _ReceiverAccount = value;
                OnPropertyChanged();
            }
        }

        public PropertyBase ReceiverName
        {
            get
            {
                return _ReceiverName;
            }
            set
            {
                _ReceiverName = value;
                OnPropertyChanged();
            }
        }

        public PropertyBase BeneficiaryBankName
        {
            get
            {
                return _beneficiaryBankName;
            }
            set
            {
                _beneficiaryBankName = value;
                OnPropertyChanged();
            }
        }

        public string ClearingOption
        {
            get => _ClearingOption;
            set
            {
                _ClearingOption = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The asterisk is appended to the incoming value, not to the stored text, so setting the
        /// same label twice from a favourite still yields a single "*".
        /// </summary>
        public string LabelsText
        {
            get => _LabelText;
            set
            {
                _LabelText = value;
                if (IsFromFavorite)
                {
                    _LabelText = value + "*";
                }
                OnPropertyChanged();
            }
        }

        public string LabelReceiverName
        {
            get => _lblReceiverName;
            set
            {
                _lblReceiverName = value;
                if (IsFromFavorite)
                {
                    _lblReceiverName = value + "*";
                }
                OnPropertyChanged();
            }
        }

        public string AmountLabel
        {
            get => _amountLabel;
            set
            {
                _amountLabel = value;
                if (IsFromFavorite)
                {
                    _amountLabel = value + "*";
                }
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike the other labels, "*" is added only when the value does not already contain one.
        /// For example, "Currency:" becomes "Currency:*" and "Currency:*" stays unchanged. The
        /// check calls value.Contains, so it expects a non-null value when coming from a favourite.
        /// </summary>
        public string CurrencyLabel
        {
            get => _currencyLabelLabel;
            set
            {
                _currencyLabelLabel = value;
                if (IsFromFavorite)
                {
                    if (!value.Contains('*'))
                    {
                        _currencyLabelLabel = value + "*";
                    }
                    
                }
                OnPropertyChanged();
            }
        }

        public bool PaymentTypeRFT
        {
            get
            {
                return _PaymentTypeRFT;
            }
            set
            {
                _PaymentTypeRFT = value;
                OnPropertyChanged();
            }
        }
        public bool PaymentTypeFAST
        {
            get
            {
                return _PaymentTypeFAST;
            }
            set
            {
                _PaymentTypeFAST = value;
                OnPropertyChanged();
            }
        }

        PropertyBase _TransferFrom = new PropertyBase();
        public PropertyBase TransferFrom
        {
            get
            {
                return _TransferFrom;
            }
            set
            {
                _TransferFrom = value;
                OnPropertyChanged();

            }
        }

        ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Replacing the account list recomputes the popup height and clears ShowAccountSummary and
        /// IsCrossCurrency. This also happens on each account selection, because
        /// UpdateTransferFromList assigns a new list through this setter.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> AccountItemsSource
        {
            get => _accountItemsSource;
            set
            {
                _accountItemsSource = value;

                // The height is derived from the list by GetDropDownHeight, using the
                // "POPUP_ACCOUNT_DROPDOWN" style key.
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");

                ShowAccountSummary = false;
                IsCrossCurrency = false;
                OnPropertyChanged();
            }
        }

        PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Selecting an account fills the display text, currency, account number and currency
        /// symbol, and sets the shared decimal places. It then recomputes isShowRate against the
        /// payment currency.
        /// </summary>
        public PopupDropDownModel TransferFromItemSelected
        {
            get => _TransferFromItemSelected;
            set
            {
                _TransferFromItemSelected = value;
                // The list is filtered before the null check, but UpdateTransferFromList itself
                // ignores null.
                UpdateTransferFromList(value);

                if (value != null)
                {
                    // OptionValue is split on "|" with empties removed. For example, "123|456"
                    // gives two parts, which enables the currency symbol below. A value with no
                    // "|" gives one part and leaves the symbol empty.
                    var obj = value.OptionValue.Split('|', StringSplitOptions.RemoveEmptyEntries);
                    if (obj.Length > 0)
                    {
                        // The first three characters of OptionCurrency are the currency code used
                        // for the symbol lookup and the decimal places. This expects an
                        // OptionCurrency of at least three characters.
                        var curr = value.OptionCurrency.Substring(0, 3);
                        // "(main)" is removed from the text. For example, "Savings (main)" with
                        // display number "xx1234" becomes "Savings (xx1234) " with a trailing
                        // space.
                        if (value.OptionText.Contains("(main)"))
                        {
                            TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                        }
                        else
                        {
                            TransferFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                        }
                        TransferCurrency.Value = value.OptionCurrency;
                        // The pipes are removed rather than split. For example, "123|456" becomes
                        // "123456". GetCommissionAndEquivalentAmount and NavigateToNextPage match
                        // this against each account row's "1031".
                        AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                        // The symbol comes from CurrencySymbolMap only for multi-part option
                        // values. An unknown code or a single part yields an empty string, and
                        // that hides the symbol through the next line.
                        SourceAccountCurrency = obj.Length > 1 ? (CurrencySymbolMap.ContainsKey(curr) ? CurrencySymbolMap[curr] : string.Empty) : string.Empty;
                        CurrencySymbolToShow = SourceAccountCurrency.Length > 0 ? true : false;
                        // DecimalPlacesRequired is shared state in the Shared AppUtility. The last
                        // account or payment currency handled sets it for every amount formatted
                        // afterwards.
                        LorvaVel.Shared.AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(curr);

                        AccountNumberforDisplay.Value = value.AccountNumberForDisplay;
                    }
                }
                // IsFieldLabelVisible is a single flag shared by the account, currency and bank
                // setters, so it reflects whichever of them ran last.
                IsFieldLabelVisible = !String.IsNullOrWhiteSpace(_TransferFrom.Value);      

                // The rate is shown when the account's first three currency characters differ from
                // the payment currency. For example, account "USD…" with payment "EUR" sets
                // isShowRate true, and "USD" with "USD" sets it false. With no payment currency
                // yet, isShowRate is left unchanged.
                if (!string.IsNullOrEmpty(PaymentCurrency.Value))
                {
                    if (TransferCurrency.Value.Length >= 3 && (TransferCurrency.Value.Substring(0, 3) != PaymentCurrency.Value))
                    {
                        isShowRate = true;
                    }
                    else
                    {
                        isShowRate = false;
                    }

                }

                OnPropertyChanged();
            }
        }

        PropertyBase _AccntNumberFrom = new PropertyBase();
        public PropertyBase AccntNumberFrom
        {
            get
            {
                return _AccntNumberFrom;
            }
            set
            {
                _AccntNumberFrom = value;
                OnPropertyChanged();
            }
        }

        PropertyBase _TransferCurrency = new PropertyBase();
        public PropertyBase TransferCurrency
        {
            get
            {
                return _TransferCurrency;
            }
            set
            {
                _TransferCurrency = value;
                OnPropertyChanged();

            }
        }

        PropertyBase _AccountNumberforDisplay = new PropertyBase();
        public PropertyBase AccountNumberforDisplay
        {
            get
            {
                return _AccountNumberforDisplay;
            }
            set
            {
                _AccountNumberforDisplay = value;
                OnPropertyChanged();

            }
        }

        /// <summary>
        /// Marks only the chosen item visible, then assigns a fresh collection through
        /// AccountItemsSource so the popup rebinds. A selection whose OptionValue is not in the
        /// list leaves the list untouched.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null)
                if (AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    // The copy holds the same items. Setting IsVisible on them changes the entries
                    // in the list the popup is showing.
                    var list = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);

                    foreach (var item in list)
                    {
                        // The comparison is on OptionValue, so every item that shares the chosen
                        // value stays visible.
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }
                    AccountItemsSource = list;
                }
        }

        private PropertyBase _PaymentCurrency = new PropertyBase();
        /// <summary>
        /// Reading this property has side effects. Each read with a non-empty value recomputes
        /// CurrencySymbol, SourceAccountCurrency, CurrencySymbolToShow and the shared
        /// DecimalPlacesRequired. A read after an account selection therefore replaces the symbol
        /// that selection set.
        /// </summary>
        public PropertyBase PaymentCurrency
        {
            get
            {
                if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
                {
                    // Payment currency values of one character or less, or codes missing from
                    // CurrencySymbolMap, give an empty symbol.
                    CurrencySymbol = _PaymentCurrency.Value.Length > 1 ? (CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ? CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty) : string.Empty;
                    LorvaVel.Shared.AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(_PaymentCurrency.Value);
                    SourceAccountCurrency = CurrencySymbol;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0 ? true : false;
                }

                return _PaymentCurrency;
            }
            set
            {
                _PaymentCurrency = value;
                OnPropertyChanged();

            }
        }

        private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
        {
            get => _PaymentCurrencyItemsSource;
            set
            {
                _PaymentCurrencyItemsSource = value;

                CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");

                IsCrossCurrency = false;
                ShowAccountSummary = false;
                OnPropertyChanged();
            }
        }

        private PopupDropDownModel _PaymentCurrencyItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Selecting a payment currency stores its text, looks up the matching equivalent amount
        /// row and recomputes isShowRate. The value is used without a null check, so null must not
        /// be assigned.
        /// </summary>
        public PopupDropDownModel PaymentCurrencyItemSelected
        {
            get => _PaymentCurrencyItemSelected;
            set
            {
                _PaymentCurrencyItemSelected = value;
                UpdatePaymentCurrencyList(value);
                // The currency item's OptionText, which is the code itself as built in
                // ApplyQueryAttributes, becomes PaymentCurrency.Value.
                PaymentCurrency.Value = value.OptionText;

                if (!string.IsNullOrEmpty(PaymentCurrency.Value))
                {
                    // Rows are matched on "1043" against the first three characters of the payment
                    // currency. When there is a match, EquiUSDAmount and EquiUSDCurrency take that
                    // row's "1036" and "1043". SingleOrDefault throws if two rows share one
                    // currency.
                    if (EquivalentDataBundle.Any(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))))
                    {
                        EquiUSDAmount = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1036"]).SingleOrDefault();
                        EquiUSDCurrency = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1043"]).SingleOrDefault();
                    }

                }

                // This overwrites the shared label flag that the account and bank setters also
                // write.
                IsFieldLabelVisible = !String.IsNullOrWhiteSpace(_PaymentCurrency.Value);

                if (!string.IsNullOrEmpty(TransferCurrency.Value))
                {
                    // This is the mirror of the check in TransferFromItemSelected, so isShowRate
                    // is correct whichever of the two selections is made last.
                    if (TransferCurrency.Value.Substring(0, 3) != PaymentCurrency.Value)
                    {
                        isShowRate = true;
                    }
                    else
                    {
                        isShowRate = false;
                    }

                }

                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Works like UpdateTransferFromList: the chosen currency stays visible and the list is
        /// reassigned, which also resets IsCrossCurrency and ShowAccountSummary.
        /// </summary>
        private void UpdatePaymentCurrencyList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var list = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);

                    foreach (var item in list)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }
                    PaymentCurrencyItemsSource = list;
                }
            }

        }

        private PropertyBase _DestinationBank = new PropertyBase();
        public PropertyBase DestinationBank
        {
            get
            {
                return _DestinationBank;
            }
            set
            {
                _DestinationBank = value;
                OnPropertyChanged();
            }
        }
        private ObservableCollection<PopupDropDownModel> _DestBankItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// Replacing the bank list recomputes DestinationBankPopupHeight using the "POPUP_DROPDOWN"
        /// style.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> DestBankItemsSource
        {
            get => _DestBankItemsSource;
            set
            {
                _DestBankItemsSource = value;

                DestinationBankPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }

        private PopupDropDownModel _DestinationBankItemSelected = new PopupDropDownModel();
        /// <summary>
        /// The chosen bank's text becomes DestinationBank.Value. NavigateToNextPage reads this
        /// selection's OptionValue directly to find the bank row, so the selection is what the
        /// payment uses. Null must not be assigned here.
        /// </summary>
        public PopupDropDownModel DestinationBankItemSelected
        {
            get => _DestinationBankItemSelected;
            set
            {
                _DestinationBankItemSelected = value;
                UpdateDestinationBankList(value);

                DestinationBank.Value = value.OptionText;
                IsFieldLabelVisible = !String.IsNullOrWhiteSpace(_DestinationBank.Value);
                OnPropertyChanged();
            }
        }

        private void UpdateDestinationBankList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (DestBankItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var list = new ObservableCollection<PopupDropDownModel>(DestBankItemsSource);

                    foreach (var item in list)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }
                    DestBankItemsSource = list;
                }
            }

        }

        private PropertyBase _ClearingNetwork = new PropertyBase();
        public PropertyBase ClearingNetwork
        {
            get
            {
                return _ClearingNetwork;
            }
            set
            {
                _ClearingNetwork = value;
                OnPropertyChanged();
            }
        }

        private string _ClearingNetworkId = string.Empty;
        public string ClearingNetworkId
        {
            get
            {
                return _ClearingNetworkId;
            }
            set
            {
                _ClearingNetworkId = value;
                OnPropertyChanged();
            }
        }
        private ObservableCollection<PopupDropDownModel> _ClearingNetworkItemsSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> ClearingNetworkItemsSource
        {
            get => _ClearingNetworkItemsSource;
            set
            {
                _ClearingNetworkItemsSource = value;

                ClearingNetworkPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }

        private PopupDropDownModel _ClearingNetworkItemSelected = new PopupDropDownModel();
        /// <summary>
        /// Null is accepted here. ClearingNetworkId and the display text become null, and
        /// NavigateToNextPage then sends an empty id under "1844".
        /// </summary>
        public PopupDropDownModel ClearingNetworkItemSelected
        {
            get => _ClearingNetworkItemSelected;
            set
            {
                _ClearingNetworkItemSelected = value;
                UpdateClearingNetworkList(value);

                if (value != null)
                    if (!string.IsNullOrEmpty(value.OptionText))
                    {
                        // IsTnCVisible is only ever switched on here, and choosing an empty option
                        // does not hide it again.
                        IsTnCVisible = true;
                    }

                ClearingNetworkId = value?.OptionValue;
                ClearingNetwork.Value = value?.OptionText;
                OnPropertyChanged();
            }
        }

        private void UpdateClearingNetworkList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (ClearingNetworkItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var list = new ObservableCollection<PopupDropDownModel>(ClearingNetworkItemsSource);

                    foreach (var item in list)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }
                    ClearingNetworkItemsSource = list;
                }
            }

        }

        private PropertyBase _SelectModeOfPayment = new PropertyBase();
        public PropertyBase SelectModeOfPayment
        {
            get
            {
                return _SelectModeOfPayment;
            }
            set
            {
                _SelectModeOfPayment = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<PopupDropDownModel> _SelectModeOfPaymentItemsSource = new ObservableCollection<PopupDropDownModel>();
        /// <summary>
        /// This list's height is stored in ClearingNetworkPopupHeight, the same property the
        /// clearing network list writes, so whichever list was assigned last sets that value.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> SelectModeOfPaymentItemsSource
        {
            get => _SelectModeOfPaymentItemsSource;
            set
            {
                _SelectModeOfPaymentItemsSource = value;

                ClearingNetworkPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged();
            }
        }

        private PopupDropDownModel _SelectModeOfPaymentItemSelected = new PopupDropDownModel();
        /// <summary>
        /// A non-empty selection shows the terms in the same way a clearing network selection does.
        /// The chosen mode is not copied into any PropertyBase in this class.
        /// </summary>
        public PopupDropDownModel SelectModeOfPaymentItemSelected
        {
            get => _SelectModeOfPaymentItemSelected;
            set
            {
                _SelectModeOfPaymentItemSelected = value;
                UpdateSelectModeOfPaymentItemList(value);

                if (value != null)
                    if (!string.IsNullOrEmpty(value.OptionText))
                    {
                        IsTnCVisible = true;
                    }
                OnPropertyChanged();
            }
        }

        private void UpdateSelectModeOfPaymentItemList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                if (SelectModeOfPaymentItemsSource.Any(x => x.OptionValue == ci.OptionValue))
                {
                    var list = new ObservableCollection<PopupDropDownModel>(SelectModeOfPaymentItemsSource);

                    foreach (var item in list)
                    {
                        item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                    }
                    SelectModeOfPaymentItemsSource = list;
                }
            }

        }

        /// <summary>
        /// The account rows ("1017" = "44") from the query answer. Both the pricing call and
        /// NavigateToNextPage find the source account here by "1031".
        /// </summary>
        public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
        /// <summary>
        /// The bank rows ("1017" = "94"). The destination bank drop-down is built from these, and
        /// NavigateToNextPage maps the chosen bank back to one of them by "1634".
        /// </summary>
        public List<BFDictionary<string, string>> AllBankBranchList = new List<BFDictionary<string, string>>();
        // The "142" rows of the account list response (USD equivalent "1036" per currency "1043"), set by the page that loads the accounts.
        public List<BFDictionary<string, string>> EquivalentDataBundle = new List<BFDictionary<string, string>>();
        /// <summary>
        /// Decided by both currency selection setters, and then overwritten by the pricing call's
        /// "1760" flag. It controls whether the review shows a rate line.
        /// </summary>
        public bool isShowRate
        {
            get => _isShowRate;
            set
            {
                _isShowRate = value;
                OnPropertyChanged();
            }
        }
        public bool isCrossCurr
        {
            get => _isCrossCurr;
            set
            {
                _isCrossCurr = value;
                OnPropertyChanged();
            }
        }
        public string Rate
        {
            get => "$1 = ៛4,982";
        }

        PropertyBase _FiscalCode = new PropertyBase();
        public PropertyBase FiscalCode
        {
            get
            {
                return _FiscalCode;
            }
            set
            {
                _FiscalCode = value;
                OnPropertyChanged();
            }
        }
        public bool SendDebitAdvice
        {
            get => _SendDebitAdvice;
            set
            {
                _SendDebitAdvice = value;
                OnPropertyChanged();
            }
        }

        PropertyBase _swiftBic = new PropertyBase();
        public PropertyBase SwiftBic
        {
            get
            {
                return _swiftBic;
            }
            set
            {
                _swiftBic = value;
                OnPropertyChanged();
            }
        }

        PropertyBase _bankName = new PropertyBase();
        public PropertyBase BankName
        {
            get
            {
                return _bankName;
            }
            set
            {
                _bankName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled by GetCommissionAndEquivalentAmount and forwarded in the payment map.
        /// </summary>
        public string HashData
        {
            get => _hashData;
            set
            {
                _hashData = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The low and high priority currencies come from the pricing call's "1562" and "1561".
        /// They format the two sides of the rate line in the review summary.
        /// </summary>
        public string LowPriorityCurr
        {
            get => _lowPriorityCurr;
            set
            {
                _lowPriorityCurr = value;
                OnPropertyChanged();
            }
        }
        public string HighPriorityCurr
        {
            get => _highPriorityCurr;
            set
            {
                _highPriorityCurr = value;
                OnPropertyChanged();
            }
        }
        public string EquivalentAmount
        {
            get => _equivalentAmount;
            set
            {
                _equivalentAmount = value;
                OnPropertyChanged();
            }
        }
        public string EquiAmount
        {
            get => _equiamount;
            set
            {
                _equiamount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts at "0.00" and is replaced by the pricing call's "1756" value.
        /// </summary>
        string _transferFeeAmount = "0.00";
        public string TransferFeeAmount
        {
            get => _transferFeeAmount;
            set
            {
                _transferFeeAmount = value;
                OnPropertyChanged();
            }
        }
        public string DestinationBranchCode
        {
            get => _destinationBranchCode;
            set
            {
                _destinationBranchCode = value;
                OnPropertyChanged();
            }
        }

        public string DisplayRateConversion
        {
            get => _displayRateConversion;
            set
            {
                _displayRateConversion = value;
                OnPropertyChanged();
            }
        }

        public bool ServiceLimitError
        {
            get => _serviceLimitError;
            set
            {
                _serviceLimitError = value;
                OnPropertyChanged();
            }
        }

        public bool IsPromoCode
        {
            get => _isPromoCode;
            set
            {
                _isPromoCode = value;
                OnPropertyChanged();
            }
        }

        PropertyBase _promoCode = new PropertyBase();
        public PropertyBase PromoCode
        {
            get
            {
                return _promoCode;
            }
            set
            {
                _promoCode = value;
                OnPropertyChanged();
            }
        }

        public bool IsFromTemplate
        {
            get => _isFromTemplate;
            set
            {
                _isFromTemplate = value;
                OnPropertyChanged();
            }
        }

        public bool IsFromTransfer
        {
            get => _isFromTransfer;
            set
            {
                _isFromTransfer = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This must be true before the label setters run for them to add "*". ApplyQueryAttributes
        /// sets it from the favourite keys.
        /// </summary>
        public bool IsFromFavorite
        {
            get => _isFromFavorite;
            set
            {
                _isFromFavorite = value;
                OnPropertyChanged();
            }
        }

        ObservableCollection<BankBranchDataModel> _BankBranchListDataSource = new ObservableCollection<BankBranchDataModel>();
        public ObservableCollection<BankBranchDataModel> BankBranchListDataSource
        {
            get => _BankBranchListDataSource;
            set
            {
                _BankBranchListDataSource = value;
                OnPropertyChanged();
            }
        }

        public string TransferToBank
        {
            get => _transferToBank;
            set
            {
                _transferToBank = value;
                OnPropertyChanged();
            }
        }

        public string BankLogo
        {
            get => _bankLogo;
            set
            {
                _bankLogo = value;
                OnPropertyChanged();
            }
        }

        public ImageSource BankLogoImageSource
        {
            get => _bankLogoImageSource;
            set
            {
                _bankLogoImageSource = value;
                OnPropertyChanged();
            }
        }

        public bool IsImageFromDb
        {
            get => _isImageFromDb;
            set
            {
                _isImageFromDb = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Opens the transfer list through the utility implementation. Nothing happens if that
        /// implementation is null.
        /// </summary>
        public void GoToTransferList()
        {
            AppUtility.BankflexUtilityImpl?.PushOpenTransferList();
        }

        /// <summary>
        /// The popup heights are set only by the item source setters above. The page binds them to
        /// size each picker.
        /// </summary>
        double _ClearingNetworkPopupHeight;
        public double ClearingNetworkPopupHeight
        {
            get => _ClearingNetworkPopupHeight;
            set
            {
                _ClearingNetworkPopupHeight = value;
                OnPropertyChanged();
            }
        }

        double _CurrencyPopupHeight;
        public double CurrencyPopupHeight
        {
            get => _CurrencyPopupHeight;
            set
            {
                _CurrencyPopupHeight = value;
                OnPropertyChanged();
            }
        }

        double _DestinationBankPopupHeight;
        public double DestinationBankPopupHeight
        {
            get => _DestinationBankPopupHeight;
            set
            {
                _DestinationBankPopupHeight = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both the account and currency list setters clear this flag and the account summary flag,
        /// and no method in this class sets either of them to true.
        /// </summary>
        private bool _IsCrossCurrency;
        public bool IsCrossCurrency
        {
            get { return _IsCrossCurrency; }
            set
            {
                _IsCrossCurrency = value;
                OnPropertyChanged();
            }
        }

        private bool _ShowAccountSummary;
        public bool ShowAccountSummary
        {
            get { return _ShowAccountSummary; }

            set
            {
                _ShowAccountSummary = value;
                OnPropertyChanged();
            }
        }

        #region Documents

        private IList<FileDataModel> _SelectedFileList = new List<FileDataModel>();
        /// <summary>
        /// Filled by BrowseFiles and trimmed by RemoveFile. Replacing the list raises no change
        /// notification.
        /// </summary>
        public IList<FileDataModel> SelectedFileList
        {
            get { return _SelectedFileList; }

            set
            {
                _SelectedFileList = value;
            }
        }
        private IList<string> _filePlaceHolderList = new List<string>();
        public IList<string> FilePlaceHolderList
        {
            get { return _filePlaceHolderList; }

            set
            {
                _filePlaceHolderList = value;
            }
        }

        private ObservableCollection<ImageUploadModel> _imageCollection = new ObservableCollection<ImageUploadModel>();
        /// <summary>
        /// One slot per picked document. RemoveFile finds a slot through its btnClassID, which
        /// holds the file name.
        /// </summary>
        public ObservableCollection<ImageUploadModel> imageCollection
        {
            get { return _imageCollection; }
            set
            {
                _imageCollection = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True while at least one document is kept. RemoveFile recomputes it from SelectedFileList
        /// after each removal.
        /// </summary>
        private bool _IsDocumentUploaded;
        public bool IsDocumentUploaded
        {
            get { return _IsDocumentUploaded; }
            set
            {
                _IsDocumentUploaded = value;
                OnPropertyChanged();
            }
        }

        public string _SupportDoc = string.Empty;
        public string SupportDoc
        {
            get { return _SupportDoc; }
            set
            {
                _SupportDoc = value;
                OnPropertyChanged();
            }
        }

        private ImageSource _DocImage;
        public ImageSource DocImage
        {
            get { return _DocImage; }
            set
            {
                _DocImage = value;
                OnPropertyChanged();
            }
        }

        public string _DocFileName = string.Empty;
        public string DocFileName
        {
            get { return _DocFileName; }
            set
            {
                _DocFileName = value;
                OnPropertyChanged();
            }
        }

        private bool _IsDocumentUpload;
        public bool IsDocumentUpload
        {
            get { return _IsDocumentUpload; }
            set
            {
                _IsDocumentUpload = value;
                OnPropertyChanged();
            }
        }


        #endregion

        PropertyBase _Narration = new PropertyBase();
        public PropertyBase Narration
        {
            get
            {
                return _Narration;
            }
            set
            {
                _Narration = value;
                OnPropertyChanged();
            }
        }

        private string _PaymentPurposeLabel = "";
        public string PaymentPurposeLabel
        {
            get => _PaymentPurposeLabel;
            set
            {
                _PaymentPurposeLabel = value;
                OnPropertyChanged();
            }
        }

        #region What the TransferDomesticBank page calls

        public ICommand NextPageCommand { get; set; }
        public ICommand BrowseFilesCommand { get; set; }
        public ICommand RemoveFileCommand { get; set; }

        /// <summary>The page's Loaded handler: the pickers and entries are looked up on this page.</summary>
        public void HandleLoad(object sender, EventArgs e)
        {
            // All control lookups in ProcessKeyTapped and ResetPopups go through ContentPage. A
            // sender that is not a ContentPage keeps the page stored before.
            ContentPage = sender as ContentPage ?? ContentPage;
        }

        /// <summary>The page's Unloaded handler: no picker stays open behind it.</summary>
        public void HandleUnload(object sender, EventArgs e)
        {
            // Closing the pickers on unload means none is still marked open when the page is shown
            // again.
            ResetPopups();
        }

        /// <summary>The "template created" alert's answer: the payment templates are fetched and shown again.</summary>
        public void RetreiveTemplate(Request r)
        {
            // The Request argument is not read; any answer to the alert refetches the templates.
            AppUtility.ServiceImpl?.RetreivePaymentTemplate();
        }

        /// <summary>
        /// The routes' query, kept once: the transfer screen's answer ("2"), a transfer to repeat
        /// ("138"), the favourite it came from ("20", "27", "21"), a template name ("23") and an
        /// instruction sent back for editing ("199", its row 22). The drop-downs are filled from the
        /// answer and a repeated or edited transfer fills the form again.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Only the first call does any work. Later navigations back to this page keep the form
            // as the user left it.
            if (IsLoadedFirstTime || query == null)
            {
                return;
            }
            // A missing key or a value of the wrong type leaves the matching property null (or an
            // empty string for the two string keys).
            ParsedResponse = query.TryGetValue("2", out var parsed) ? parsed as IList<BFDictionary<string, string>> : null;
            tranBundle = query.TryGetValue("138", out var bundle) ? bundle as BFDictionary<string, string> : null;
            FavList = query.TryGetValue("20", out var fav) ? fav as IList<FavoriteListModel> : null;
            destList = query.TryGetValue("27", out var dest) ? dest as DomesticPaymentDestModel : null;
            FavType = query.TryGetValue("21", out var type) ? type as string ?? string.Empty : string.Empty;
            templateName = query.TryGetValue("23", out var name) ? name as string ?? string.Empty : string.Empty;
            // Either favourite key alone marks the form as a favourite, and that adds "*" to
            // labels that are set after this point.
            isFromFav = IsFromFavorite = FavList != null || destList != null;
            // The edit source is the first row of the "199" list whose "1017" is "22". A missing
            // list or no such row leaves editRow null.
            var editRow = (query.TryGetValue("199", out var edit) ? edit as IList<BFDictionary<string, string>> : null)?.FirstOrDefault(x => "22".Equals(x["1017"]));
            // Without an edited instruction, the id is empty, and NavigateToNextPage sends that
            // empty string under "1439".
            InstructionId = editRow?.GetValueOrDefault("1439") ?? string.Empty;

            // A missing answer becomes an empty list, so every drop-down ends up empty instead of
            // throwing.
            var rows = ParsedResponse ?? new List<BFDictionary<string, string>>();
            AllAccountList = rows.Where(x => "44".Equals(x.GetValueOrDefault("1017"))).ToList();
            AllBankBranchList = rows.Where(x => "94".Equals(x.GetValueOrDefault("1017"))).ToList();
            // The account drop-down is built by AppUtility from all rows, with the "main" and
            // "account" resource words passed in for its display text.
            AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(AppUtility.CreateFromAccountDropDownModel(rows), BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
            // Each bank item is built from the row's "1316" and "1634", with "1315" kept as
            // SwiftBic. NavigateToNextPage later compares the selected OptionValue with "1634", so
            // these must agree.
            DestBankItemsSource = new ObservableCollection<PopupDropDownModel>(AllBankBranchList.Select(x => new PopupDropDownModel(x["1316"], x["1634"]) { SwiftBic = x.GetValueOrDefault("1315") }));
            // Currency items come from the "93" rows. Each item uses the row's "1043" for both
            // arguments, so a currency's text and value are the same code.
            PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>(rows.Where(x => "93".Equals(x.GetValueOrDefault("1017"))).Select(x => new PopupDropDownModel(x["1043"], x["1043"])));

            // A repeated transfer's row takes precedence over an edited instruction's row. With
            // neither present, the form stays blank.
            if ((tranBundle ?? editRow) is { } row)
            {
                // Each selection is made through its setter, so the labels, symbol, decimal
                // places, list filtering and rate flag update exactly as they would for a tap. A
                // value with no matching item is left unselected.
                var from = AccountItemsSource.FirstOrDefault(x => x.AccountNumber.Equals(row.GetValueOrDefault("1078")));
                if (from != null) TransferFromItemSelected = from;
                // An instruction's row names the bank (1055) rather than its code.
                var bank = DestBankItemsSource.FirstOrDefault(x => x.OptionValue.Equals(row.GetValueOrDefault("1634")) || x.OptionText.Equals(row.GetValueOrDefault("1055")));
                // The bank is matched by its "1634" code or, failing that, by the name stored in
                // "1055".
                if (bank != null) DestinationBankItemSelected = bank;
                var ccy = PaymentCurrencyItemsSource.FirstOrDefault(x => x.OptionValue.Equals(row.GetValueOrDefault("1043")));
                // Currency is set after the account, so its setter compares against the account's
                // currency and decides isShowRate.
                if (ccy != null) PaymentCurrencyItemSelected = ccy;
                // Missing values become empty strings, which the validation in NavigateToNextPage
                // then reports as required.
                ReceiverAccount.Value = row.GetValueOrDefault("1058") ?? string.Empty;
                ReceiverName.Value = row.GetValueOrDefault("1051") ?? string.Empty;
                Amount.Value = row.GetValueOrDefault("1036") ?? string.Empty;
                Notes.Value = row.GetValueOrDefault("1067") ?? string.Empty;
            }
            // Setting the flag last means a call that throws part-way can run again on the next
            // navigation.
            IsLoadedFirstTime = true;
            // Hides the loader that the navigation to this page showed.
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }

        /// <summary>
        /// The bank prices the amount from the chosen account in the payment currency (fee, rate, hash), as the
        /// amount typed and Continue ask; the loader their callers show is hidden. False when there is nothing
        /// to price yet or the bank refused.
        /// </summary>
        public async Task<bool> GetCommissionAndEquivalentAmount()
        {
            // The source account is the row whose "1031" equals the stored account number, for
            // example "123456" from option "123|456". No selection or no match means there is
            // nothing to price.
            var source = AllAccountList.FirstOrDefault(x => x["1031"].Equals(AccntNumberFrom.Value));
            // A true result from ValidateAmount counts as an invalid amount here, the same reading
            // NavigateToNextPage uses. Either failure hides the loader and returns false without
            // calling the bank.
            if (source == null || AppUtility.ValidateAmount(Amount.Value))
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
                return false;
            }
            // With no payment currency chosen, the account's own currency ("1033") is used, so the
            // transfer is priced in the source currency.
            var currency = !string.IsNullOrEmpty(PaymentCurrency.Value) ? PaymentCurrency.Value : source["1033"];
            // A single "62" request row is sent with the source account and currency, the amount
            // in invariant form and the target currency. The service name is
            // "DOMESTIC_PAYMENT_SINGLE".
            var quote = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "1017", "62" }, { "1253", "DOMESTIC_PAYMENT_SINGLE" }, { "1036", Common.Utility.ConvertToCultureInvariantAmount(Amount.Value) }, { "1731", currency }, { "1078", source["1031"] }, { "1754", source["1033"] }, { "2309", currency } }
            });
            // The loader is hidden before the result is checked, so every path out of this method
            // leaves it hidden.
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            // CheckForException handles a failed or refused answer against this page, and the
            // method then returns false so that Continue stops.
            if (!Common.Utility.CheckForException(quote, ContentPage))
            {
                return false;
            }
            // The priced values are read from the answer row whose "1017" is "102".
            var priced = quote.First(x => "102".Equals(x["1017"]));
            TransferFeeAmount = priced["1756"];
            // The fee row is shown only when ValidateAmount returns false for the fee, the same
            // test that accepts a typed amount.
            TransferFeeVisible = !AppUtility.ValidateAmount(TransferFeeAmount);
            ExchangeRate = priced["1071"];
            HighPriorityCurr = priced["1561"];
            LowPriorityCurr = priced["1562"];
            // Only the exact string "True" turns the rate line on. Any other value, including
            // "true", turns it off, and this overrides what the currency setters decided.
            isShowRate = "True".Equals(priced["1760"]);
            HashData = priced["1554"];
            return true;
        }

        /// <summary>
        /// Continue: the form must name the account, the receiver's account, name and bank and an
        /// amount; the transfer is priced by the bank (fee, rate) and the review opens with the
        /// payment ("62", "63") and the documents picked.
        /// </summary>
        public async Task NavigateToNextPage(INavigation navigation)
        {
            // All three flags are set before the combined check, so every invalid field shows its
            // error at once rather than one at a time.
            ReceiverAccount.IsNotValid = string.IsNullOrWhiteSpace(ReceiverAccount.Value);
            ReceiverName.IsNotValid = string.IsNullOrWhiteSpace(ReceiverName.Value);
            Amount.IsNotValid = AppUtility.ValidateAmount(Amount.Value);
            var source = AllAccountList.FirstOrDefault(x => x["1031"].Equals(AccntNumberFrom.Value));
            // The bank row is found by comparing "1634" with the selected bank's OptionValue. With
            // no bank selected, OptionValue is null and no row matches.
            var bank = AllBankBranchList.FirstOrDefault(x => x["1634"].Equals(DestinationBankItemSelected?.OptionValue));
            // Missing account or bank, or any invalid field, shows one general alert and stops
            // before the loader appears.
            if (source == null || bank == null || ReceiverAccount.IsNotValid || ReceiverName.IsNotValid || Amount.IsNotValid)
            {
                await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Please selected required values!", "Ok", null, null, true, true);
                return;
            }
            // The loader shown here is hidden inside GetCommissionAndEquivalentAmount on every
            // path it takes.
            AppUtility.DrarariaUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            // A failed or refused pricing call stops the flow without navigating, leaving the form
            // as it was.
            if (!await GetCommissionAndEquivalentAmount())
            {
                return;
            }
            // The same currency rule as the pricing call, so the map carries the currency the
            // quote was made in.
            var currency = !string.IsNullOrEmpty(PaymentCurrency.Value) ? PaymentCurrency.Value : source["1033"];
            // The invariant amount string is used for both amount keys, for the review's
            // unformatted amount and for the summary.
            var amount = Common.Utility.ConvertToCultureInvariantAmount(Amount.Value);

            // The payment map for the review. Source account and currency come from the account
            // row, and the bank's code, name and "1315" come from its row. The amount and currency
            // each appear under two keys, and today's date under two keys. The quote's rate and
            // hash are included. The timing ("Immediate"), "false" for "1309" and the instruction
            // id are fixed here.
            var map = new BFDictionary<string, string>
            {
                ["1078"] = source["1031"], ["1754"] = source["1033"], ["1058"] = ReceiverAccount.Value.Trim(), ["1051"] = ReceiverName.Value.Trim(),
                ["1634"] = bank["1634"], ["1055"] = bank["1316"], ["1460"] = bank.GetValueOrDefault("1315") ?? string.Empty, ["1036"] = amount, ["1515"] = amount,
                ["1077"] = currency, ["1216"] = currency, ["1067"] = Notes.Value?.Trim() ?? string.Empty, ["2305"] = Narration.Value?.Trim() ?? string.Empty,
                ["1071"] = ExchangeRate, ["1554"] = HashData, ["1035"] = AppUtility.CurrentDate, ["1070"] = AppUtility.CurrentDate, ["1844"] = ClearingNetworkId ?? string.Empty,
                ["1063"] = "Immediate", ["1309"] = "false", ["1439"] = InstructionId,
            };
            // The review model repeats key values from the map with the display text of the source
            // account, plus the pricing results and the favourite flag.
            var review = new ReviewDataModel
            {
                ExchangeRate = ExchangeRate, PaymentMap = map, PaymentCurrency = currency, UnformattedAmount = amount,
                SourceAccountNumber = TransferFrom.Value, DestinationAccountNumber = map["1058"], Receiver = map["1051"], Notes = map["1067"],
                IsShowRate = isShowRate, TransferFeeAmount = TransferFeeAmount, IsTransferFeeVisible = TransferFeeVisible, IsFromFavorite = IsFromFavorite,
                HighPriorityCurr = HighPriorityCurr, LowPriorityCurr = LowPriorityCurr,
            };
            // The summary the review shows: the amount, the rate when currencies differ, the fee, and the receiver at the bank.
            var confirmation = new VMPaymentConfirmation { PaymentMap = map }.WithTransferSummary(AppUtility.ConvertAmountToCurrencySpecific(amount, currency),
                isShowRate ? $"{DraraRiaResx.label_rate} {AppUtility.ConvertAmountToCurrencySpecific("1", LowPriorityCurr)} = {AppUtility.ConvertExchangeRateToCurrencySpecific(ExchangeRate, HighPriorityCurr)}" : null,
                TransferFeeVisible ? AppUtility.ConvertAmountToCurrencySpecific(TransferFeeAmount, source["1033"]) : null,
                map["1051"], map["1058"], map["1055"]);
            // The review page receives the confirmation under "62" and the review model under
            // "63". The call is not awaited, so this method returns as soon as navigation starts.
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferDomesticBankReview", new Dictionary<string, object> { { "62", confirmation }, { "63", review } });
        }

        /// <summary>A tapped upload box: the document picked is kept, with a slot showing its name and a remove button.</summary>
        public async Task BrowseFiles()
        {
            // Cancelling the picker returns null and leaves the document list unchanged.
            var picked = await FilePicker.Default.PickAsync();
            if (picked == null)
            {
                return;
            }
            // The whole file is copied into memory. Both streams are disposed when the method
            // ends.
            using var stream = await picked.OpenReadAsync();
            using var memory = new System.IO.MemoryStream();
            await stream.CopyToAsync(memory);
            // The bytes are kept with the file name. RemoveFile uses that name later to find the
            // file again.
            SelectedFileList.Add(new FileDataModel { FileName = picked.FileName, FileContent = memory.ToArray() });
            // The slot's FrameID is the count before the add, so the slots are numbered 0, 1, 2 in
            // the order they were picked. The file name fills the placeholder, the value and the
            // remove button's id.
            imageCollection.Add(new ImageUploadModel { docplaceHolder = picked.FileName, docValue = picked.FileName, btnClassID = picked.FileName, isremoveBtnVisible = true, FrameID = imageCollection.Count });
            IsDocumentUploaded = true;
        }

        /// <summary>A slot's remove button (its ClassId is the document's name): the document is dropped.</summary>
        public void RemoveFile(Button button)
        {
            var name = button?.ClassId;
            // Every document and slot with that name is removed. Two picks of files with the same
            // name therefore leave together.
            foreach (var file in SelectedFileList.Where(x => x.FileName == name).ToList()) SelectedFileList.Remove(file);
            foreach (var slot in imageCollection.Where(x => x.btnClassID == name).ToList()) imageCollection.Remove(slot);
            // The uploaded flag goes false once the last document has been removed.
            IsDocumentUploaded = SelectedFileList.Count > 0;
        }

        #endregion

        /// <summary>
        /// Builds an empty upload slot showing the given glyph. The box colour is parsed from a hex
        /// string by Color.FromArgb, and the style comes from the "upload_image_preview" entry in
        /// the merged "Styles" dictionary. The remove button is hidden because the slot holds no
        /// document yet.
        /// </summary>
        public ImageUploadModel CreateCameraIcon(string pH, int i, string iconValue, string hexValue)
        {

            return new ImageUploadModel
            {
                iconUnicode = iconValue,
                boxColor = Color.FromArgb(hexValue),
                boxStyle = AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Style,
                isGlyphVisible = true,
                isremoveBtnVisible = false,
                FrameID = i,
                docplaceHolder = pH,
            };
        }
    }
}
