/*
 * Backs a transfer form: the page binds to its notifying properties and sends taps on its fields
 * through EntryTappedCommand. Picking a source account narrows the payment-currency list. The
 * chosen currency pair narrows the contract options, and a chosen contract fills the amount, rates
 * and summary. Picking a beneficiary narrows the transfer modes by SWIFT/BIC. The setters read
 * AllContractDBList, AllBankBranchList, BankClearingModesDataBundle, EquivalentDataBundle and
 * OriginalTransferCurrencyList, so these must be filled before selections are made. Popups are
 * looked up by name on ContentPage on every call, so that page must be set before any tap or
 * reset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.CustomControl;
using System.Linq;
using LorvaVel.Shared.Data;
using Microsoft.Maui.Layouts;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic
{
    /// <summary>
    /// One selection setter can set off others in a chain: TransferFromItemSelected calls
    /// FilterTransferCurrency, which assigns PaymentCurrencyItemSelected, which rebuilds the
    /// contract list and clears ContractNumberItemSelected. The order of assignments inside these
    /// setters therefore matters. Most properties follow one pattern: store the value and raise
    /// PropertyChanged, with no equality check, so assigning the same value again still notifies
    /// bindings.
    /// </summary>
    public class TransferLocalBankViewModel : ViewModelBase
    {
        private string _transferFee;
        private bool _transferFeeVisible = false;

        /// <summary>
        /// Only wires the tap command and sets the header text, navigation colours, the purpose
        /// label (looked up by resource key) and the favourite icon. No list is loaded here, so
        /// every collection starts empty until a caller assigns it.
        /// </summary>
        public TransferLocalBankViewModel()
        {
            // The command parameter is the tapped field's key. For several cases ProcessKeyTapped
            // also uses that key as the element name to look up on the page, so keys and element
            // names must match.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            HeaderText = BankFlexResx.label_transfer_to_local_bank_toDomestic;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";
            PaymentPurposeLabel = AppUtility.GetResource("label_Purpose_of_transfer");
            IsFavouriteIconVisible = true;
        }

        public ICommand? EntryTappedCommand { get; private set; }

        /// <summary>
        /// Handles a field tap by key. Drop-down keys focus the inline entry where there is one,
        /// capture the screen and show the matching popup; text keys reveal and focus their entry
        /// and close popups. Because it is async void, an exception thrown after an await can't be
        /// caught by the command that calls it. A null or empty key does nothing at all, including
        /// the keyboard step at the end.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // Each lookup is by element name on the current page and yields null when the page has
            // no such element. That is why every popup case tests for null before using the popup.
            PopUpAccountDropDown? popuPaccount = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
            PopupDropDown? popupModeOfTransfer = ContentPage.FindByName<PopupDropDown>("ModeOfTransferPopup");
            PopupDropDown? wspCurrency = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
            PopupDropDown? wpClearingNetwork = ContentPage.FindByName<PopupDropDown>("ClearingNetworkPopup");
            PopupDropDown? popSelectModeOfTransfer = ContentPage.FindByName<PopupDropDown>("SelectModeOfTransferPopup");
            PopupDropDown? popBeneficiary = ContentPage.FindByName<PopupDropDown>("BeneficiaryPopup");
            PopupDropDown? popContractNumber = ContentPage.FindByName<PopupDropDown>("ContractNumberPopup");
            PopupDropDown? popDD = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");
            if (!string.IsNullOrEmpty(k))
            {
                // Keys not listed here fall to the default case, which only closes popups.
                switch (k)
                {
                    case "ddlTransferFrom":
                        if (popuPaccount != null)
                        {
                            // The popup is shown on the main thread after CaptureScreenAsync
                            // returns. The captured page bytes are handed to ImgBAr before
                            // IsVisible is set, so the popup already has them when it becomes
                            // visible. IsPopUpDropDownOpen turns true only after that await, not
                            // when the tap is first handled.
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                byte[] pageBitmap = await AppUtility.AppImpl!.CaptureScreenAsync(true);
                                popuPaccount.ImgBAr = pageBitmap;
                                popuPaccount.IsVisible = popuPaccount.IsVisible = true;
                                IsPopUpDropDownOpen = true;
                            });
                        }
                        break;
                    // Same capture-then-show sequence as the account popup. The frequency and
                    // contract-number cases have no inline entry to reveal or focus.
                    case "ddlFrequency":
                        if (popDD != null)
                        {
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                byte[] pageBitmap = await AppUtility.AppImpl!.CaptureScreenAsync(true);
                                popDD.ImgBAr = pageBitmap;
                                popDD.IsVisible = true;
                                IsPopUpDropDownOpen = true;
                            });
                        }
                        break;
                    case "ddlContractNumber":
                        if (popContractNumber != null)
                        {
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                byte[] pageBitmap = await AppUtility.AppImpl!.CaptureScreenAsync(true);
                                popContractNumber.ImgBAr = pageBitmap;
                                popContractNumber.IsVisible = true;
                                IsPopUpDropDownOpen = true;
                            });
                        }
                        break;
                    case "ddlModeOfTransfer":
                        // A mode list that exists but is empty shows an information alert and
                        // returns early. This happens, for example, after a beneficiary whose
                        // SWIFT/BIC matched no clearing modes. Neither the popup nor the keyboard
                        // step below runs in that case. A null list falls through to the else
                        // branch.
                        if (ModeOfTransferItemsSource != null && ModeOfTransferItemsSource.Count == 0)
                        {
                            AppUtility.BankflexUtilityImpl!.ShowBankflexAlert(BankFlexResx.label_information, BankFlexResx.clearing_option_not_set_for_beneficiary_bank, BankFlexResx.btnOk);
                            return;
                        }                            
                        else
                        {
                            // The tapped key is also the name of the EntryItemDropdown, so this
                            // lookup expects a control with that name on the page. Its inner entry
                            // is made visible and focused before the popup opens.
                            var p = ContentPage.FindByName<EntryItemDropdown>(k);
                            CustomEntry? sp = p.FindByName<CustomEntry>("customDropdown");
                            StackLayout? sl = p.FindByName<StackLayout>("SLCustomEntry");
                            if (sp != null)
                            {
                                sp.IsVisible = true;
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    sp.Focus();
                                });
                            }
                            if (popupModeOfTransfer != null)
                            {
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    byte[] pageBitmap = await AppUtility.AppImpl!.CaptureScreenAsync(true);
                                    popupModeOfTransfer.ImgBAr = pageBitmap;
                                    popupModeOfTransfer.IsVisible = true;
                                    // Unlike the other popups, this one also sets BlurImage before
                                    // it becomes visible.
                                    popupModeOfTransfer.BlurImage = true;
                                    IsPopUpDropDownOpen = true;
                                });
                            }
                        }
                        break;
                    case "txtAmount":
                        // The amount field has no popup. It reveals the formatted entry, clears
                        // the surrounding border's stroke and focuses the entry.
                        var a = ContentPage.FindByName<EntryItemAmount>(k);
                        FormattedAmountEntry? sa = a.FindByName<FormattedAmountEntry>("customAmount");
                        Label? currencyLabel = a.FindByName<Label>("lblCurrencySymbol");
                        if (sa != null)
                        {
                            sa.IsVisible = true;

                            // The Border is found by walking exactly four parents up from the
                            // entry, so the amount control's layout must keep that nesting. If the
                            // fourth parent isn't a Border, the null-forgiving stroke assignment
                            // below throws.
                            var boder = sa.Parent.Parent.Parent.Parent as Border;
                            // This cast likewise requires the entry's grandparent to be a
                            // StackLayout whose first child is a Label; otherwise it throws.
                            var currLbl = (Label)(sa.Parent.Parent as StackLayout)!.Children[0];
                            boder!.Stroke = Colors.Transparent;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                sa.Focus();
                            });
                        }
                        // The amount case clears the open-popup flag without hiding any popup
                        // itself, so a popup that is already visible stays visible.
                        IsPopUpDropDownOpen = false;
                        break;
                    case "ddlCurrency":
                        // Currency drop-down: the inline entry is revealed and the control's
                        // prefilled label hidden only when both the entry and its StackLayout are
                        // found. The currency popup opens either way.
                        var cr = ContentPage.FindByName<EntryItemDropdown>(k);
                        CustomEntry? scr = cr.FindByName<CustomEntry>("customDropdown");
                        StackLayout? slCurrency = cr.FindByName<StackLayout>("SLCustomEntry");
                        if (slCurrency != null && scr != null)
                        {
                            scr.IsVisible = true;
                            cr.PrefilledLabelTextVisible = false;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                scr.Focus();
                            });
                        }
                        if (wspCurrency != null)
                        {
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                byte[] pageBitmap = await AppUtility.AppImpl!.CaptureScreenAsync(true);
                                wspCurrency.ImgBAr = pageBitmap;
                                wspCurrency.IsVisible = wspCurrency.IsVisible = true;
                                IsPopUpDropDownOpen = true;
                            });
                        }
                        break;
                    case "txtCurrency":
                        EntryItemText pCurrency = ContentPage.FindByName<EntryItemText>(k);
                        CustomEntry? curr = pCurrency.FindByName<CustomEntry>("customText");
                        if (curr != null)
                        {
                            curr.IsVisible = true;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                curr.Focus();
                            });
                        }
                        // The text-field cases close popups through ResetPopups, which also clears
                        // IsPopUpDropDownOpen. As a result, the keyboard check after the switch
                        // leaves the keyboard alone for them.
                        ResetPopups();
                        break;
                    case "ddlBeneficiary":
                        // Beneficiary drop-down: same pattern as the currency case, revealing the
                        // entry and hiding the prefilled label only when both inner elements
                        // exist.
                        var p1 = ContentPage.FindByName<EntryItemDropdown>(k);
                        CustomEntry? sp1 = p1.FindByName<CustomEntry>("customDropdown");
                        StackLayout? sl1 = p1.FindByName<StackLayout>("SLCustomEntry");
                        if (sp1 != null && sl1 != null)
                        {
                            sp1.IsVisible = true;
                            p1.PrefilledLabelTextVisible = false;
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                sp1.Focus();
                            });
                        }
                        if (popBeneficiary != null)
                        {                           
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    byte[] pageBitmap = await AppUtility.AppImpl!.CaptureScreenAsync(true);
                                    popBeneficiary.ImgBAr = pageBitmap;
                                    popBeneficiary.IsVisible = popBeneficiary.IsVisible = true;
                                    IsPopUpDropDownOpen = true;
                                });
                        }
                        break;
                    case "txtNote":
                        var p2 = ContentPage.FindByName<EntryItemEditor>(k);
                        // The ScrollView named scrollDomestic is scrolled until the editor sits at
                        // the end of the visible area. The handler awaits this animated scroll
                        // before it asks for focus.
                        var scroll1 = ContentPage.FindByName<ScrollView>("scrollDomestic");
                        CustomEditor? sp2 = p2.FindByName<CustomEditor>("customText");
                        if (sp2 != null)
                        {
                            sp2.IsVisible = true;
                            await scroll1.ScrollToAsync(sp2, ScrollToPosition.End, true);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                sp2.Focus();
                            });
                        }
                        ResetPopups();
                        break;
                    case "txtNarration":
                        // Same steps as the note editor, for the narration editor. Both editors
                        // use the inner element name customText.
                        var p3 = ContentPage.FindByName<EntryItemEditor>(k);
                        var scroll2 = ContentPage.FindByName<ScrollView>("scrollDomestic");
                        CustomEditor? sp3 = p3.FindByName<CustomEditor>("customText");
                        if (sp3 != null)
                        {
                            sp3.IsVisible = true;
                            await scroll2.ScrollToAsync(sp3, ScrollToPosition.End, true);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                sp3.Focus();
                            });
                        }
                        ResetPopups();
                        break;

                    default:
                        ResetPopups();
                        break;
                }
                // Hides the soft keyboard only while IsPopUpDropDownOpen is true. The text-field
                // and amount cases have just cleared that flag, either through ResetPopups or
                // directly.
                if (IsPopUpDropDownOpen)
                    AppUtility.AppImpl.HideKeyboard();
            }
           }

        /// <summary>
        /// Closes whichever of the account, currency, destination-bank, select-mode-of-transfer and
        /// contract-number popups exist on the page. It clears IsPopUpDropDownOpen first,
        /// regardless of which popups are found. Popups not named here, such as the frequency,
        /// beneficiary and ModeOfTransferPopup ones, keep their current visibility.
        /// </summary>
        public void ResetPopups()
        {
            PopUpAccountDropDown? popuPaccount = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
            PopupDropDown? wspDestinationBank = ContentPage.FindByName<PopupDropDown>("DestinationBankPopup");
            PopupDropDown? wspCurrency = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
            PopupDropDown? popupModeOfTransfer = ContentPage.FindByName<PopupDropDown>("SelectModeOfTransferPopup");
            PopupDropDown? popContractNumber = ContentPage.FindByName<PopupDropDown>("ContractNumberPopup");

            IsPopUpDropDownOpen = false;
            if (popuPaccount != null)
            {
                popuPaccount.IsVisible = false;
            }
            if (wspCurrency != null)
            {
                wspCurrency.IsVisible = false;
            }
            if (wspDestinationBank != null)
            {
                wspDestinationBank.IsVisible = false;
            }
            if (popupModeOfTransfer != null)
            {
                popupModeOfTransfer.IsVisible = false;
            }
            if (popContractNumber != null)
            {
                popContractNumber.IsVisible = false;
            }
        }

        /// <summary>
        /// Filled from the chosen contract and cleared for the indicative option.
        /// ContractNumberItemSelected reads it back for the receiver-amount calculation and for
        /// DisplayRateConversion.
        /// </summary>
        private string _exchangeRate = "";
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
        public string TransferFee
        {
            get
            {
                return _transferFee;
            }
            set
            {
                _transferFee = value;
                OnPropertyChanged(nameof(TransferFee));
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

        /// <summary>
        /// PropertyBase holders are replaced only through their setters; the form edits their
        /// Value. ResetWorkSession clears that Value for Notes, Amount and Narration.
        /// </summary>
        PropertyBase _Notes = new PropertyBase();
        public PropertyBase Notes
        {
            get
            {
                return _Notes;
            }
            set
            {
                _Notes = value;
                OnPropertyChanged(nameof(Notes));
            }
        }

        /// <summary>
        /// Filled from the chosen contract's data and cleared when the indicative option is picked.
        /// ContractNumberItemSelected then reads it back as the amount to convert.
        /// </summary>
        PropertyBase _Amount = new PropertyBase();
        public PropertyBase Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }
        /// <summary>
        /// An asterisk is appended when IsFromFavorite is already true at the moment of assignment.
        /// Setting IsFromFavorite later doesn't mark the label, and the initial resource value is
        /// never marked because the setter hasn't run. Unlike CurrencyLabel, this setter doesn't
        /// check for an existing asterisk, so assigning an already marked text adds a second one.
        /// </summary>
        private string _LabelText = BankFlexResx.label_receiver_acct_num_colon;
        public string LabelsText
        {
            get
            {
                return _LabelText;
            }
            set
            {
                _LabelText = value;
                if (IsFromFavorite)
                {
                    _LabelText = value + "*";
                }

                OnPropertyChanged(nameof(LabelsText));
            }
        }
        /// <summary>
        /// For a contract, this holds Amount.Value formatted for SellRateCurrency; it is emptied
        /// for the indicative option.
        /// </summary>
        private string _TransferAmount;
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

        /// <summary>
        /// Set to EquiAmount when a contract is chosen, so it carries the converted figure
        /// formatted for BuyRateCurrency.
        /// </summary>
        private string _TotalDebitAmount;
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

        /// <summary>
        /// The change is raised under the lower-case name paymentMap, and bindings must use exactly
        /// that name.
        /// </summary>
        private BFDictionary<string, string> _paymentMapp;
        public BFDictionary<string, string> paymentMap
        {
            get
            {
                return _paymentMapp;
            }
            set
            {
                _paymentMapp = value;

                OnPropertyChanged(nameof(paymentMap));
            }
        }

        /// <summary>
        /// Turned on only when a real contract is chosen. It is turned off whenever the account
        /// list or the payment-currency list is replaced, and when the indicative option is picked.
        /// </summary>
        private bool _isShowSummary = false;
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

        private string _equivalentAmountForReceiver = string.Empty;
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
        /// <summary>
        /// Uses the same favourite marking as LabelsText, with the same behaviour: an asterisk is
        /// added on every assignment while IsFromFavorite is true.
        /// </summary>
        private string _lblReceiverName = BankFlexResx.label_receiver_name_colon;
        public string LabelReceiverName
        {
            get
            {
                return _lblReceiverName;
            }
            set
            {
                _lblReceiverName = value;
                if (IsFromFavorite)
                {
                    _lblReceiverName = value + "*";
                }
                
                OnPropertyChanged(nameof(LabelReceiverName));
            }
        }

        private string _amountLabel = BankFlexResx.label_amount;
        public string AmountLabel
        {
            get
            {
                return _amountLabel;
            }
            set
            {
                _amountLabel = value;
                if (IsFromFavorite)
                {
                    _amountLabel = value + "*";
                }
                
                OnPropertyChanged(nameof(AmountLabel));
            }
        }

        /// <summary>
        /// Marks the label only when IsFromFavorite is true and the value has no '*' yet, so
        /// assigning an already marked label leaves it unchanged. While IsFromFavorite is true, a
        /// null value throws at the Contains call.
        /// </summary>
        private string _currencyLabelLabel = BankFlexResx.label_ChooseCurrency;
        public string CurrencyLabel
        {
            get
            {
                return _currencyLabelLabel;
            }
            set
            {
                _currencyLabelLabel = value;
                if (IsFromFavorite && !value.Contains('*'))
                {
                    _currencyLabelLabel = value + "*";
                }                
                OnPropertyChanged(nameof(CurrencyLabel));
            }
        }

        /// <summary>
        /// Holds the display text of the chosen source account, built by TransferFromItemSelected.
        /// Whether its Value is blank decides IsFieldLabelVisible in that setter.
        /// </summary>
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
                OnPropertyChanged(nameof(TransferFrom));
            }
        }

        private ObservableCollection<PopupDropDownModel> _accountItemsSource = [];

        /// <summary>
        /// Replacing this list recomputes the popup height from the new items and clears
        /// IsShowSummary and IsCrossCurrency. UpdateTransferFromList replaces the list on every
        /// account pick, so any summary is hidden at that point too.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> AccountItemsSource
        {
            get
            {
                return _accountItemsSource;
            }
            set
            {
                _accountItemsSource = value;
                TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
                IsShowSummary = false;
                IsCrossCurrency = false;
                OnPropertyChanged(nameof(AccountItemsSource));
            }
        }

        private PopupDropDownModel _TransferFromItemSelected = new();

        /// <summary>
        /// Applies a source-account choice. The field is stored first so that setters triggered
        /// further down, through FilterTransferCurrency and PaymentCurrencyItemSelected, already
        /// see the new account. The display fields, the currency filter and the contract list are
        /// then rebuilt from it, and any contract selection is cleared.
        /// </summary>
        public PopupDropDownModel TransferFromItemSelected
        {
            get
            {
                return _TransferFromItemSelected;
            }
            set
            {
                _TransferFromItemSelected = value;
                UpdateTransferFromList(value);

                if (value != null)
                {
                    // OptionValue is split on '|' with empty parts dropped. If no part remains,
                    // none of the account fields below are touched. For example, "A|" yields one
                    // part and "A|B" yields two, which matters for the symbol rule below.
                    string[] OptValues = value.OptionValue.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                    if (OptValues.Length > 0)
                    {
                        // The first three characters of OptionCurrency are taken as the currency
                        // code, so an OptionCurrency shorter than three characters throws here.
                        string currencyCode = value.OptionCurrency.Substring(0, 3);
                        // The "(main)" marker is removed from the name before the display number
                        // is appended. For example, OptionText "Ops(main)" with
                        // AccountNumberForDisplay "0012" gives "Ops(0012) ", including the
                        // trailing space.
                        if(value.OptionText.Contains("(main)"))
                        {
                            TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") ";
                        }
                        else
                        {
                            TransferFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
                        }
                                                
                        TransferCurrency.Value = value.OptionCurrency;
                        // The account number is OptionValue with every '|' removed, then trimmed;
                        // for example, " A|B" gives "AB".
                        AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
                        // The symbol comes from CurrencySymbolMap only when OptionValue had two or
                        // more parts and the code is in the map; otherwise it is empty.
                        // CurrencySymbolToShow follows from that. A later read of a non-empty
                        // PaymentCurrency recomputes both from the payment currency instead.
                        SourceAccountCurrency = (OptValues.Length > 1) ? (CurrencySymbolMap.ContainsKey(currencyCode) ? CurrencySymbolMap[currencyCode] : string.Empty) : string.Empty;
                        CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                        // DecimalPlacesRequired is stored on AppUtility, not on this model. It is
                        // set here for the source currency and overwritten on every read of a
                        // non-empty PaymentCurrency.
                        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currencyCode);
                        AccountNumberforDisplay.Value = value.AccountNumberForDisplay;
                        // The contract choice is cleared because contract options depend on the
                        // source currency. Assigning null to the selection only raises its change
                        // notification and leaves ContractsNumber as emptied here.
                        ContractsNumber.Value = string.Empty;
                        ContractNumberItemSelected = null;                        

                        // This branching applies only to the institution id tested here. A
                        // base-currency account shows its description and keeps only the base
                        // currency. A THB account offers the base and THB currencies. Every other
                        // currency, and every other institution, gets the full currency list.
                        if ("BFBFL".Equals(AppUtility.FinancialInstitutionId, StringComparison.OrdinalIgnoreCase))
                        {
                            if (AppUtility.BaseCurrency.Equals(currencyCode, StringComparison.OrdinalIgnoreCase))
                            {
                                ShowLakCurrencyDescription = true;                                
                                ShowThbCurrencyDescription = false;
                                FilterTransferCurrency(true, currencyCode);
                            }
                            else if ("THB".Equals(currencyCode, StringComparison.OrdinalIgnoreCase))
                            {
                                ShowLakCurrencyDescription = false;                                
                                ShowThbCurrencyDescription = true;
                                FilterTransferCurrency(true, currencyCode);
                            }
                            else
                            {
                                ShowLakCurrencyDescription = false;                                
                                ShowThbCurrencyDescription = false;
                                FilterTransferCurrency(false, currencyCode);
                            }
                        }
                        else
                        {
                            ShowLakCurrencyDescription = false;                            
                            ShowThbCurrencyDescription = false;
                            FilterTransferCurrency(false, currencyCode);
                        }
                    }
                }

                // The backing field is read directly; it matches TransferFrom, since that property
                // only stores and returns it.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_TransferFrom.Value);
                // Reading PaymentCurrency runs its getter, which recomputes the symbol fields
                // whenever the payment currency is non-empty. isShowRate is true when the first
                // three characters of the source currency differ from the whole payment currency
                // text, for example "USD" against "LAK". A source currency shorter than three
                // characters sets it false.
                if (!string.IsNullOrEmpty(PaymentCurrency.Value))
                {
                    if (TransferCurrency.Value.Length>=3 && TransferCurrency.Value.Substring(0,3) != PaymentCurrency.Value)
                    {
                        isShowRate = true;
                    }
                    else
                    {
                        isShowRate = false;
                    }
                }

                // The contract list is rebuilt for this account's currency and the current payment
                // currency. HasContractNumber needs both selections, differing Currency values and
                // at least one contract option. When it ends up false, the amount field is
                // re-enabled.
                ContractsNumber.Value = string.Empty;
                FilterContractNumberList(value.Currency, PaymentCurrencyItemSelected.OptionValue);
                HasContractNumber = (value != null) && (PaymentCurrencyItemSelected != null) && (value.Currency != PaymentCurrencyItemSelected.OptionValue) && (ContractNumberItemsSource.Count > 0);
                OnPropertyChanged(nameof(TransferFromItemSelected));
            }
        }

        /// <summary>
        /// The full payment-currency list that FilterTransferCurrency narrows from. Its items are
        /// the same objects that go into PaymentCurrencyItemsSource, so IsVisible changes made
        /// through one list show in the other.
        /// </summary>
        public List<PopupDropDownModel> OriginalTransferCurrencyList = [];
        /// <summary>
        /// Rebuilds PaymentCurrencyItemsSource from OriginalTransferCurrencyList and resets the
        /// payment-currency selection. Each branch assigns the new list before the selection, so
        /// UpdatePaymentCurrencyList finds the item in the new list. The base currency gives the
        /// single base item, auto-selected. THB gives the base and THB items with nothing selected.
        /// Any other currency, or toFilter false, gives the whole list with nothing selected and
        /// SourceAccountCurrency set to "$".
        /// </summary>
        private void FilterTransferCurrency(bool toFilter, string currency)
        {
            ObservableCollection<PopupDropDownModel> result = [];

            if (toFilter)
            {
                // This comparison is case-sensitive, while the caller matched the base currency
                // ignoring case. If no base-currency item exists in the original list, nothing in
                // this branch runs, and the previous list and selection remain.
                if (currency.Equals(AppUtility.BaseCurrency))
                {
                    var item = OriginalTransferCurrencyList.FirstOrDefault(x => AppUtility.BaseCurrency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase));
                    if (item != null)
                    {
                        PaymentCurrencyItemsSource.Clear();
                        result.Add(item);
                        PaymentCurrencyItemsSource = result;

                        // Auto-selecting the only item runs PaymentCurrencyItemSelected, which
                        // sets PaymentCurrency and rebuilds the contracts. Its
                        // UpdatePaymentCurrencyList call marks this item as the visible one.
                        PaymentCurrencyItemSelected = item;
                    }
                }
                else if (currency.Equals("THB"))
                {
                    var items = new List<PopupDropDownModel>();

                    var listItems = (
                            OriginalTransferCurrencyList.Where(x =>
                            (AppUtility.BaseCurrency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase)) || (currency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase))
                            )).ToList();

                    PaymentCurrencyItemsSource.Clear();

                    // Setting IsVisible to false on every kept item clears any earlier selection
                    // mark before the empty selection is assigned.
                    listItems.ForEach(x => x.IsVisible = false);

                    foreach (var item in listItems)
                    {
                        result.Add(item);
                    }

                    PaymentCurrencyItemsSource = result;
                    // An empty model is assigned rather than null, because the
                    // PaymentCurrencyItemSelected setter reads value.OptionText straight away.
                    PaymentCurrencyItemSelected = new PopupDropDownModel();
                }
                else
                {
                    PaymentCurrencyItemsSource.Clear();
                    OriginalTransferCurrencyList.ForEach(x => x.IsVisible = false);

                    foreach (PopupDropDownModel d in OriginalTransferCurrencyList)
                    {
                        result.Add(d);
                    }
                    PaymentCurrencyItemsSource = result;
                    PaymentCurrencyItemSelected = new PopupDropDownModel();
                    // "$" is written after the selection is assigned, so it replaces whatever the
                    // selection setter left in SourceAccountCurrency.
                    SourceAccountCurrency = "$";
                }
            }
            else
            {
                PaymentCurrencyItemsSource.Clear();
                OriginalTransferCurrencyList.ForEach(x => x.IsVisible = false);

                foreach (PopupDropDownModel d in OriginalTransferCurrencyList)
                {
                    result.Add(d);
                }
                PaymentCurrencyItemsSource = result;
                PaymentCurrencyItemSelected = new PopupDropDownModel();
                SourceAccountCurrency = "$";
            }
        }
        /// <summary>
        /// Builds the contract options for one currency pair. It keeps rows of AllContractDBList
        /// whose "1045" parses above zero, whose "2373" equals fromCurrency and whose "2374" equals
        /// toCurrency, all compared case-sensitively. The current list is cleared in place first.
        /// The property is reassigned only when something matched, so with no match the cleared
        /// collection stays and its popup height isn't recomputed. For example, two matching rows
        /// give three options: both contracts, then the indicative entry.
        /// </summary>
        private void FilterContractNumberList(string fromCurrency, string toCurrency)
        {
            ContractNumberItemsSource.Clear();

            ObservableCollection<PopupDropDownModel> result = [];
            // Every row must carry each key read here. The Any check lets an empty list, or one
            // with no match, skip the query.
            if (AllContractDBList != null && AllContractDBList.Count > 0 && AllContractDBList.Any(x => (AppUtility.TryCastToDouble(x["1045"]) > 0) && x["2373"].Equals(fromCurrency) && x["2374"].Equals(toCurrency)))
            {
                IList<BFDictionary<string, string>> Contracts = (from BFDictionary<string, string> s in AllContractDBList
                                                                 where (AppUtility.TryCastToDouble(s["1045"]) > 0)
                                                                  && (s["2373"].Equals(fromCurrency))
                                                                  && (s["2374"].Equals(toCurrency))
                                                                 select s).ToList();
                if (Contracts != null && Contracts.Count > 0)
                {
                    foreach (var contract in Contracts)
                    {
                        // Each option's text joins the contract id ("1127"), the "1045" value
                        // formatted for the "2374" currency after the available-amount label, the
                        // "2373 to 2374" pair, a one-unit rate line and the "2376" validity.
                        // OptionValue is the contract id alone, which ContractNumberItemSelected
                        // uses to find the row again.
                        var availableAmount = BankFlexResx.available_amount +" : "+ AppUtility.ConvertAmountToCurrencySpecific(contract["1045"],
                               contract["2374"]);
                        var conversion = contract["2373"] + " to "+ contract["2374"];
                        var rates = $"{AppUtility.ConvertAmountToCurrencySpecific("1", contract["1591"])} = {contract["1071"]} {contract["1592"]}";
                        var validity =  BankFlexResx.valid_until + " : "+ contract["2376"];
                        PopupDropDownModel p = new($"{contract["1127"]}, {availableAmount}, {conversion}, {rates}, {validity}", contract["1127"]);
                        result.Add(p);
                    }
                }
            }
            if (result.Count > 0)
            {
                // The indicative entry carries the fixed OptionValue "Indicative".
                // ContractNumberItemSelected checks for that value by exact, case-sensitive match.
                result.Add(new PopupDropDownModel(BankFlexResx.standard_indicative_rate, "Indicative"));
                ContractNumberItemsSource = result;
            }
        }

        /// <summary>
        /// Holds the source account number with its '|' separators removed, as set by
        /// TransferFromItemSelected.
        /// </summary>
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
                OnPropertyChanged(nameof(AccntNumberFrom));
            }
        }

        /// <summary>
        /// Holds the source account's OptionCurrency. Both selection setters compare its first
        /// three characters with PaymentCurrency to set isShowRate.
        /// </summary>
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
                OnPropertyChanged(nameof(TransferCurrency));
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
                OnPropertyChanged(nameof(AccountNumberforDisplay));
            }
        }

        /// <summary>
        /// Marks the chosen account as the only visible one in the account list. Only the
        /// collection is copied; the items are the same objects, so the IsVisible changes apply to
        /// them directly. Reassigning the property raises the change notification for the list. A
        /// null choice, or one not present in the list, leaves the list as it is.
        /// </summary>
        private void UpdateTransferFromList(PopupDropDownModel ci)
        {
            if (ci != null && AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var itemsCopied = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);

                foreach (PopupDropDownModel item in itemsCopied)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }

                AccountItemsSource = itemsCopied;
            }
        }

        /// <summary>
        /// Reading this property has side effects. For a non-empty Value, it recomputes
        /// CurrencySymbol (from CurrencySymbolMap, keyed by the whole Value, when Value is longer
        /// than one character), AppUtility.DecimalPlacesRequired, SourceAccountCurrency and
        /// CurrencySymbolToShow. Every read, whether from bindings or from the checks in the
        /// selection setters, resets those fields to the payment currency.
        /// </summary>
        PropertyBase _PaymentCurrency = new PropertyBase();
        public PropertyBase PaymentCurrency
        {
            get
            {
                if (!string.IsNullOrEmpty(_PaymentCurrency.Value))
                {
                    CurrencySymbol = (_PaymentCurrency.Value.Length > 1) ? (CurrencySymbolMap.ContainsKey(_PaymentCurrency.Value) ? CurrencySymbolMap[_PaymentCurrency.Value] : string.Empty) : string.Empty;
                    AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(_PaymentCurrency.Value);
                    SourceAccountCurrency = CurrencySymbol;
                    CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
                }
                return _PaymentCurrency;
            }
            set
            {
                _PaymentCurrency = value;
                OnPropertyChanged(nameof(PaymentCurrency));
            }
        }

        private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = [];

        /// <summary>
        /// Has the same side effects as AccountItemsSource: replacing the list recalculates the
        /// popup height and clears IsCrossCurrency and IsShowSummary.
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
                CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                IsCrossCurrency = false;
                IsShowSummary = false;
                OnPropertyChanged(nameof(PaymentCurrencyItemsSource));
            }
        }

        private PopupDropDownModel _PaymentCurrencyItemSelected = new();

        /// <summary>
        /// Applies a payment-currency choice. The value must be non-null, because OptionText is
        /// read immediately. The setter sets PaymentCurrency, looks up the equivalent amount, sets
        /// isShowRate, and rebuilds the contract options for the source-to-payment pair, leaving no
        /// contract selected.
        /// </summary>
        public PopupDropDownModel PaymentCurrencyItemSelected
        {
            get
            {
                return _PaymentCurrencyItemSelected;
            }
            set
            {
                _PaymentCurrencyItemSelected = value;
                UpdatePaymentCurrencyList(value);
                PaymentCurrency.Value = value.OptionText;
                if (!string.IsNullOrEmpty(PaymentCurrency.Value))
                {
                    // Rows of EquivalentDataBundle are matched on "1043" against the first three
                    // characters of the payment currency. A non-empty payment currency shorter
                    // than three characters throws at Substring. SingleOrDefault throws if two
                    // rows share a code, so each code must appear at most once. With no match,
                    // EquiUSDAmount and EquiUSDCurrency keep their earlier values.
                    if (EquivalentDataBundle.Any(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))))
                    {
                        EquiUSDAmount = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1036"]).SingleOrDefault();
                        EquiUSDCurrency = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1043"]).SingleOrDefault();
                    }
                }

                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_PaymentCurrency.Value);

                // Unlike the account setter, this check has no length test, so a non-empty
                // TransferCurrency must hold at least three characters here.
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

                ContractsNumber.Value = string.Empty;
                // Contracts are filtered by the account's Currency and this option's OptionValue.
                // HasContractNumber then also needs this option's Currency to differ from the
                // account's Currency, and at least one contract option to exist.
                FilterContractNumberList(TransferFromItemSelected.Currency, value.OptionValue);
                HasContractNumber = (value != null) && (TransferFromItemSelected != null) && (value.Currency != TransferFromItemSelected.Currency) && (ContractNumberItemsSource.Count > 0);
                ContractsNumber.Value = string.Empty;
                // The contract selection is cleared last, so a contract chosen for the previous
                // currency pair doesn't carry over to the new one.
                ContractNumberItemSelected = null;

                OnPropertyChanged(nameof(PaymentCurrencyItemSelected));
            }
        }

        /// <summary>
        /// Uses the same mark-and-reassign step as UpdateTransferFromList. Reassigning
        /// PaymentCurrencyItemsSource also clears IsShowSummary and IsCrossCurrency before the
        /// calling setter continues.
        /// </summary>
        private void UpdatePaymentCurrencyList(PopupDropDownModel ci)
        {
            if (ci != null && PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var itemsCopied = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);

                foreach (PopupDropDownModel item in itemsCopied)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }

                PaymentCurrencyItemsSource = itemsCopied;
            }
        }

        /// <summary>
        /// Set by both the account setter and the payment-currency setter; it is true when the
        /// source and payment currencies differ.
        /// </summary>
        private bool _isShowRate = false;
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

        private bool _isCrossCurr = false;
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
        public string Rate
        {
            get
            {
                return "$1 = ៛4,982";
            }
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
                OnPropertyChanged(nameof(FiscalCode));
            }
        }

        private bool _SendDebitAdvice = false;
        public bool SendDebitAdvice
        {
            get
            {
                return _SendDebitAdvice;
            }
            set
            {
                _SendDebitAdvice = value;
                OnPropertyChanged(nameof(SendDebitAdvice));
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
                OnPropertyChanged(nameof(SwiftBic));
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
                OnPropertyChanged(nameof(BankName));
            }
        }

        /// <summary>
        /// Holds the chosen contract's "1554" value and is emptied when the indicative option is
        /// picked.
        /// </summary>
        private string _hashData;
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


        /// <summary>
        /// The rate properties from here on raise their changes with literal names rather than
        /// nameof, so renaming a property means updating its string as well. BuyRate is filled from
        /// the contract's "1044", and SellRate from "1045".
        /// </summary>
        string _BuyRate = string.Empty;
        public string BuyRate
        {
            get
            {
                return _BuyRate;
            }
            set
            {
                _BuyRate = value;
                OnPropertyChanged("BuyRate");
            }
        }

        string _BuyRateCurrency = string.Empty;
        public string BuyRateCurrency
        {
            get
            {
                return _BuyRateCurrency;
            }
            set
            {
                _BuyRateCurrency = value;
                OnPropertyChanged("BuyRateCurrency");
            }
        }

        string _SellRate = string.Empty;
        public string SellRate
        {
            get
            {
                return _SellRate;
            }
            set
            {
                _SellRate = value;
                OnPropertyChanged("SellRate");
            }
        }

        string _SellRateCurrency = string.Empty;
        public string SellRateCurrency
        {
            get
            {
                return _SellRateCurrency;
            }
            set
            {
                _SellRateCurrency = value;
                OnPropertyChanged("SellRateCurrency");
            }
        }

        /// <summary>
        /// ContractNumberItemSelected parses both priorities with Convert.ToInt32 to decide whether
        /// to divide or multiply, so they must hold integer text when a contract is chosen.
        /// </summary>
        string _CC1Priority = string.Empty;
        public string CC1Priority
        {
            get
            {
                return _CC1Priority;
            }
            set
            {
                _CC1Priority = value;
                OnPropertyChanged("CC1Priority");
            }
        }

        string _CC2Priority = string.Empty;
        public string CC2Priority
        {
            get
            {
                return _CC2Priority;
            }
            set
            {
                _CC2Priority = value;
                OnPropertyChanged("CC2Priority");
            }
        }

        /// <summary>
        /// LowPriorityCurr (from "1591") and HighPriorityCurr (from "1592") form the two sides of
        /// DisplayRateConversion.
        /// </summary>
        string _lowPriorityCurr;
        public string LowPriorityCurr
        {
            get
            {
                return _lowPriorityCurr;
            }
            set
            {
                _lowPriorityCurr = value;
                OnPropertyChanged("LowPriorityCurr");
            }
        }

        string _highPriorityCurr;
        public string HighPriorityCurr
        {
            get
            {
                return _highPriorityCurr;
            }
            set
            {
                _highPriorityCurr = value;
                OnPropertyChanged("HighPriorityCurr");
            }
        }

        /// <summary>
        /// Set from the contract's "1044", the same source as BuyRate, and emptied for the
        /// indicative option.
        /// </summary>
        private string _equivalentAmount;
        public string EquivalentAmount
        {
            get
            {
                return _equivalentAmount;
            }
            set
            {
                _equivalentAmount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }

        /// <summary>
        /// Holds the result of the contract conversion, formatted for BuyRateCurrency; it is also
        /// copied into TotalDebitAmount.
        /// </summary>
        private string _equiamount;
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
        private string _transferFeeAmount = "0.00";
        public string TransferFeeAmount
        {
            get
            {
                return _transferFeeAmount;
            }
            set
            {
                _transferFeeAmount = value;
                OnPropertyChanged(nameof(TransferFeeAmount));
            }
        }
        private string _destinationBranchCode;
        public string DestinationBranchCode
        {
            get
            {
                return _destinationBranchCode;
            }
            set
            {
                _destinationBranchCode = value;
                OnPropertyChanged(nameof(DestinationBranchCode));
            }
        }

        private string _displayRateConversion;
        public string DisplayRateConversion
        {
            get
            {
                return _displayRateConversion;
            }
            set
            {
                _displayRateConversion = value;
                OnPropertyChanged(nameof(DisplayRateConversion));
            }
        }
        private bool _serviceLimitError = false;
        public bool ServiceLimitError
        {
            get
            {
                return _serviceLimitError;
            }
            set
            {
                _serviceLimitError = value;
                OnPropertyChanged(nameof(ServiceLimitError));
            }
        }

        private bool _isPromoCode = false;
        public bool IsPromoCode
        {
            get
            {
                return _isPromoCode;
            }
            set
            {
                _isPromoCode = value;
                OnPropertyChanged(nameof(IsPromoCode));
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
                OnPropertyChanged(nameof(PromoCode));
            }
        }

        private bool _isFromTemplate = false;
        public bool IsFromTemplate
        {
            get
            {
                return _isFromTemplate;
            }
            set
            {
                _isFromTemplate = value;
                OnPropertyChanged(nameof(IsFromTemplate));
            }
        }
        private bool _isFromTransfer = false;
        public bool IsFromTransfer
        {
            get
            {
                return _isFromTransfer;
            }
            set
            {
                _isFromTransfer = value;
                OnPropertyChanged(nameof(IsFromTransfer));
            }
        }
        /// <summary>
        /// Must be set before the label setters run, because they read it only at assignment time
        /// to decide whether to append an asterisk.
        /// </summary>
        private bool _isFromFavorite = false;
        public bool IsFromFavorite
        {
            get
            {
                return _isFromFavorite;
            }
            set
            {
                _isFromFavorite = value;
                OnPropertyChanged(nameof(IsFromFavorite));
            }
        }

        /// <summary>
        /// Holds the branch rows that BeneficiaryItemSelected searches for a "1634" equal to the
        /// beneficiary's SwiftBic. An empty list skips the whole mode-of-transfer narrowing.
        /// </summary>
        public List<BFDictionary<string, string>> AllBankBranchList = [];
        // The "142" rows of the account list response (USD equivalent "1036" per currency "1043"), set by the page that loads the accounts.
        public List<BFDictionary<string, string>> EquivalentDataBundle = new List<BFDictionary<string, string>>();
        // Clearing-mode rows per bank ("1634" SWIFT/BIC, "2506" mode id), set with AllBankBranchList.
        public List<BFDictionary<string, string>> BankClearingModesDataBundle = [];

        private ObservableCollection<BankBranchDataModel> _BankBranchListDataSource = [];
        public ObservableCollection<BankBranchDataModel> BankBranchListDataSource
        {
            get
            {
                return _BankBranchListDataSource;
            }
            set
            {
                _BankBranchListDataSource = value;
                OnPropertyChanged(nameof(BankBranchListDataSource));
            }
        }

        private string _transferToBank;
        public string TransferToBank
        {
            get
            {
                return _transferToBank;
            }
            set
            {
                _transferToBank = value;
                OnPropertyChanged(nameof(TransferToBank));
            }
        }

        /// <summary>Starts the form afresh (TransferLocalBank, on each navigation to it): what was typed is cleared.</summary>
        public void ResetWorkSession()
        {
            // Only these three typed values are cleared. Selections, lists, rates and summary
            // flags keep their current state.
            Amount.Value = string.Empty;
            Notes.Value = string.Empty;
            Narration.Value = string.Empty;
        }

        /// <summary>Resumes the form with its drop-downs closed.</summary>
        public void OnResumeWorkSession()
        {
            // ResetPopups also clears IsPopUpDropDownOpen.
            ResetPopups();
        }

        public void GoToTransferList()
        {
            // Does nothing when the utility implementation isn't set, because of the
            // null-conditional call.
            AppUtility.BankflexUtilityImpl?.PushOpenTransferList();
        }

        private double _CurrencyPopupHeight;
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

        private bool _IsCrossCurrency = false;
        /// <summary>
        /// Set true only when a real contract is chosen. It is cleared when the account list or the
        /// currency list is replaced, and when the indicative option is picked.
        /// </summary>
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

        IList<DomesticFileDataModel> _SelectedFileList = new List<DomesticFileDataModel>();
        /// <summary>
        /// This property and FilePlaceHolderList raise no change notification when replaced, unlike
        /// the other properties here.
        /// </summary>
        public IList<DomesticFileDataModel> SelectedFileList
        {
            get { return _SelectedFileList; }
            set
            {
                _SelectedFileList = value;
            }
        }

        IList<string> _filePlaceHolderList = new List<string>();
        public IList<string> FilePlaceHolderList
        {
            get { return _filePlaceHolderList; }
            set
            {
                _filePlaceHolderList = value;

            }
        }

        ObservableCollection<ImageUploadModel> _imageCollection = [];
        public ObservableCollection<ImageUploadModel> imageCollection
        {
            get
            {
                return _imageCollection;
            }
            set
            {
                _imageCollection = value;
                OnPropertyChanged(nameof(imageCollection));
            }
        }


        private ClearingModeList _ClearingModeList = new ClearingModeList();
        public ClearingModeList ClearingModeList
        {
            get
            {
                return _ClearingModeList;
            }
            set
            {
                _ClearingModeList = value;
                OnPropertyChanged(nameof(ClearingModeList));
            }
        }
        PropertyBase _ModeOfTransfer = new PropertyBase();
        public PropertyBase ModeOfTransfer
        {
            get
            {
                return _ModeOfTransfer;
            }
            set
            {
                _ModeOfTransfer = value;
                OnPropertyChanged(nameof(ModeOfTransfer));
            }
        }

        private bool _ModeOfTransferPopupEnabled = false;
        /// <summary>
        /// Set by BeneficiaryItemSelected; it is true only when two or more modes remain for the
        /// chosen beneficiary.
        /// </summary>
        public bool ModeOfTransferPopupEnabled
        {
            get
            {
                return _ModeOfTransferPopupEnabled;
            }
            set
            {
                _ModeOfTransferPopupEnabled = value;
                OnPropertyChanged(nameof(ModeOfTransferPopupEnabled));
            }
        }

        private bool _IsClearingModeOptionVisible = false;
        public bool IsClearingModeOptionVisible
        {
            get
            {
                return _IsClearingModeOptionVisible;
            }
            set
            {
                _IsClearingModeOptionVisible = value;
                OnPropertyChanged(nameof(IsClearingModeOptionVisible));
            }
        }

        private ObservableCollection<PopupDropDownModel> _ModeOfTransferItemsSource = [];

        /// <summary>
        /// Holds the current mode list, which may be narrowed for the chosen beneficiary.
        /// BeneficiaryItemSelected replaces it with an empty collection and then adds to it, so the
        /// height computed here at assignment is for zero items. FinalModeOfTransferItemsSource,
        /// assigned after the adds, recomputes the height from the filled list.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> ModeOfTransferItemsSource
        {
            get
            {
                return _ModeOfTransferItemsSource;
            }
            set
            {
                _ModeOfTransferItemsSource = value;
                ModeOfTransferListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(ModeOfTransferItemsSource));
            }
        }

        private ObservableCollection<PopupDropDownModel> _ModeOfTransferItemsSourceBackup = [];

        /// <summary>
        /// Holds the full mode list, saved on the first beneficiary choice that finds a matching
        /// branch. Later choices narrow from this list rather than from one already narrowed. It is
        /// saved only while it is null or empty, so loading a new full list requires clearing it
        /// first.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> ModeOfTransferItemsSourceBackup
        {
            get
            {
                return _ModeOfTransferItemsSourceBackup;
            }
            set
            {
                _ModeOfTransferItemsSourceBackup = value;
                OnPropertyChanged(nameof(ModeOfTransferItemsSourceBackup));
            }
        }

        private ObservableCollection<PopupDropDownModel> _FinalModeOfTransferItemsSource = [];

        public ObservableCollection<PopupDropDownModel> FinalModeOfTransferItemsSource
        {
            get
            {
                return _FinalModeOfTransferItemsSource;
            }
            set
            {
                _FinalModeOfTransferItemsSource = value;
                ModeOfTransferListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(FinalModeOfTransferItemsSource));
            }
        }

        private PopupDropDownModel _ModeOfTransferItemSelected = new();

        /// <summary>
        /// A null value, or an option without OptionValue, leaves ModeOfTransfer.Value unchanged.
        /// The beneficiary setter clears that text separately when it assigns null.
        /// </summary>
        public PopupDropDownModel ModeOfTransferItemSelected
        {
            get
            {
                return _ModeOfTransferItemSelected;
            }
            set
            {
                _ModeOfTransferItemSelected = value;
                UpdateModeOfTransferList(value);
                if (value != null && value.OptionValue != null)
                {
                    ModeOfTransfer.Value = value.OptionText;
                }
                OnPropertyChanged(nameof(ModeOfTransferItemSelected));
            }
        }
        /// <summary>
        /// Uses the same mark-and-reassign step as the other list updates; reassigning the list
        /// also recomputes its popup height.
        /// </summary>
        private void UpdateModeOfTransferList(PopupDropDownModel ci)
        {
            if (ci != null && ModeOfTransferItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var itemsCopied = new ObservableCollection<PopupDropDownModel>(ModeOfTransferItemsSource);

                foreach (PopupDropDownModel item in itemsCopied)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }

                ModeOfTransferItemsSource = itemsCopied;
            }
        }

        private double _ModeOfTransferListPopupHeight = 0.0;
        public double ModeOfTransferListPopupHeight
        {
            get
            {
                return _ModeOfTransferListPopupHeight;
            }
            set
            {
                _ModeOfTransferListPopupHeight = value;
                OnPropertyChanged(nameof(ModeOfTransferListPopupHeight));
            }
        }

        private bool _IsAmountEnable = true;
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

        private bool _HasContractNumber = false;
        /// <summary>
        /// Turning this off re-enables the amount field; turning it on leaves IsAmountEnable as it
        /// was.
        /// </summary>
        public bool HasContractNumber
        {
            get
            {
                return _HasContractNumber;
            }
            set
            {
                _HasContractNumber = value;
                if (!value)
                {
                    IsAmountEnable = true;
                }
                OnPropertyChanged(nameof(HasContractNumber));
            }
        }


        PropertyBase _ContractsNumber = new PropertyBase();
        public PropertyBase ContractsNumber
        {
            get
            {
                return _ContractsNumber;
            }
            set
            {
                _ContractsNumber = value;
                OnPropertyChanged(nameof(ContractsNumber));
            }
        }

        private ObservableCollection<PopupDropDownModel> _ContractNumberItemsSource = [];

        public ObservableCollection<PopupDropDownModel> ContractNumberItemsSource
        {
            get
            {
                return _ContractNumberItemsSource;
            }
            set
            {
                _ContractNumberItemsSource = value;
                ContractNumberPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(ContractNumberItemsSource));
            }
        }

        private PopupDropDownModel _ContractNumberItemSelected = new();

        /// <summary>
        /// Applies a contract choice. "Indicative" clears every rate and summary field and enables
        /// amount entry and recurrence. Any other value must match a row's "1127" in
        /// AllContractDBList, and that row's fields fill the amount, rates, summary and hash. A
        /// null value, or an empty OptionValue, skips both paths and leaves ContractsNumber as it
        /// was.
        /// </summary>
        public PopupDropDownModel ContractNumberItemSelected
        {
            get
            {
                return _ContractNumberItemSelected;
            }
            set
            {
                _ContractNumberItemSelected = value;
                if (value != null && !string.IsNullOrEmpty(value.OptionValue))
                {
                    ContractsNumber.Value = value.OptionValue;
                    if (value.OptionValue.Equals("Indicative"))
                    {
                        DisplayRateLabel = BankFlexResx.label_IndicativeExchangeRate;
                        IsRecurringVisible = true;
                        IsAmountEnable = true;
                        Amount.Value = string.Empty;
                        BuyRate = string.Empty;
                        SellRate = string.Empty;
                        BuyRateCurrency = string.Empty;
                        SellRateCurrency = string.Empty;
                        EquivalentAmount = string.Empty;
                        ExchangeRate = string.Empty;
                        HighPriorityCurr = string.Empty;
                        LowPriorityCurr = string.Empty;
                        TransferAmount = string.Empty;
                        TotalDebitAmount = string.Empty;
                        EquiAmount = string.Empty;
                        DisplayRateConversion = string.Empty;
                        IsCrossCurrency = false;
                        IsShowSummary = false;                                               
                        IsConractNoInfoTextVisible = false;
                        HashData = string.Empty;
                        IsContractNumberToShow = false;
                    }
                    else
                    {
                        // FirstOrDefault gives null when no row matches, and the indexers below
                        // then throw. Options must therefore come from FilterContractNumberList
                        // run over this same list.
                        var contract = AllContractDBList.FirstOrDefault(x => value.OptionValue.Equals(x["1127"] ?? ""));
                        IsRecurringVisible = false;
                        Amount.Value = contract["1045"];
                        BuyRate = contract["1044"];
                        SellRate = contract["1045"];
                        BuyRateCurrency = contract["2373"];
                        SellRateCurrency = contract["2374"];
                        EquivalentAmount = contract["1044"];
                        ExchangeRate = contract["1071"];
                        HighPriorityCurr = contract["1592"];
                        LowPriorityCurr = contract["1591"];
                        DisplayRateLabel = BankFlexResx.label_exchange_rate;
                        // TransferAmount formats Amount.Value (the contract's "1045") for
                        // SellRateCurrency. "0.00" is used only when SellRate is empty.
                        TransferAmount = (AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(SellRate) ? "0.00" : Amount.Value,
                                SellRateCurrency));
                        CC1Priority = contract["2492"];
                        CC2Priority = contract["2493"];
                        double toReceiverAmount = 0;
                        if (!string.IsNullOrEmpty(Amount.Value) && !string.IsNullOrEmpty(ExchangeRate))
                        {
                            // The priorities decide the direction: when CC1Priority is lower, the
                            // amount is divided by the rate; otherwise it is multiplied. For
                            // example, amount 1000 and rate 20 give 50 with priorities 1 and 2,
                            // and 20000 with priorities 2 and 1. An empty amount or rate leaves
                            // the result at 0.
                            if (Convert.ToInt32(CC1Priority) < Convert.ToInt32(CC2Priority))
                            {
                                toReceiverAmount = AppUtility.TryCastToDouble(Amount.Value) / AppUtility.TryCastToDouble(ExchangeRate);
                            }
                            else
                            {
                                toReceiverAmount = AppUtility.TryCastToDouble(Amount.Value) * AppUtility.TryCastToDouble(ExchangeRate);
                            }
                        }
                        // The double is written with the invariant culture, so the formatter
                        // always receives '.' as the decimal separator. The result is formatted
                        // for BuyRateCurrency.
                        EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(
                                string.IsNullOrEmpty(toReceiverAmount.ToString(System.Globalization.CultureInfo.InvariantCulture)) ? "0.00" : toReceiverAmount.ToString(System.Globalization.CultureInfo.InvariantCulture),
                                BuyRateCurrency);
                        TotalDebitAmount = EquiAmount;
                        IsCrossCurrency = true;
                        IsShowSummary = true;
                        // For example, LowPriorityCurr "USD", rate "20" and HighPriorityCurr "LAK"
                        // give the one-unit amount formatted for USD, followed by " = 20 LAK".
                        DisplayRateConversion = $"{AppUtility.ConvertAmountToCurrencySpecific("1", LowPriorityCurr)} = {ExchangeRate} {HighPriorityCurr}";                                                
                        IsConractNoInfoTextVisible = true;
                        HashData = contract["1554"];
                        IsContractNumberToShow = true;
                    }
                }
                // Runs for every value, including null and the indicative option, so a chosen
                // option becomes the only visible entry in the list.
                UpdateContractNumberList(value);
                OnPropertyChanged(nameof(ContractNumberItemSelected));             
            }
        }

        private void UpdateContractNumberList(PopupDropDownModel ci)
        {
            if (ci != null && ContractNumberItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var itemsCopied = new ObservableCollection<PopupDropDownModel>(ContractNumberItemsSource);

                foreach (PopupDropDownModel item in itemsCopied)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }

                ContractNumberItemsSource = itemsCopied;
            }
        }
        private double _ContractNumberPopupHeight = 0.0;
        public double ContractNumberPopupHeight
        {
            get
            {
                return _ContractNumberPopupHeight;
            }
            set
            {
                _ContractNumberPopupHeight = value;
                OnPropertyChanged(nameof(ContractNumberPopupHeight));
            }
        }

        PropertyBase _beneficiary = new PropertyBase();
        public PropertyBase Beneficiary
        {
            get
            {
                return _beneficiary;
            }
            set
            {
                _beneficiary = value;

                OnPropertyChanged(nameof(Beneficiary));
            }
        }
        private ObservableCollection<PopupDropDownModel> _beneficiaryItemsSource = [];

        public ObservableCollection<PopupDropDownModel> BeneficiaryItemsSource
        {
            get
            {
                return _beneficiaryItemsSource;
            }
            set
            {
                _beneficiaryItemsSource = value;
                BeneficiaryListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(BeneficiaryItemsSource));
            }
        }

        private PopupDropDownModel _BeneficiaryItemSelected = new();

        /// <summary>
        /// Applies a beneficiary choice and narrows the transfer modes to those listed for the
        /// beneficiary's SWIFT/BIC. Narrowing runs only when the value has an OptionValue and
        /// non-blank OptionText, branch rows are loaded, and one of them matches value.SwiftBic.
        /// Otherwise the mode list stays as it was.
        /// </summary>
        public PopupDropDownModel BeneficiaryItemSelected
        {
            get
            {
                return _BeneficiaryItemSelected;
            }
            set
            {
                if((value != null) && (value.OptionValue != null) && !string.IsNullOrWhiteSpace(value.OptionText))
                {
                    if (AllBankBranchList != null && AllBankBranchList.Count > 0)
                    {
                            BFDictionary<string, string> beneficiary = AllBankBranchList.FirstOrDefault(x => x["1634"].Equals(value.SwiftBic));
                            if (beneficiary != null)
                            {
                                List<BFDictionary<string, string>> filteredModeOfTransferList = BankClearingModesDataBundle.Where(x => x["1634"] == value.SwiftBic).ToList();
                                // The backup is saved before the list is replaced; the next line
                                // swaps in a new collection rather than clearing the old one, so
                                // the backup keeps the full list.
                                if (ModeOfTransferItemsSourceBackup == null || ModeOfTransferItemsSourceBackup.Count == 0)
                                {
                                    ModeOfTransferItemsSourceBackup = ModeOfTransferItemsSource;
                                }
                                ModeOfTransferItemsSource = new ObservableCollection<PopupDropDownModel>();
                                if (filteredModeOfTransferList != null && filteredModeOfTransferList.Count > 0)
                                {
                                    foreach (BFDictionary<string, string> transferMode in filteredModeOfTransferList)
                                    {
                                        // Modes are added in the order of the clearing rows,
                                        // matched by OptionIdentifier against "2506". Rows with no
                                        // matching mode are skipped, and a mode matched by two
                                        // rows is added twice.
                                        PopupDropDownModel? itemFound = ModeOfTransferItemsSourceBackup.Where(x => x.OptionIdentifier == transferMode["2506"]).FirstOrDefault();
                                        if (itemFound != null)
                                        {
                                            ModeOfTransferItemsSource.Add(itemFound);
                                        }
                                    }
                                }
                                FinalModeOfTransferItemsSource = new ObservableCollection<PopupDropDownModel>(ModeOfTransferItemsSource);
                                // With zero modes, the popup is disabled and the choice cleared,
                                // so a later tap on the mode drop-down shows the empty-list alert.
                                // With one mode, only its text is filled in and the popup is
                                // disabled; ModeOfTransferItemSelected isn't set. With more, the
                                // popup is enabled so the user can choose.
                                if (ModeOfTransferItemsSource == null || ModeOfTransferItemsSource.Count == 0)
                                {
                                    ModeOfTransferPopupEnabled = false;
                                    ModeOfTransferItemSelected = null;
                                    ModeOfTransfer.Value = string.Empty;
                                }
                                else if (ModeOfTransferItemsSource != null && ModeOfTransferItemsSource.Count == 1)
                                {
                                    ModeOfTransfer.Value = ModeOfTransferItemsSource[0].OptionText;
                                    ModeOfTransferPopupEnabled = false;
                                }
                                else
                                {
                                    ModeOfTransferPopupEnabled = true;
                                }
                            }
                    }
                }


                _BeneficiaryItemSelected = value;
                // Beneficiary.Value keeps its last text when the value is null or has no
                // OptionValue, although the backing field is still replaced.
                if (value != null && value.OptionValue != null)
                {
                    Beneficiary.Value = value.OptionText;
                }
				
                UpdateBeneficiaryList(value);
                OnPropertyChanged(nameof(BeneficiaryItemSelected));
            }
        }

        /// <summary>
        /// Uses the same mark-and-reassign step as the other list updates; reassigning the list
        /// also recomputes its popup height.
        /// </summary>
        private void UpdateBeneficiaryList(PopupDropDownModel ci)
        {
            if (ci != null && BeneficiaryItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var itemsCopied = new ObservableCollection<PopupDropDownModel>(BeneficiaryItemsSource);

                foreach (PopupDropDownModel item in itemsCopied)
                {
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }

                BeneficiaryItemsSource = itemsCopied;
            }
        }

        private double _BeneficiaryListPopupHeight = 0.0;
        public double BeneficiaryListPopupHeight
        {
            get
            {
                return _BeneficiaryListPopupHeight;
            }
            set
            {
                _BeneficiaryListPopupHeight = value;
                OnPropertyChanged(nameof(BeneficiaryListPopupHeight));
            }
        }
        private bool _IsDebitAdviseChecked = false;
        public bool IsDebitAdviseChecked
        {
            get
            {
                return _IsDebitAdviseChecked;
            }
            set
            {
                _IsDebitAdviseChecked = value;
                OnPropertyChanged(nameof(IsDebitAdviseChecked));
            }
        }

        string _DisplayRateLabel = BankFlexResx.label_exchange_rate;
        /// <summary>
        /// ContractNumberItemSelected switches this between the indicative and the regular
        /// exchange-rate label.
        /// </summary>
        public string DisplayRateLabel
        {
            get
            {
                return _DisplayRateLabel;
            }
            set
            {
                _DisplayRateLabel = value;
                OnPropertyChanged(nameof(DisplayRateLabel));
            }
        }

        private bool _IsConractNoInfoTextVisible = false;
        /// <summary>
        /// Shown while a real contract is chosen, and hidden when the indicative option is picked.
        /// </summary>
        public bool IsConractNoInfoTextVisible
        {
            get
            {
                return _IsConractNoInfoTextVisible;
            }
            set
            {
                _IsConractNoInfoTextVisible = value;
                OnPropertyChanged(nameof(IsConractNoInfoTextVisible));
            }
        }

        private bool _IsContractLimitExceed = false;
        public bool IsContractLimitExceed
        {
            get
            {
                return _IsContractLimitExceed;
            }
            set
            {
                _IsContractLimitExceed = value;
                OnPropertyChanged(nameof(IsContractLimitExceed));
            }
        }

        bool _IsDocumentUploaded = false;
        public bool IsDocumentUploaded
        {
            get
            {
                return _IsDocumentUploaded;
            }
            set
            {
                _IsDocumentUploaded = value;
                OnPropertyChanged(nameof(IsDocumentUploaded));
            }
        }

        public string _SupportDoc = string.Empty;
        public string SupportDoc
        {
            get
            {
                return _SupportDoc;
            }
            set
            {
                _SupportDoc = value;
                OnPropertyChanged(nameof(SupportDoc));
            }
        }

        private Microsoft.Maui.Controls.ImageSource? _DocImage;
        public Microsoft.Maui.Controls.ImageSource? DocImage
        {
            get
            {
                return _DocImage;
            }
            set
            {
                _DocImage = value;
                OnPropertyChanged(nameof(DocImage));
            }
        }

        public string _DocFileName = string.Empty;
        public string DocFileName
        {
            get
            {
                return _DocFileName;
            }
            set
            {
                _DocFileName = value;
                OnPropertyChanged(nameof(DocFileName));
            }
        }

        private bool _IsDocumentUpload = false;
        public bool IsDocumentUpload
        {
            get
            {
                return _IsDocumentUpload;
            }
            set
            {
                _IsDocumentUpload = value;
                OnPropertyChanged(nameof(IsDocumentUpload));
            }
        }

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
                OnPropertyChanged(nameof(Narration));
            }
        }

        /// <summary>
        /// Builds one empty upload slot: the glyph is shown, the remove button is hidden, FrameID
        /// is set to i and the placeholder to pH. hexValue is parsed by Color.FromArgb. The box
        /// style is looked up under "upload_image_preview" in the "Styles" dictionary, and a
        /// resource there that isn't a Style gives a null style through the as cast.
        /// </summary>
        public ImageUploadModel CreateCameraIcon(string pH, int i, string iconValue, string hexValue)
        {
            return new ImageUploadModel()
            {
                iconUnicode = iconValue,
                boxColor = Microsoft.Maui.Graphics.Color.FromArgb(hexValue),
                boxStyle = AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Style,
                isGlyphVisible = true,
                isremoveBtnVisible = false,
                FrameID = i,
                docplaceHolder = pH
            };
        }

        private bool _IsContractNumberToShow = false;
        /// <summary>
        /// True only while a real contract is chosen, as opposed to the indicative option.
        /// </summary>
        public bool IsContractNumberToShow
        {
            get
            {
                return _IsContractNumberToShow;
            }
            set
            {
                _IsContractNumberToShow = value;
                OnPropertyChanged(nameof(IsContractNumberToShow));
            }
        }

        private IList<BFDictionary<string, string>> _parsedResponse;
        public IList<BFDictionary<string, string>> parsedResponse
        {
            get
            {
                return _parsedResponse;
            }
            set
            {
                _parsedResponse = value;
                OnPropertyChanged(nameof(parsedResponse));
            }
        }

        public List<BFDictionary<string, string>> AllAccountList = [];
        /// <summary>
        /// Holds the contract rows read by FilterContractNumberList and ContractNumberItemSelected;
        /// every row must carry all the keys those two methods read.
        /// </summary>
        public IList<BFDictionary<string, string>> AllContractDBList = [];
        public List<BFDictionary<string, string>> AllBeneficiaryList = [];

        private Dictionary<string, string> _beneficiaryData;
        public Dictionary<string, string> beneficiaryData
        {
            get
            {
                return _beneficiaryData;
            }
            set
            {
                _beneficiaryData = value;
                OnPropertyChanged(nameof(beneficiaryData));
            }
        }

        public Dictionary<string,string>? SinglePaymentTransfer { get; set; }

        public BFDictionary<string, string>? TranBundle { get; set; }

        private IList<BFDictionary<string, string>> _editInstructionData;
        public IList<BFDictionary<string, string>> editInstructionData
        {
            get
            {
                return _editInstructionData;
            }
            set
            {
                _editInstructionData = value;
                OnPropertyChanged(nameof(editInstructionData));
            }
        }

        private IList<BFDictionary<string, string>> _CommertialExchangeRates = [];
        public IList<BFDictionary<string, string>> CommertialExchangeRates
        {
            get
            {
                return _CommertialExchangeRates;
            }
            set
            {
                _CommertialExchangeRates = value;
                OnPropertyChanged(nameof(CommertialExchangeRates));
            }
        }

        private string _UploadDocumentInfoText;
        public string UploadDocumentInfoText
        {
            get
            {
                return _UploadDocumentInfoText;
            }
            set
            {
                _UploadDocumentInfoText = value;
                OnPropertyChanged(nameof(UploadDocumentInfoText));
            }
        }

        private string _InstructionId = string.Empty;
        public string InstructionId
        {
            get
            {
                return _InstructionId;
            }
            set
            {
                _InstructionId = value;
                OnPropertyChanged(nameof(InstructionId));
            }
        }

        private string _AdhocInstructionId = string.Empty;
        public string AdhocInstructionId
        {
            get
            {
                return _AdhocInstructionId;
            }
            set
            {
                _AdhocInstructionId = value;
                OnPropertyChanged(nameof(AdhocInstructionId));
            }
        }

        private string _InstructionStatus = string.Empty;
        public string InstructionStatus
        {
            get
            {
                return _InstructionStatus;
            }
            set
            {
                _InstructionStatus = value;
                OnPropertyChanged(nameof(InstructionStatus));
            }
        }

        private bool _ShowNotesMandatoryMsg = false;
        public bool ShowNotesMandatoryMsg
        {
            get
            {
                return _ShowNotesMandatoryMsg;
            }
            set
            {
                _ShowNotesMandatoryMsg = value;
                OnPropertyChanged(nameof(ShowNotesMandatoryMsg));
            }
        }

        private string _PaymentPurposeRequiredErrorMsg = string.Empty;
        public string PaymentPurposeRequiredErrorMsg
        {
            get
            {
                return _PaymentPurposeRequiredErrorMsg;
            }
            set
            {
                _PaymentPurposeRequiredErrorMsg = value;
                OnPropertyChanged(nameof(PaymentPurposeRequiredErrorMsg));
            }
        }

        private string _PaymentPurposeLabel = string.Empty;
        public string PaymentPurposeLabel
        {
            get
            {
                return _PaymentPurposeLabel;
            }
            set
            {
                _PaymentPurposeLabel = value;
                OnPropertyChanged(nameof(PaymentPurposeLabel));
            }
        }

        private bool _ShowLakCurrencyDescription;
        /// <summary>
        /// Set only in TransferFromItemSelected. It is true for a base-currency account at the
        /// institution tested there, and ShowThbCurrencyDescription is its THB counterpart; the two
        /// are never both true.
        /// </summary>
        public bool ShowLakCurrencyDescription
        {
            get
            {
                return _ShowLakCurrencyDescription;
            }
            set
            {
                _ShowLakCurrencyDescription = value;
                OnPropertyChanged(nameof(ShowLakCurrencyDescription));
            }
        }

        private bool _ShowThbCurrencyDescription;
        public bool ShowThbCurrencyDescription
        {
            get
            {
                return _ShowThbCurrencyDescription;
            }
            set
            {
                _ShowThbCurrencyDescription = value;
                OnPropertyChanged(nameof(ShowThbCurrencyDescription));
            }
        }

        private bool _ModeOfTransferEnabled = false;

        public bool ModeOfTransferEnabled
        {
            get
            {
                return _ModeOfTransferEnabled;
            }
            set
            {
                _ModeOfTransferEnabled = value;
                OnPropertyChanged(nameof(ModeOfTransferEnabled));
            }
        }

        private string _ClearingModeText;
        public string ClearingModeText
        {
            get
            {
                return _ClearingModeText;
            }
            set
            {
                _ClearingModeText = value;
                OnPropertyChanged(nameof(ClearingModeText));
            }
        }
        /// <summary>
        /// These properties are plain notifying holders: each setter stores the value and raises
        /// the change, with no validation or derived state.
        /// </summary>
        bool _showExternalAccountErrorMsg = false;
        public bool showExternalAccountErrorMsg
        {
            get { return _showExternalAccountErrorMsg; }
            set { _showExternalAccountErrorMsg = value; OnPropertyChanged(nameof(showExternalAccountErrorMsg)); }
        }
        bool _showExternalAccountDisplay = false;
        public bool showExternalAccountDisplay
        {
            get { return _showExternalAccountDisplay; }
            set { _showExternalAccountDisplay = value; OnPropertyChanged(nameof(showExternalAccountDisplay)); }
        }
        private string _ExternalAccountName;
        public string ExternalAccountName
        {
            get
            {
                return _ExternalAccountName;
            }
            set
            {
                _ExternalAccountName = value;
                OnPropertyChanged(nameof(ExternalAccountName));
            }
        }

        private string _ExternalAccountCurrency;
        public string ExternalAccountCurrency
        {
            get
            {
                return _ExternalAccountCurrency;
            }
            set
            {
                _ExternalAccountCurrency = value;
                OnPropertyChanged(nameof(ExternalAccountCurrency));
            }
        }

        private string _ExternalInitiateRequest;
        public string ExternalInitiateRequest
        {
            get
            {
                return _ExternalInitiateRequest;
            }
            set
            {
                _ExternalInitiateRequest = value;
                OnPropertyChanged(nameof(ExternalInitiateRequest));
            }
        }
        private string _ExternalAccountKYCStatus;
        public string ExternalAccountKYCStatus
        {
            get
            {
                return _ExternalAccountKYCStatus;
            }
            set
            {
                _ExternalAccountKYCStatus = value;
                OnPropertyChanged(nameof(ExternalAccountKYCStatus));
            }
        }
        bool _IsKYCStatusPartiallyVerified = false;
        public bool IsKYCStatusPartiallyVerified
        {
            get
            {
                return _IsKYCStatusPartiallyVerified;
            }
            set
            {
                _IsKYCStatusPartiallyVerified = value;
                OnPropertyChanged(nameof(IsKYCStatusPartiallyVerified));
            }
        }
        bool _IsKYCStatusVerified = false;
        public bool IsKYCStatusVerified
        {
            get
            {
                return _IsKYCStatusVerified;
            }
            set
            {
                _IsKYCStatusVerified = value;
                OnPropertyChanged(nameof(IsKYCStatusVerified));
            }
        }
        private string _KYCStatusPartiallyVerifiedMsg;
        public string KYCStatusPartiallyVerifiedMsg
        {
            get
            {
                return _KYCStatusPartiallyVerifiedMsg;
            }
            set
            {
                _KYCStatusPartiallyVerifiedMsg = value;
                OnPropertyChanged(nameof(KYCStatusPartiallyVerifiedMsg));
            }
        }
        private bool _allowAccountInquiry;
        public bool AllowAccountInquiry
        {
            get { return _allowAccountInquiry; }
            set { _allowAccountInquiry = value; OnPropertyChanged(nameof(AllowAccountInquiry)); }
        }

        private string externalAccountErrorMsg;

        public string ExternalAccountErrorMsg
        {
            get { return externalAccountErrorMsg; }
            set { externalAccountErrorMsg = value; OnPropertyChanged(nameof(ExternalAccountErrorMsg)); }
        }

        private string _TotalAmountWithFee;
        /// <summary>
        /// Stored as given and notified; none of the calculations in this model write it or
        /// EquiAmountWithFee.
        /// </summary>
        public string TotalAmountWithFee
        {
            get
            {
                return _TotalAmountWithFee;
            }
            set
            {
                _TotalAmountWithFee = value;
                OnPropertyChanged(nameof(TotalAmountWithFee));
            }
        }
        private string _EquiAmountWithFee;
        public string EquiAmountWithFee
        {
            get
            {
                return _EquiAmountWithFee;
            }
            set
            {
                _EquiAmountWithFee = value;
                OnPropertyChanged(nameof(EquiAmountWithFee));
            }
        }

    }
}
