/*
 * Backs the international transfer entry screen. It holds the bound form state, opens and closes
 * the page's dropdown popups when a field key is tapped, and keeps the source account, payment
 * currency and contract selections consistent with each other. Choosing a source account filters
 * the payment currency list and may select a currency. That currency's setter rebuilds the
 * contract list from AllContractDBList for the currency pair and clears any chosen contract.
 * Choosing a contract either fills the amount, rates and converted debit from the matching
 * contract row, or clears them for the indicative option. The account, currency, contract and
 * equivalent-amount lists are public and read here, but nothing in the class loads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Input;

using Microsoft.Maui.Controls;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;

using CommunityToolkit.Maui.Core;

using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea {
  /// <summary>
  /// Inherits OnPropertyChanged, ContentPage, IsPopUpDropDownOpen, IsFieldLabelVisible,
  /// CurrencySymbolMap and the other shared members it uses without declaring them. Each selection
  /// setter first marks the picked item in its list and reassigns that list so bindings refresh.
  /// Several list setters also clear IsShowSummary and IsCrossCurrency as a side effect, so the
  /// order of assignments matters.
  /// </summary>
  public class InternationalTransferViewModel : ViewModelBase {
    IList<BFDictionary<string, string>> _parsedResponse;
    /// <summary>
    /// Bound to field taps. The field's key string is passed to ProcessKeyTapped, which decides
    /// which popup or entry to open.
    /// </summary>
    public ICommand EntryTappedCommand { private set; get; }
    Dictionary<string, string> _beneficiaryData;
    IList<BFDictionary<string, string>> _CommertialExchangeRate;
    /// <summary>
    /// Contract rows that FilterContractNumberList filters by currency pair and that
    /// ContractNumberItemSelected searches by their "1127" value.
    /// </summary>
    public IList<BFDictionary<string, string>> AllContractDBList = new List<BFDictionary<string, string>>();
    // The "142" rows of the account list response (USD equivalent "1036" per currency "1043"), set by the page that loads the accounts.
    public List<BFDictionary<string, string>> EquivalentDataBundle = new List<BFDictionary<string, string>>();

    /// <summary>
    /// Wires the tap command to ProcessKeyTapped and sets the fixed header text, the navigation
    /// colours as hex strings, the payment purpose label from resources and the favourite icon
    /// flag.
    /// </summary>
    public InternationalTransferViewModel() {
      EntryTappedCommand = new Command<string>(ProcessKeyTapped);
      HeaderText = BankFlexResx.label_NewInternationalTransfer;
      NavigationBackgroundColor = "#0a3b7d";
      NavigationTextColor = "#ffffff";
      PaymentPurposeLabel = AppUtility.GetResource("label_Purpose_of_transfer");
      IsFavouriteIconVisible = true;
    }

    /// <summary>
    /// Looks up the page's popups by name on every tap, then branches on the tapped field key.
    /// Dropdown keys queue a main-thread action that opens their popup. Text, amount and editor
    /// keys reveal and focus their CustomEntry or CustomEditor and then close popups through
    /// ResetPopups. Any key not listed also just closes popups.
    /// </summary>
    async void ProcessKeyTapped(string key) {
      var transferPopup = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
      var whoShallPayPopup = ContentPage.FindByName<PopupDropDown>("WhoShallPayPopup");
      var currencyPopup = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
      var beneficiaryPopup = ContentPage.FindByName<PopupDropDown>("BeneficiaryPopup");
      var contractNumberPopup = ContentPage.FindByName<PopupDropDown>("ContractNumberPopup");
      var frequencyPopup = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");
      // A null or empty key does nothing at all, not even closing popups that are already open.
      if (string.IsNullOrEmpty(key)) {
        return;
      }

      // The transfer-from, frequency and contract keys only show their popup and do not touch any
      // entry.
      if (key == "ddlTransferFrom") {
        if (transferPopup != null) {
          // The screen capture is awaited and stored in ImgBAr before IsVisible is set, so the
          // popup appears only once the capture is available. The open flag is raised inside the
          // same queued action.
          MainThread.BeginInvokeOnMainThread(async () => {
            transferPopup.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            transferPopup.IsVisible = true;
            IsPopUpDropDownOpen = true;
          });
        }
      } else if (key == "ddlFrequency") {
        if (frequencyPopup != null) {
          MainThread.BeginInvokeOnMainThread(async () => {
            frequencyPopup.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            frequencyPopup.IsVisible = true;
            IsPopUpDropDownOpen = true;
          });
        }
      } else if (key == "ddlContractNumber") {
        if (contractNumberPopup != null) {
          MainThread.BeginInvokeOnMainThread(async () => {
            contractNumberPopup.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            contractNumberPopup.IsVisible = true;
            IsPopUpDropDownOpen = true;
          });
        }
      } else if (key == "ddlWhoShallPay") {
        // The dropdown is dereferenced without a null check, so the page must contain an
        // EntryItemDropdown named after this key. Its typed entry is shown and focused with no
        // check for an SLCustomEntry layout.
        var dropdown = ContentPage.FindByName<EntryItemDropdown>(key);
        var entry = dropdown.FindByName<CustomEntry>("customDropdown");
        if (entry != null) {
          entry.IsVisible = true;
          MainThread.BeginInvokeOnMainThread(() => entry.Focus());
        }
        if (whoShallPayPopup != null) {
          MainThread.BeginInvokeOnMainThread(async () => {
            whoShallPayPopup.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            whoShallPayPopup.IsVisible = true;
            // BlurImage is set only on this popup; the other popups receive just the capture.
            whoShallPayPopup.BlurImage = true;
            IsPopUpDropDownOpen = true;
          });
        }
      } else if (key == "ddlCurrency") {
        var dropdown = ContentPage.FindByName<EntryItemDropdown>(key);
        var entry = dropdown.FindByName<CustomEntry>("customDropdown");
        // The typed entry is revealed, and the prefilled label hidden, only when the dropdown
        // holds both an SLCustomEntry layout and a customDropdown entry.
        if (dropdown.FindByName<StackLayout>("SLCustomEntry") != null && entry != null) {
          entry.IsVisible = true;
          dropdown.PrefilledLabelTextVisible = false;
          MainThread.BeginInvokeOnMainThread(() => entry.Focus());
        }
        if (currencyPopup != null) {
          MainThread.BeginInvokeOnMainThread(async () => {
            currencyPopup.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            currencyPopup.IsVisible = true;
            IsPopUpDropDownOpen = true;
          });
        }
      } else if (key == "txtCurrency") {
        // This currency key is a plain text field rather than a dropdown, so it only reveals and
        // focuses its entry.
        var textItem = ContentPage.FindByName<EntryItemText>(key);
        var entry = textItem.FindByName<CustomEntry>("customText");
        if (entry != null) {
          entry.IsVisible = true;
          MainThread.BeginInvokeOnMainThread(() => entry.Focus());
        }
        // Moving to a text field closes the popups that ResetPopups knows about and clears the
        // open flag.
        ResetPopups();
      } else if (key == "txtAmount") {
        var amountItem = ContentPage.FindByName<EntryItemAmount>(key);
        var entry = amountItem.FindByName<CustomEntry>("customAmount");
        if (entry != null) {
          entry.IsVisible = true;
          // Walks exactly four parents up from the entry and paints that element, taken as a
          // Border, with the softBlue colour from the merged Colors dictionary. The as cast yields
          // null if the nesting is different.
          var border = entry.Parent.Parent.Parent.Parent as Border;
          border.Stroke = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
          MainThread.BeginInvokeOnMainThread(() => entry.Focus());
        }
        ResetPopups();
      } else if (key == "ddlBeneficiary") {
        var dropdown = ContentPage.FindByName<EntryItemDropdown>(key);
        var entry = dropdown.FindByName<CustomEntry>("customDropdown");
        if (dropdown.FindByName<StackLayout>("SLCustomEntry") != null && entry != null) {
          entry.IsVisible = true;
          dropdown.PrefilledLabelTextVisible = false;
          MainThread.BeginInvokeOnMainThread(() => entry.Focus());
        }
        if (beneficiaryPopup != null) {
          MainThread.BeginInvokeOnMainThread(async () => {
            beneficiaryPopup.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            beneficiaryPopup.IsVisible = true;
            IsPopUpDropDownOpen = true;
          });
        }
      } else if (key == "txtNote" || key == "txtNarration") {
        var editorItem = ContentPage.FindByName<EntryItemEditor>(key);
        var scroll = ContentPage.FindByName<ScrollView>("scrollDomestic");
        var editor = editorItem.FindByName<CustomEditor>("customText");
        if (editor != null) {
          editor.IsVisible = true;
          // Awaited, so the focus request is queued only after scrolling the editor into view has
          // finished.
          await scroll.ScrollToAsync(editor, ScrollToPosition.End, true);
          MainThread.BeginInvokeOnMainThread(() => editor.Focus());
        }
        ResetPopups();
      } else {
        ResetPopups();
      }

      // Hides the keyboard whenever the open flag is set at the moment this line is reached.
      if (IsPopUpDropDownOpen) {
        AppUtility.AppImpl.HideKeyboard();
      }
    }

    /// <summary>
    /// Clears IsPopUpDropDownOpen and hides each of the transfer, currency, destination bank,
    /// mode-of-transfer and contract popups found on the page; popups that are not found are
    /// skipped. The who-shall-pay, beneficiary and frequency popups opened by ProcessKeyTapped are
    /// not hidden here.
    /// </summary>
    public void ResetPopups() {
      var transferPopup = ContentPage.FindByName<PopUpAccountDropDown>("TransferPopUp");
      var destinationBankPopup = ContentPage.FindByName<PopupDropDown>("DestinationBankPopup");
      var currencyPopup = ContentPage.FindByName<PopupDropDown>("CurrencyPopup");
      var modeOfTransferPopup = ContentPage.FindByName<PopupDropDown>("SelectModeOfTransferPopup");
      var contractNumberPopup = ContentPage.FindByName<PopupDropDown>("ContractNumberPopup");
      IsPopUpDropDownOpen = false;
      if (transferPopup != null) {
        transferPopup.IsVisible = false;
      }
      if (currencyPopup != null) {
        currencyPopup.IsVisible = false;
      }
      if (destinationBankPopup != null) {
        destinationBankPopup.IsVisible = false;
      }
      if (modeOfTransferPopup != null) {
        modeOfTransferPopup.IsVisible = false;
      }
      if (contractNumberPopup != null) {
        contractNumberPopup.IsVisible = false;
      }
    }

    #region Properties
    public Dictionary<string, string> SinglePaymentTransfer { get; set; }
    public BFDictionary<string, string> TranBundle { get; set; }
    public IList<BFDictionary<string, string>> ParsedResponse {
      set {
        _parsedResponse = value;
        OnPropertyChanged(nameof(ParsedResponse));
      }
      get { return _parsedResponse; }
    }
    public Dictionary<string, string> BeneficiaryData {
      set {
        _beneficiaryData = value;
        OnPropertyChanged(nameof(BeneficiaryData));
      }
      get {
        return _beneficiaryData;
      }
    }
    public IList<BFDictionary<string, string>> CommertialExchangeRate {
      set {
        _CommertialExchangeRate = value;
        OnPropertyChanged(nameof(CommertialExchangeRate));
      }
      get {
        return _CommertialExchangeRate;
      }
    }
    IList<BFDictionary<string, string>> _editInstructionData;
    public IList<BFDictionary<string, string>> EditInstructionData {
      set {
        _editInstructionData = value;
        OnPropertyChanged(nameof(EditInstructionData));
      }
      get {
        return _editInstructionData;
      }
    }
    string _TransferAmount;
    public string TransferAmount {
      set {
        _TransferAmount = value;
        OnPropertyChanged(nameof(TransferAmount));
      }
      get {
        return _TransferAmount;
      }
    }
    string _TotalDebitAmount;
    public string TotalDebitAmount {
      set {
        _TotalDebitAmount = value;
        OnPropertyChanged(nameof(TotalDebitAmount));
      }
      get {
        return _TotalDebitAmount;
      }
    }
    bool _isShowSummary;
    public bool IsShowSummary {
      set {
        _isShowSummary = value;
        OnPropertyChanged(nameof(IsShowSummary));
      }
      get {
        return _isShowSummary;
      }
    }
    string _equivalentAmountForReceiver = string.Empty;
    public string EquivalentAmountForReceiver {
      set {
        _equivalentAmountForReceiver = value;
        OnPropertyChanged(nameof(EquivalentAmountForReceiver));
      }
      get {
        return _equivalentAmountForReceiver;
      }
    }

    string _exchangeRate = "";
    public string ExchangeRate {
      set {
        _exchangeRate = value;
        OnPropertyChanged(nameof(ExchangeRate));
      }
      get {
        return _exchangeRate;
      }
    }

    string _transferFee;
    public string TransferFee {
      set {
        _transferFee = value;
        OnPropertyChanged(nameof(TransferFee));
      }
      get {
        return _transferFee;
      }
    }

    bool _transferFeeVisible;
    public bool TransferFeeVisible {
      set {
        _transferFeeVisible = value;
        OnPropertyChanged(nameof(TransferFeeVisible));
      }
      get {
        return _transferFeeVisible;
      }
    }

    PropertyBase _Notes = new PropertyBase();
    public PropertyBase Notes {
      set {
        _Notes = value;
        OnPropertyChanged(nameof(Notes));
      }
      get {
        return _Notes;
      }
    }


    PropertyBase _Amount = new PropertyBase();
    public PropertyBase Amount {
      set {
        _Amount = value;
        OnPropertyChanged("Amount");
      }
      get {
        return _Amount;
      }
    }


    string _LabelText = BankFlexResx.label_receiver_acct_num_colon; // For international Transfer label_ReceiverAcctNum
    /// <summary>
    /// When IsFromFavorite is true at the time of assignment, a "*" is appended. For example,
    /// assigning "Account:" stores "Account:*", so IsFromFavorite must be set before the label.
    /// Unlike CurrencyLabel, this setter does not check for an existing star.
    /// </summary>
    public string LabelsText {
      set {
        _LabelText = value;
        if (IsFromFavorite) {
          _LabelText = value + "*";
        }
        OnPropertyChanged(nameof(LabelsText));
      }
      get {
        return _LabelText;
      }
    }
    string _lblReceiverName = BankFlexResx.label_receiver_name_colon;
    /// <summary>
    /// Same favourite rule as LabelsText: a trailing "*" is added when IsFromFavorite is true at
    /// assignment.
    /// </summary>
    public string LabelReceiverName {
      set {
        _lblReceiverName = value;
        if (IsFromFavorite) {
          _lblReceiverName = value + "*";
        }
        OnPropertyChanged(nameof(LabelReceiverName));
      }
      get {
        return _lblReceiverName;
      }
    }

    string _amountLabel = BankFlexResx.label_AmountToTransfer;
    /// <summary>
    /// Same favourite rule: the amount label gains a "*" when IsFromFavorite is already true.
    /// </summary>
    public string AmountLabel {
      set {
        _amountLabel = value;
        if (IsFromFavorite) {
          _amountLabel = value + "*";
        }
        OnPropertyChanged(nameof(AmountLabel));
      }
      get {
        return _amountLabel;
      }
    }
    string _currencyLabelLabel = BankFlexResx.label_ChooseYourCurrencyType;
    public string CurrencyLabel {
      set {
        _currencyLabelLabel = value;
        // The star is added only if the value has none. Assigning "Currency*" back therefore stays
        // "Currency*" rather than becoming "Currency**".
        if (IsFromFavorite && !value.Contains('*')) {
          _currencyLabelLabel = value + "*";
        }

        OnPropertyChanged(nameof(CurrencyLabel));
      }
      get {
        return _currencyLabelLabel;
      }
    }
    PropertyBase _TransferFrom = new PropertyBase();
    public PropertyBase TransferFrom {
      set {
        _TransferFrom = value;
        OnPropertyChanged("TransferFrom");
      }
      get {
        return _TransferFrom;
      }
    }

    ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();
    /// <summary>
    /// Every assignment recomputes the popup height from the new items and clears IsShowSummary and
    /// IsCrossCurrency. Re-marking the chosen account through UpdateTransferFromList therefore also
    /// hides any conversion summary.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> AccountItemsSource {
      set {
        _accountItemsSource = value;
        TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
        IsShowSummary = false;
        IsCrossCurrency = false;
        OnPropertyChanged(nameof(AccountItemsSource));
      }
      get {
        return _accountItemsSource;
      }
    }

    PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Applies a newly chosen source account. It marks the account in the list and, for a non-null
    /// value with at least one OptionValue part, fills the display text, currency, raw account
    /// number, symbol and decimal places. It then narrows the payment currency list. Finally it
    /// updates the label and rate flags, rebuilds the contract list and clears the chosen contract.
    /// </summary>
    public PopupDropDownModel TransferFromItemSelected {
      set {
        _TransferFromItemSelected = value;
        // Runs first: it reassigns AccountItemsSource, whose setter resets the summary and
        // cross-currency flags before the new account's values are written.
        UpdateTransferFromList(value);
        if (value != null) {
          // OptionValue is split on '|' with empty parts dropped. At least one part is needed for
          // any field to update, and a currency symbol is taken only when there are two or more
          // parts.
          var currencyParts = value.OptionValue.Split('|', StringSplitOptions.RemoveEmptyEntries);
          if (currencyParts.Length > 0) {
            // OptionCurrency must be at least three characters long. Its first three characters,
            // such as "USD", are the code used for the symbol, decimal places and currency
            // filtering.
            var currency3L = value.OptionCurrency.Substring(0, 3);

            // A "(main)" marker is removed and the display account number appended. For example,
            // "Current (main)" with "001-2" becomes "Current (001-2) ".
            if (value.OptionText.Contains("(main)")) {
              TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + value.AccountNumberForDisplay + ") "; // Remove "(main)"
            } else {
              TransferFrom.Value = value.OptionText + "(" + value.AccountNumberForDisplay + ") ";
            }

            TransferCurrency.Value = value.OptionCurrency;
            // The raw account number is OptionValue with every '|' removed and then trimmed;
            // "001|2|" becomes "0012".
            AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
            SourceAccountCurrency = currencyParts.Length > 1
                ? CurrencySymbolMap.ContainsKey(currency3L)
                    ? CurrencySymbolMap[currency3L]
                    : string.Empty
                : string.Empty;

            CurrencySymbolToShow = SourceAccountCurrency.Length > 0;
            // Writes a static setting on AppUtility, so later amount formatting that reads it uses
            // this currency's decimal count until another selection changes it.
            AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(currency3L);
            AccountNumberforDisplay.Value = value.AccountNumberForDisplay;

            // Only when the institution id equals "BFBFL" (ignoring case) do base-currency and THB
            // accounts get a narrowed payment list and their description flag. Every other account
            // or institution gets the full currency list.
            if ("BFBFL".Equals(AppUtility.FinancialInstitutionId, StringComparison.OrdinalIgnoreCase)) {
              if (AppUtility.BaseCurrency.Equals(currency3L, StringComparison.OrdinalIgnoreCase)) {
                ShowLakCurrencyDescription = true;
                ShowThbCurrencyDescription = false;
                FilterTransferCurrency(true, currency3L);
              } else if ("THB".Equals(currency3L, StringComparison.OrdinalIgnoreCase)) {
                ShowLakCurrencyDescription = false;
                ShowThbCurrencyDescription = true;
                FilterTransferCurrency(true, currency3L);
              } else {
                ShowLakCurrencyDescription = false;
                ShowThbCurrencyDescription = false;
                FilterTransferCurrency(false, currency3L);
              }
            } else {
              ShowLakCurrencyDescription = false;
              ShowThbCurrencyDescription = false;
              FilterTransferCurrency(false, currency3L);
            }
          }
        }

        // Follows whether the source account text is filled. This runs even when value is null and
        // the fields above were left unchanged.
        IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_TransferFrom.Value) ? true : false;
        // The rate row is shown when the first three letters of the source currency differ from
        // PaymentCurrency.Value. PaymentCurrency.Value holds the option text, so the two match
        // only when that text is exactly the three-letter code. With an empty payment currency,
        // isShowRate keeps its previous value.
        if (!string.IsNullOrEmpty(PaymentCurrency.Value)) {
          if (TransferCurrency.Value.Length >= 3 && TransferCurrency.Value.Substring(0, 3) != PaymentCurrency.Value) {
            this.isShowRate = true;
          } else {
            this.isShowRate = false;
          }
        }
        // Clears the contract text and rebuilds the contract list for this account's currency and
        // the selected payment option. HasContractNumber is true only when both selections exist,
        // their currencies differ and at least one contract matched. Assigning null to
        // ContractNumberItemSelected then skips its rate logic.
        ContractsNumber.Value = string.Empty;
        FilterContractNumberList(value?.Currency, PaymentCurrencyItemSelected.OptionValue);
        HasContractNumber = (value != null && PaymentCurrencyItemSelected != null && value.Currency != PaymentCurrencyItemSelected.OptionValue && ContractNumberItemsSource.Count > 0) ? true : false;
        ContractsNumber.Value = string.Empty;
        ContractNumberItemSelected = null;
        OnPropertyChanged("TransferFromItemSelected");
      }
      get {
        return _TransferFromItemSelected;
      }
    }

    /// <summary>
    /// Rebuilds PaymentCurrencyItemsSource from OriginalTransferCurrencyList. With toFilter and the
    /// base currency, it keeps and selects only the base-currency item. With toFilter and "THB", it
    /// keeps the THB items and selects an empty model. Otherwise it lists every currency, selects
    /// an empty model and sets SourceAccountCurrency to "$".
    /// </summary>
    private void FilterTransferCurrency(bool toFilter, string currency) {
      ObservableCollection<PopupDropDownModel> currencySource = new ObservableCollection<PopupDropDownModel>();
      if (toFilter) {
        if (currency.Equals(AppUtility.BaseCurrency)) {
          var lakItem = OriginalTransferCurrencyList.FirstOrDefault(x => AppUtility.BaseCurrency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase));
          // If no base-currency item exists, the payment list and its selection are left
          // unchanged.
          if (lakItem != null) {
            // Clearing empties the old collection instance before the new one replaces it. The
            // item objects themselves are shared with OriginalTransferCurrencyList.
            PaymentCurrencyItemsSource.Clear();
            currencySource.Add(lakItem);
            PaymentCurrencyItemsSource = currencySource;
            // Assigning the selection runs PaymentCurrencyItemSelected's setter, which in turn
            // rebuilds the contract list for the new pair.
            PaymentCurrencyItemSelected = lakItem;
          }
        } else if (currency.Equals("THB")) {
          var thbItems = OriginalTransferCurrencyList.Where(x => currency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase)).ToList();
          PaymentCurrencyItemsSource.Clear();

          foreach (var item in thbItems) {
            currencySource.Add(item);
          }

          PaymentCurrencyItemsSource = currencySource;
          // An empty model leaves the choice to the user; its setter copies its OptionText into
          // PaymentCurrency.Value.
          PaymentCurrencyItemSelected = new PopupDropDownModel();
        } else {
          PaymentCurrencyItemsSource.Clear();

          foreach (var item in OriginalTransferCurrencyList) {
            currencySource.Add(item);
          }

          PaymentCurrencyItemsSource = currencySource;
          PaymentCurrencyItemSelected = new PopupDropDownModel();
          // Assigned after the selection and after TransferFromItemSelected chose a symbol, so
          // this "$" replaces that symbol without recomputing CurrencySymbolToShow.
          SourceAccountCurrency = "$";
        }
      } else {
        PaymentCurrencyItemsSource.Clear();

        foreach (var item in OriginalTransferCurrencyList) {
          currencySource.Add(item);
        }

        PaymentCurrencyItemsSource = currencySource;
        PaymentCurrencyItemSelected = new PopupDropDownModel();
        SourceAccountCurrency = "$";
      }
    }
    /// <summary>
    /// Empties the current contract list, then collects the AllContractDBList rows whose "1045"
    /// casts to a number above zero and whose "2373" and "2374" equal fromCurrency and toCurrency.
    /// Each matching row becomes an option valued by its "1127", with text joining that id, the
    /// formatted available amount, the currency pair, a one-unit rate line and the valid-until
    /// text.
    /// </summary>
    private void FilterContractNumberList(string fromCurrency, string toCurrency) {
      ContractNumberItemsSource.Clear();
      ObservableCollection<PopupDropDownModel> contractSource = new ObservableCollection<PopupDropDownModel>();
      if (AllContractDBList != null && AllContractDBList.Count > 0 && AllContractDBList.Any(x => AppUtility.TryCastToDouble(x["1045"]) > 0 && x["2373"].Equals(fromCurrency) && x["2374"].Equals(toCurrency))) {
        IList<BFDictionary<string, string>> contractData = AllContractDBList.Where(x => AppUtility.TryCastToDouble(x["1045"]) > 0 && x["2373"].Equals(fromCurrency) && x["2374"].Equals(toCurrency)).ToList();
        if (contractData != null && contractData.Count > 0) {
          foreach (var data in contractData) {
            var value1 = BankFlexResx.available_amount + " : " + AppUtility.ConvertAmountToCurrencySpecific(data["1045"], data["2374"], false, true, false);
            var value2 = data["2373"] + " to " + data["2374"];
            // The rate line formats a one-unit amount in the "1591" currency, followed by "= ",
            // then the "1071" value and the "1592" code.
            var value5 = string.Format("{0} = {1} {2}", AppUtility.ConvertAmountToCurrencySpecific("1", data["1591"], false, true, false), data["1071"], data["1592"]);
            var value4 = BankFlexResx.valid_until + " : " + data["2376"];
            contractSource.Add(new PopupDropDownModel($"{data["1127"]}, {value1}, {value2}, {value5}, {value4}", data["1127"]));
          }
        }
      }
      // The list is reassigned only when a row matched. Otherwise the cleared collection stays
      // empty, so the callers compute HasContractNumber as false.
      if (contractSource.Count > 0) {
        // The value "Indicative" is the marker that ContractNumberItemSelected checks to clear all
        // contract rates.
        contractSource.Add(new PopupDropDownModel(BankFlexResx.standard_indicative_rate, "Indicative"));
        ContractNumberItemsSource = contractSource;
      }
    }

    PropertyBase _AccntNumberFrom = new PropertyBase();
    public PropertyBase AccntNumberFrom {
      set {
        _AccntNumberFrom = value;
        OnPropertyChanged("AccntNumberFrom");
      }
      get {
        return _AccntNumberFrom;
      }
    }

    PropertyBase _TransferCurrency = new PropertyBase();
    public PropertyBase TransferCurrency {
      set {
        _TransferCurrency = value;
        OnPropertyChanged("TransferCurrency");
      }
      get {
        return _TransferCurrency;
      }
    }

    PropertyBase _AccountNumberforDisplay = new PropertyBase();
    public PropertyBase AccountNumberforDisplay {
      set {
        _AccountNumberforDisplay = value;
        OnPropertyChanged("AccountNumberforDisplay");
      }
      get {
        return _AccountNumberforDisplay;
      }
    }

    /// <summary>
    /// When ci matches a listed account by OptionValue, copies the list and flags only that item as
    /// visible. Reassigning AccountItemsSource then refreshes bindings and popup height. The copy
    /// holds the same item objects. A null or unlisted ci leaves the list and its flags alone.
    /// </summary>
    void UpdateTransferFromList(PopupDropDownModel ci) {
      if (ci != null && AccountItemsSource.Any(x => x.OptionValue == ci.OptionValue)) {
        ObservableCollection<PopupDropDownModel> transferFromItem = new ObservableCollection<PopupDropDownModel>(AccountItemsSource);
        foreach (var item in transferFromItem) {
          item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
        }
        AccountItemsSource = transferFromItem;
      }
    }

    private PropertyBase _PaymentCurrency = new PropertyBase();
    public PropertyBase PaymentCurrency {
      set {
        _PaymentCurrency = value;
        OnPropertyChanged("PaymentCurrency");

      }

      get {
        // Reading this property has side effects. When Value is non-empty, each read recomputes
        // CurrencySymbol from PaymentCurrencyItemSelected.OptionValue; the symbol is empty when
        // that code is under two characters or missing from CurrencySymbolMap. The same read
        // resets AppUtility.DecimalPlacesRequired and copies the symbol into SourceAccountCurrency
        // and CurrencySymbolToShow. Every binding or code read reruns this, including the reads in
        // PaymentCurrencyItemSelected's setter.
        if (!string.IsNullOrEmpty(_PaymentCurrency.Value)) {
          CurrencySymbol = PaymentCurrencyItemSelected.OptionValue.Length > 1
             ? CurrencySymbolMap.ContainsKey(PaymentCurrencyItemSelected.OptionValue)
                 ? CurrencySymbolMap[PaymentCurrencyItemSelected.OptionValue]
                 : string.Empty
             : string.Empty;
          AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(PaymentCurrencyItemSelected.OptionValue);
          SourceAccountCurrency = CurrencySymbol;
          CurrencySymbolToShow = SourceAccountCurrency.Length > 0 ? true : false;

        }
        return _PaymentCurrency;
      }
    }

    /// <summary>
    /// Master list of payment currencies. FilterTransferCurrency copies from it, and nothing in
    /// this class changes it.
    /// </summary>
    public List<PopupDropDownModel> OriginalTransferCurrencyList = new List<PopupDropDownModel>();

    ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();
    /// <summary>
    /// Each assignment recomputes the currency popup height and clears IsCrossCurrency and
    /// IsShowSummary.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource {
      set {
        _PaymentCurrencyItemsSource = value;
        CurrencyPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
        IsCrossCurrency = false;
        IsShowSummary = false;
        OnPropertyChanged("PaymentCurrencyItemsSource");
      }

      get {
        return _PaymentCurrencyItemsSource;
      }
    }

    PopupDropDownModel _PaymentCurrencyItemSelected = new PopupDropDownModel();
    /// <summary>
    /// value must not be null, because its OptionText and OptionValue are read before any null
    /// check. A non-empty OptionText must be at least three characters long for the Substring calls
    /// below.
    /// </summary>
    public PopupDropDownModel PaymentCurrencyItemSelected {
      set {
        _PaymentCurrencyItemSelected = value;
        // Marks the chosen currency first. That reassigns PaymentCurrencyItemsSource and so clears
        // the summary flags.
        UpdatePaymentCurrencyList(value);
        PaymentCurrency.Value = value.OptionText;
        // When EquivalentDataBundle has a row whose "1043" equals the first three characters of
        // the payment text, the two USD-equivalent fields take that row's "1036" and "1043".
        // SingleOrDefault throws if two rows share the code. With no match, both fields keep their
        // previous values.
        if (!string.IsNullOrEmpty(PaymentCurrency.Value) && EquivalentDataBundle.Any(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3)))) {
          EquiUSDAmount = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1036"]).SingleOrDefault();
          EquiUSDCurrency = EquivalentDataBundle.Where(x => x["1043"].Equals(PaymentCurrency.Value.Substring(0, 3))).Select(m => m["1043"]).SingleOrDefault();
        }
        IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_PaymentCurrency.Value) ? true : false;
        // Same rate rule as in the account setter, but without its length check. A non-empty
        // TransferCurrency.Value must therefore be at least three characters long.
        if (!string.IsNullOrEmpty(TransferCurrency.Value)) {
          if (TransferCurrency.Value.Substring(0, 3) != this.PaymentCurrency.Value) {
            this.isShowRate = true;
          } else {
            this.isShowRate = false;
          }
        }
        // Rebuilds the contracts for the account currency and this option's value, then clears any
        // chosen contract. Here HasContractNumber compares value.Currency with the account's
        // Currency.
        ContractsNumber.Value = string.Empty;
        FilterContractNumberList(TransferFromItemSelected.Currency, value.OptionValue);
        HasContractNumber = (value != null && TransferFromItemSelected != null && value.Currency != TransferFromItemSelected.Currency && ContractNumberItemsSource.Count > 0) ? true : false;
        ContractsNumber.Value = string.Empty;
        ContractNumberItemSelected = null;
        OnPropertyChanged("PaymentCurrencyItemSelected");
      }
      get {
        return _PaymentCurrencyItemSelected;
      }
    }


    /// <summary>
    /// Same marking pattern as UpdateTransferFromList, applied to the payment currencies. The
    /// reassignment runs the PaymentCurrencyItemsSource setter.
    /// </summary>
    void UpdatePaymentCurrencyList(PopupDropDownModel ci) {
      if (ci != null && PaymentCurrencyItemsSource.Any(x => x.OptionValue == ci.OptionValue)) {
        ObservableCollection<PopupDropDownModel> transferFromItem = new ObservableCollection<PopupDropDownModel>(PaymentCurrencyItemsSource);
        foreach (var item in transferFromItem) {
          item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
        }
        PaymentCurrencyItemsSource = transferFromItem;
      }
    }


    public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
    public List<BFDictionary<string, string>> AllBeneficiaryList = new List<BFDictionary<string, string>>();

    bool _isShowRate;
    public bool isShowRate {
      set {
        _isShowRate = value;
        OnPropertyChanged("isShowRate");
      }
      get {
        return _isShowRate;
      }
    }
    bool _isCrossCurr;
    public bool isCrossCurr {
      set {
        _isCrossCurr = value;
        OnPropertyChanged(nameof(isCrossCurr));
      }
      get {
        return _isCrossCurr;
      }
    }
    public string Rate {
      get { return "$1 = ៛4,982"; }
    }

    PropertyBase _FiscalCode = new PropertyBase();
    public PropertyBase FiscalCode {
      set {
        _FiscalCode = value;
        OnPropertyChanged("FiscalCode");
      }
      get {
        return _FiscalCode;
      }
    }

    bool _SendDebitAdvice;
    public bool SendDebitAdvice {
      set {
        _SendDebitAdvice = value;
        OnPropertyChanged(nameof(SendDebitAdvice));
      }
      get {
        return _SendDebitAdvice;
      }
    }

    PropertyBase _swiftBic = new PropertyBase();
    public PropertyBase SwiftBic {
      set {
        _swiftBic = value;
        OnPropertyChanged("SwiftBic");
      }
      get {
        return _swiftBic;
      }
    }

    PropertyBase _bankName = new PropertyBase();
    public PropertyBase BankName {
      set {
        _bankName = value;
        OnPropertyChanged("BankName");
      }
      get {
        return _bankName;
      }
    }

    /// <summary>
    /// Filled from the chosen contract's "1554" value and cleared for the indicative option.
    /// </summary>
    string _hashData;
    public string HashData {
      set {
        _hashData = value;
        OnPropertyChanged(nameof(HashData));
      }
      get {
        return _hashData;
      }
    }
    string _lowPriorityCurr;
    public string LowPriorityCurr {
      set {
        _lowPriorityCurr = value;
        OnPropertyChanged(nameof(LowPriorityCurr));
      }
      get {
        return _lowPriorityCurr;
      }
    }
    string _highPriorityCurr;
    public string HighPriorityCurr {
      set {
        _highPriorityCurr = value;
        OnPropertyChanged(nameof(HighPriorityCurr));
      }
      get {
        return _highPriorityCurr;
      }
    }
    string _equivalentAmount;
    public string EquivalentAmount {
      set {
        _equivalentAmount = value;
        OnPropertyChanged(nameof(EquivalentAmount));
      }
      get {
        return _equivalentAmount;
      }
    }
    string _equiamount;
    public string EquiAmount {
      set {
        _equiamount = value;
        OnPropertyChanged(nameof(EquiAmount));
      }
      get {
        return _equiamount;
      }
    }
    string _transferFeeAmount = "0.00";
    public string TransferFeeAmount {
      set {
        _transferFeeAmount = value;
        OnPropertyChanged(nameof(TransferFeeAmount));
      }
      get {
        return _transferFeeAmount;
      }
    }

    string _destinationBranchCode;
    public string DestinationBranchCode {
      set {
        _destinationBranchCode = value;
        OnPropertyChanged(nameof(DestinationBranchCode));
      }
      get {
        return _destinationBranchCode;
      }
    }

    string _displayRateConversion;
    public string DisplayRateConversion {
      set {
        _displayRateConversion = value;
        OnPropertyChanged(nameof(DisplayRateConversion));
      }
      get {
        return _displayRateConversion;
      }
    }

    bool _serviceLimitError;
    public bool ServiceLimitError {
      set {
        _serviceLimitError = value;
        OnPropertyChanged("ServiceLimitError");
      }
      get {
        return _serviceLimitError;
      }
    }
    bool _isPromoCode;
    public bool IsPromoCode {
      set {
        _isPromoCode = value;
        OnPropertyChanged(nameof(IsPromoCode));
      }
      get {
        return _isPromoCode;
      }
    }
    PropertyBase _promoCode = new PropertyBase();
    public PropertyBase PromoCode {
      set {
        _promoCode = value;
        OnPropertyChanged(nameof(PromoCode));
      }
      get {
        return _promoCode;
      }
    }
    bool _isFromTemplate;
    public bool IsFromTemplate {
      set {
        _isFromTemplate = value;
        OnPropertyChanged(nameof(IsFromTemplate));
      }
      get {
        return _isFromTemplate;
      }
    }

    /// <summary>
    /// Filled from the chosen contract row and cleared by the indicative option, like the other
    /// rate and currency fields that follow.
    /// </summary>
    string _BuyRate = string.Empty;
    public string BuyRate {
      set {
        _BuyRate = value;
        OnPropertyChanged(nameof(BuyRate));
      }
      get {
        return _BuyRate;
      }
    }
    string _BuyRateCurrency = string.Empty;
    public string BuyRateCurrency {
      set {
        _BuyRateCurrency = value;
        OnPropertyChanged(nameof(BuyRateCurrency));
      }
      get {
        return _BuyRateCurrency;
      }
    }
    string _SellRate = string.Empty;
    public string SellRate {
      set {
        _SellRate = value;
        OnPropertyChanged(nameof(SellRate));
      }
      get {
        return _SellRate;
      }
    }
    /// <summary>
    /// Hold the contract's "2492" and "2493" values. Their integer comparison in
    /// ContractNumberItemSelected picks division or multiplication.
    /// </summary>
    string _CC1Priority = string.Empty;
    public string CC1Priority {
      set {
        _CC1Priority = value;
        OnPropertyChanged(nameof(CC1Priority));
      }
      get {
        return _CC1Priority;
      }
    }
    string _CC2Priority = string.Empty;
    public string CC2Priority {
      set {
        _CC2Priority = value;
        OnPropertyChanged(nameof(CC2Priority));
      }
      get {
        return _CC2Priority;
      }
    }
    string _SellRateCurrency = string.Empty;
    public string SellRateCurrency {
      set {
        _SellRateCurrency = value;
        OnPropertyChanged(nameof(SellRateCurrency));
      }
      get {
        return _SellRateCurrency;
      }
    }

    bool _IsAmountEnable = true;
    public bool IsAmountEnable {
      set {
        _IsAmountEnable = value;
        OnPropertyChanged(nameof(IsAmountEnable));
      }
      get {
        return _IsAmountEnable;
      }
    }
    bool _HasContractNumber;
    /// <summary>
    /// Setting false always re-enables the amount field. Setting true leaves IsAmountEnable as it
    /// was.
    /// </summary>
    public bool HasContractNumber {
      set {
        _HasContractNumber = value;
        if (value == false) {
          IsAmountEnable = true;
        }
        OnPropertyChanged(nameof(HasContractNumber));
      }
      get {
        return _HasContractNumber;
      }
    }
    PropertyBase _ContractsNumber = new PropertyBase();
    public PropertyBase ContractsNumber {
      set {
        _ContractsNumber = value;
        OnPropertyChanged(nameof(ContractsNumber));
      }
      get {
        return _ContractsNumber;
      }
    }

    ObservableCollection<PopupDropDownModel> _ContractNumberItemsSource = new ObservableCollection<PopupDropDownModel>();
    /// <summary>
    /// Assignment recomputes the contract popup height. Unlike the other list setters, it does not
    /// touch the summary flags.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> ContractNumberItemsSource {
      set {
        _ContractNumberItemsSource = value;
        ContractNumberPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
        OnPropertyChanged(nameof(ContractNumberItemsSource));
      }
      get {
        return _ContractNumberItemsSource;
      }
    }

    PopupDropDownModel _ContractNumberItemSelected = new PopupDropDownModel();
    /// <summary>
    /// A null value, or one with an empty OptionValue, changes nothing except the list marks.
    /// "Indicative" clears the amount, rates, totals and hash, shows the recurring options and
    /// hides the summary. Any other value is a contract id looked up by "1127" in
    /// AllContractDBList, and that row fills the form.
    /// </summary>
    public PopupDropDownModel ContractNumberItemSelected {
      set {
        _ContractNumberItemSelected = value;
        if (value != null && !string.IsNullOrEmpty(value.OptionValue)) {
          ContractsNumber.Value = value.OptionValue;
          if (value.OptionValue.Equals("Indicative")) {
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
            this.IsCrossCurrency = false;
            this.IsShowSummary = false;
            IsConractNoInfoTextVisible = false;
            HashData = string.Empty;
            IsContractNumberToShow = false;
          } else {
            // The id must exist in AllContractDBList, because contractDetails is indexed without a
            // null check. Options built by FilterContractNumberList meet this.
            var contractDetails = AllContractDBList.FirstOrDefault(x => value.OptionValue.Equals(x["1127"] ?? ""));
            IsRecurringVisible = false;
            // The amount and SellRate both come from "1045", while BuyRate and EquivalentAmount
            // come from "1044". The "2373" and "2374" values name the two currencies.
            Amount.Value = contractDetails["1045"];
            BuyRate = contractDetails["1044"];
            SellRate = contractDetails["1045"];
            BuyRateCurrency = contractDetails["2373"];
            SellRateCurrency = contractDetails["2374"];
            EquivalentAmount = contractDetails["1044"];
            ExchangeRate = contractDetails["1071"];
            HighPriorityCurr = contractDetails["1592"];
            LowPriorityCurr = contractDetails["1591"];
            DisplayRateLabel = BankFlexResx.label_exchange_rate;
            // Formats the amount in the "2374" currency, or "0.00" when SellRate is empty.
            TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(SellRate) ? "0.00" : Amount.Value, SellRateCurrency, false, true, false);
            CC1Priority = contractDetails["2492"];
            CC2Priority = contractDetails["2493"];
            double eqamount = 0;
            if (!string.IsNullOrEmpty(Amount.Value) && !string.IsNullOrEmpty(ExchangeRate)) {
              // Both priorities must parse as integers. With an amount of 1000 and a rate of 4,
              // CC1Priority 1 and CC2Priority 2 give 1000 / 4 = 250; any other order gives 1000 *
              // 4 = 4000. With no amount or rate, eqamount stays 0.
              if (Convert.ToInt32(CC1Priority) < Convert.ToInt32(CC2Priority)) {
                eqamount = AppUtility.TryCastToDouble(Amount.Value) / AppUtility.TryCastToDouble(ExchangeRate);
              } else {
                eqamount = AppUtility.TryCastToDouble(Amount.Value) * AppUtility.TryCastToDouble(ExchangeRate);
              }
            }
            // The invariant-culture text uses a dot separator, such as "250", and is formatted in
            // the "2373" currency. That result also becomes the total debit.
            EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(eqamount.ToString(CultureInfo.InvariantCulture)) ? "0.00" : eqamount.ToString(CultureInfo.InvariantCulture), BuyRateCurrency, false, true, false);
            TotalDebitAmount = EquiAmount;
            IsCrossCurrency = true;
            IsShowSummary = true;
            // The rate line reads one unit of the "1591" currency as the "1071" value in "1592",
            // matching the option text built in FilterContractNumberList.
            DisplayRateConversion = string.Format("{0} = {1} {2}", AppUtility.ConvertAmountToCurrencySpecific("1", LowPriorityCurr, false, true, false), ExchangeRate, HighPriorityCurr);
            IsConractNoInfoTextVisible = true;
            HashData = contractDetails["1554"];
            IsContractNumberToShow = true;
          }
        }
        // Runs for every value. With null, or an id not in the list, it leaves the marks as they
        // are.
        UpdateContractNumberList(value);
        OnPropertyChanged("ContractNumberItemSelected");
      }
      get {
        return _ContractNumberItemSelected;
      }
    }
    /// <summary>
    /// Same marking pattern, applied to contracts. Reassigning the list also recomputes the
    /// contract popup height.
    /// </summary>
    void UpdateContractNumberList(PopupDropDownModel ci) {
      if (ci != null && ContractNumberItemsSource.Any(x => x.OptionValue == ci.OptionValue)) {
        ObservableCollection<PopupDropDownModel> contractNumberItem = new ObservableCollection<PopupDropDownModel>(ContractNumberItemsSource);
        foreach (var item in contractNumberItem) {
          item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
        }
        ContractNumberItemsSource = contractNumberItem;
      }
    }

    double _ContractNumberPopupHeight;
    public double ContractNumberPopupHeight {
      set {
        _ContractNumberPopupHeight = value;
        OnPropertyChanged("ContractNumberPopupHeight");
      }
      get {
        return _ContractNumberPopupHeight;
      }
    }
    bool _isFromTransfer;
    public bool IsFromTransfer {
      set {
        _isFromTransfer = value;
        OnPropertyChanged("IsFromTransfer");

      }
      get {
        return _isFromTransfer;
      }

    }
    bool _isFromFavorite;
    public bool IsFromFavorite {
      set {
        _isFromFavorite = value;
        OnPropertyChanged("IsFromFavorite");
      }
      get {
        return _isFromFavorite;
      }
    }
    /// <summary>
    /// Switches between the exchange-rate label for a real contract and the indicative label for
    /// the indicative option.
    /// </summary>
    string _DisplayRateLabel = BankFlexResx.label_exchange_rate;
    public string DisplayRateLabel {
      set {
        _DisplayRateLabel = value;
        OnPropertyChanged(nameof(DisplayRateLabel));
      }
      get {
        return _DisplayRateLabel;
      }
    }

    /// <summary>
    /// Shown after a real contract is chosen and hidden for the indicative option, in step with
    /// IsContractNumberToShow.
    /// </summary>
    bool _IsConractNoInfoTextVisible;
    public bool IsConractNoInfoTextVisible {
      set {
        _IsConractNoInfoTextVisible = value;
        OnPropertyChanged(nameof(IsConractNoInfoTextVisible));
      }
      get {
        return _IsConractNoInfoTextVisible;
      }
    }

    ObservableCollection<BankBranchDataModel> _BankBranchListDataSource = new ObservableCollection<BankBranchDataModel>();
    public ObservableCollection<BankBranchDataModel> BankBranchListDataSource {
      set {
        _BankBranchListDataSource = value;
        OnPropertyChanged("BankBranchListDataSource");
      }

      get {
        return _BankBranchListDataSource;
      }
    }



    string _transferToBank;
    public string TransferToBank {
      set {
        _transferToBank = value;
        OnPropertyChanged(nameof(TransferToBank));
      }

      get {

        return _transferToBank;
      }
    }


    /// <summary>
    /// Asks the platform helper to open the transfer list. Nothing happens if that helper is null.
    /// </summary>
    public void GoToTransferList() {
      AppUtility.BankflexUtilityImpl?.PushOpenTransferList();
    }

    double _CurrencyPopupHeight;
    public double CurrencyPopupHeight {
      set {
        _CurrencyPopupHeight = value;
        OnPropertyChanged("CurrencyPopupHeight");
      }
      get {
        return _CurrencyPopupHeight;
      }
    }

    bool _IsCrossCurrency;
    public bool IsCrossCurrency {
      set {
        _IsCrossCurrency = value;
        OnPropertyChanged(nameof(IsCrossCurrency));
      }
      get {
        return _IsCrossCurrency;
      }
    }

    IList<InternationalFileDataModel> _SelectedFileList = new List<InternationalFileDataModel>();
    /// <summary>
    /// The setter raises no change notification when a new list is assigned.
    /// </summary>
    public IList<InternationalFileDataModel> SelectedFileList {
      set {
        _SelectedFileList = value;
      }

      get {

        return _SelectedFileList;
      }
    }

    IList<string> _filePlaceHolderList = new List<string>();
    /// <summary>
    /// The setter raises no change notification, the same as SelectedFileList.
    /// </summary>
    public IList<string> FilePlaceHolderList {
      set {
        _filePlaceHolderList = value;
      }

      get {

        return _filePlaceHolderList;
      }
    }

    private ObservableCollection<ImageUploadModel> _imageCollection = new ObservableCollection<ImageUploadModel>();
    public ObservableCollection<ImageUploadModel> imageCollection {
      set {
        _imageCollection = value;
        OnPropertyChanged(nameof(imageCollection));
      }
      get {
        return _imageCollection;
      }
    }

    PropertyBase _whoShallPay = new PropertyBase();
    public PropertyBase WhoShallPay {
      set {
        _whoShallPay = value;
        OnPropertyChanged("WhoShallPay");
      }
      get {
        return _whoShallPay;
      }
    }


    ObservableCollection<PopupDropDownModel> _whoShallPayItemsSource = new ObservableCollection<PopupDropDownModel>();
    /// <summary>
    /// Assignment recomputes the who-shall-pay popup height from the new items.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> WhoShallPayItemsSource {
      set {
        _whoShallPayItemsSource = value;
        WhoShallPayListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
        OnPropertyChanged("WhoShallPayItemsSource");
      }
      get {
        return _whoShallPayItemsSource;
      }
    }

    double _whoShallPayListPopupHeight;
    public double WhoShallPayListPopupHeight {
      set {
        _whoShallPayListPopupHeight = value;
        OnPropertyChanged("WhoShallPayListPopupHeight");
      }
      get {
        return _whoShallPayListPopupHeight;
      }
    }

    PopupDropDownModel _whoShallPayItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Marks the chosen option, then copies its OptionText into WhoShallPay only when value and its
    /// OptionValue are non-null. Otherwise the previous text stays.
    /// </summary>
    public PopupDropDownModel WhoShallPayItemSelected {
      set {
        _whoShallPayItemSelected = value;
        UpdateWhoShallPayList(value);
        if (value != null && value.OptionValue != null)
          WhoShallPay.Value = value.OptionText;

        OnPropertyChanged("WhoShallPayItemSelected");
      }
      get {
        return _whoShallPayItemSelected;
      }
    }
    /// <summary>
    /// Same marking pattern as the other lists. The reassignment recomputes the who-shall-pay popup
    /// height.
    /// </summary>
    void UpdateWhoShallPayList(PopupDropDownModel ci) {
      if (ci != null && WhoShallPayItemsSource.Any(x => x.OptionValue == ci.OptionValue)) {
        ObservableCollection<PopupDropDownModel> whoShallPayItem = new ObservableCollection<PopupDropDownModel>(WhoShallPayItemsSource);
        foreach (var item in whoShallPayItem) {
          item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
        }
        WhoShallPayItemsSource = whoShallPayItem;
      }
    }
    private PropertyBase _beneficiary = new PropertyBase();
    public PropertyBase Beneficiary {
      set {
        _beneficiary = value;
        OnPropertyChanged("Beneficiary");
      }
      get {
        return _beneficiary;
      }
    }


    ObservableCollection<PopupDropDownModel> _beneficiaryItemsSource = new ObservableCollection<PopupDropDownModel>();
    public ObservableCollection<PopupDropDownModel> BeneficiaryItemsSource {
      set {
        _beneficiaryItemsSource = value;
        BeneficiaryListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
        OnPropertyChanged("BeneficiaryItemsSource");
      }
      get {
        return _beneficiaryItemsSource;
      }
    }

    double _BeneficiaryListPopupHeight;
    public double BeneficiaryListPopupHeight {
      set {
        _BeneficiaryListPopupHeight = value;
        OnPropertyChanged("BeneficiaryListPopupHeight");
      }
      get {
        return _BeneficiaryListPopupHeight;
      }
    }

    PopupDropDownModel _BeneficiaryItemSelected = new PopupDropDownModel();
    /// <summary>
    /// Marks the chosen beneficiary, then copies its OptionText into Beneficiary only when value
    /// and its OptionValue are non-null.
    /// </summary>
    public PopupDropDownModel BeneficiaryItemSelected {
      set {
        _BeneficiaryItemSelected = value;
        UpdateBeneficiaryList(value);
        if (value != null && value.OptionValue != null)
          Beneficiary.Value = value.OptionText;

        OnPropertyChanged("BeneficiaryItemSelected");
      }
      get {
        return _BeneficiaryItemSelected;
      }
    }
    /// <summary>
    /// Same marking pattern, for beneficiaries. The reassignment recomputes the beneficiary popup
    /// height.
    /// </summary>
    void UpdateBeneficiaryList(PopupDropDownModel ci) {
      if (ci != null && BeneficiaryItemsSource.Any(x => x.OptionValue == ci.OptionValue)) {
        ObservableCollection<PopupDropDownModel> beneficiaryItem = new ObservableCollection<PopupDropDownModel>(BeneficiaryItemsSource);
        foreach (var item in beneficiaryItem) {
          item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
        }
        BeneficiaryItemsSource = beneficiaryItem;
      }
    }
    bool _IsDebitAdviseChecked;
    public bool IsDebitAdviseChecked {
      set {
        _IsDebitAdviseChecked = value;
        OnPropertyChanged(nameof(IsDebitAdviseChecked));
      }
      get {
        return _IsDebitAdviseChecked;
      }
    }
    bool _IsDocumentUploaded;
    public bool IsDocumentUploaded {
      set {
        _IsDocumentUploaded = value;
        OnPropertyChanged(nameof(IsDocumentUploaded));
      }
      get {
        return _IsDocumentUploaded;
      }
    }
    public string _SupportDoc = string.Empty;
    public string SupportDoc {
      set {
        _SupportDoc = value;
        OnPropertyChanged(nameof(SupportDoc));
      }
      get {
        return _SupportDoc;
      }
    }
    ImageSource _DocImage;
    public ImageSource DocImage {
      set {
        _DocImage = value;
        OnPropertyChanged(nameof(DocImage));
      }
      get {
        return _DocImage;
      }
    }
    public string _DocFileName = string.Empty;
    public string DocFileName {
      set {
        _DocFileName = value;
        OnPropertyChanged(nameof(DocFileName));
      }
      get {
        return _DocFileName;
      }
    }

    bool _IsDocumentUpload;
    public bool IsDocumentUpload {
      set {
        _IsDocumentUpload = value;
        OnPropertyChanged(nameof(IsDocumentUpload));
      }
      get {
        return _IsDocumentUpload;
      }
    }

    PropertyBase _Narration = new PropertyBase();
    public PropertyBase Narration {
      set {
        _Narration = value;
        OnPropertyChanged(nameof(Narration));
      }
      get {
        return _Narration;
      }
    }

    bool _IsContractNumberToShow;
    public bool IsContractNumberToShow {
      set {
        _IsContractNumberToShow = value;
        OnPropertyChanged(nameof(IsContractNumberToShow));
      }
      get {
        return _IsContractNumberToShow;
      }
    }

    IList<BFDictionary<string, string>> _CommertialExchangeRates = new List<BFDictionary<string, string>>();
    public IList<BFDictionary<string, string>> CommertialExchangeRates {
      set {
        _CommertialExchangeRates = value;
        OnPropertyChanged(nameof(CommertialExchangeRates));
      }
      get {
        return _CommertialExchangeRates;
      }
    }
    string _UploadDocumentInfoText;
    public string UploadDocumentInfoText {
      set {
        _UploadDocumentInfoText = value;
        OnPropertyChanged(nameof(UploadDocumentInfoText));
      }
      get {
        return _UploadDocumentInfoText;
      }
    }

    // This function is to create camera support document
    public ImageUploadModel CreateCameraIcon(string pH, int i, string iconValue, string hexValue) {

      // Builds a tile showing the glyph iconValue on a box coloured by hexValue, which
      // Color.FromArgb parses as a hex colour string. The remove button starts hidden, the glyph
      // visible, and FrameID records i. The style comes from the merged Styles dictionary, and the
      // as cast leaves it null if that entry is not a Style.
      ImageUploadModel itemModel = new ImageUploadModel() {
        iconUnicode = iconValue,
        boxColor = Microsoft.Maui.Graphics.Color.FromArgb(hexValue),
        boxStyle = AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Style,
        isGlyphVisible = true,
        isremoveBtnVisible = false,
        FrameID = i,
        docplaceHolder = pH
      };
      return itemModel;
    }
    string _InstructionId = string.Empty;
    public string InstructionId {
      set {
        _InstructionId = value;
        OnPropertyChanged(nameof(InstructionId));
      }
      get {
        return _InstructionId;
      }
    }

    string _AdhocInstructionId = string.Empty;
    public string AdhocInstructionId {
      set {
        _AdhocInstructionId = value;
        OnPropertyChanged(nameof(AdhocInstructionId));
      }
      get {
        return _AdhocInstructionId;
      }
    }

    string _InstructionStatus = string.Empty;
    public string InstructionStatus {
      set {
        _InstructionStatus = value;
        OnPropertyChanged(nameof(InstructionStatus));
      }
      get {
        return _InstructionStatus;
      }
    }


    bool _IsContractLimitExceed;
    public bool IsContractLimitExceed {
      set {
        _IsContractLimitExceed = value;
        OnPropertyChanged(nameof(IsContractLimitExceed));
      }
      get {
        return _IsContractLimitExceed;
      }
    }

    bool _ShowNotesMandatoryMsg;
    public bool ShowNotesMandatoryMsg {
      set {
        _ShowNotesMandatoryMsg = value;
        OnPropertyChanged(nameof(ShowNotesMandatoryMsg));
      }
      get {
        return _ShowNotesMandatoryMsg;
      }
    }
    string _PaymentPurposeRequiredErrorMsg = "";
    public string PaymentPurposeRequiredErrorMsg {
      set {
        _PaymentPurposeRequiredErrorMsg = value;
        OnPropertyChanged(nameof(PaymentPurposeRequiredErrorMsg));
      }
      get {
        return _PaymentPurposeRequiredErrorMsg;
      }
    }
    string _PaymentPurposeLabel = "";
    public string PaymentPurposeLabel {
      set {
        _PaymentPurposeLabel = value;
        OnPropertyChanged(nameof(PaymentPurposeLabel));
      }
      get {
        return _PaymentPurposeLabel;
      }
    }

    /// <summary>
    /// Set only in TransferFromItemSelected. It is true only for a base-currency account under the
    /// "BFBFL" institution id.
    /// </summary>
    bool _ShowLakCurrencyDescription;
    public bool ShowLakCurrencyDescription {
      set {
        _ShowLakCurrencyDescription = value;
        OnPropertyChanged(nameof(ShowLakCurrencyDescription));
      }
      get {
        return _ShowLakCurrencyDescription;
      }
    }

    /// <summary>
    /// True only for a THB account under the same institution id. It is always assigned together
    /// with ShowLakCurrencyDescription, and the two are never both true.
    /// </summary>
    bool _ShowThbCurrencyDescription;
    public bool ShowThbCurrencyDescription {
      set {
        _ShowThbCurrencyDescription = value;
        OnPropertyChanged(nameof(ShowThbCurrencyDescription));
      }
      get {
        return _ShowThbCurrencyDescription;
      }
    }

    #endregion
  }
}
