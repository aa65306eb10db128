/*
 * Backs a funds-transfer form. Its properties hold the form's fields and raise change
 * notifications for the page's bindings, and EntryTappedCommand opens the form's dropdown popups
 * or focuses its entries. Choosing a source account sets the transfer currency and account number,
 * narrows the payment currencies and beneficiaries, and rebuilds the contract list. Choosing a
 * payment currency rebuilds that contract list for the new currency pair. Choosing a contract
 * either clears the priced fields (indicative rate) or fills them from the matching contract row
 * and computes the equivalent amount. The setters call into one another, so the order in which
 * selections are assigned decides which fields end up cleared.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Globalization;
using CommunityToolkit.Maui.Views;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace LorvaVel.Corporate.ViewModel.TransferToCABAcc {
  /// <summary>
  /// All state lives in the fields below or in inherited members such as IsPopUpDropDownOpen,
  /// IsFieldLabelVisible, CurrencySymbolMap, EquiUSDAmount and ContentPage. The lists the filters
  /// read (OriginalTransferCurrency, OriginalBeneficiaryList, EquivalentDataBundle,
  /// AllContractDBList) need to be filled before any selection is made, or the filtered lists come
  /// out empty.
  /// </summary>
  public class TransferToCABAccPaymentViewModel: ViewModelBase {


    /// <summary>
    /// Sets the navigation colours and the header text, and gives the four validated fields (source
    /// account, note, amount, promo code) their messages before any binding reads them. The
    /// favourite icon starts visible.
    /// </summary>
    public TransferToCABAccPaymentViewModel()
    {
      // Each tap on a form field sends that field's name as a string, and ProcessKeyTapped
      // branches on that name.
      this.EntryTappedCommand = new Command<string>(this.ProcessKeyTapped);
      base.NavigationBackgroundColor = "#0a3b7d";
      base.NavigationTextColor = "#ffffff";
      base.HeaderText = AppUtility.GetResouceValueForChannel("label_to_any_dalnevan_acct_transfer");
      PaymentPurposeLabel = AppUtility.GetResource("label_Purpose_of_transfer");
      this._TransferFrom.ValidationMessage = DraraRiaResx.validation_transfer_from_account;            
      this._notes.ValidationMessage = DraraRiaResx.validation_transfer_note;
      this._amount.ValidationMessage = DraraRiaResx.validation_invalid_amount;
      this._promoCode.ValidationMessage = DraraRiaResx.promo_code_validation;
      this.IsFavouriteIconVisible = true;
    }

    /// <summary>
    /// Handles a tapped field name. The five dropdown keys capture the screen and show the matching
    /// popup. The entry keys make their inner control visible and focus it. Any other key closes
    /// the source-account and contract popups. The method is async void, so an exception thrown
    /// after an await does not return to the command that called it.
    /// </summary>
    private async void ProcessKeyTapped(string k)
    {
      // A null or empty key does nothing, and the keyboard handling at the end is skipped too.
      if (!string.IsNullOrEmpty(k))
      {
        // All five popups are looked up by name on every tap, even for entry keys, because the
        // closing branches hide pFrom and cn as well. A name that is not found gives null, and the
        // null checks then skip that dropdown's branch.
        PopUpAccountDropDown pFrom = (PopUpAccountDropDown) this.ContentPage.FindByName("TransferFromPopUp");
        PopupDropDown pfreq = (PopupDropDown) this.ContentPage.FindByName("FrequencyPopup");
        PopupDropDown dBeneficiary = (PopupDropDown) this.ContentPage.FindByName("DomesticBeneficiaryPopup");
        PopupDropDown curr = (PopupDropDown) this.ContentPage.FindByName("CurrencyPopup");
        PopupDropDown cn = (PopupDropDown) this.ContentPage.FindByName("ContractNumberPopup");
        if (k == "ddlTransferFrom")
        {
          if (pFrom != null)
          {
            // The capture and the showing are posted to the main thread. The screenshot bytes are
            // handed to the popup as ImgBAr before it becomes visible.
            MainThread.BeginInvokeOnMainThread((Action) (async() =>
            {
              byte[] bytes = await AppUtility.AppImpl.CaptureScreenAsync(true);
              pFrom.ImgBAr = bytes;
              pFrom.IsVisible = true;
              pFrom.IsVisible = true;
              // The open flag is set only after the awaited capture finishes, inside the posted
              // action.
              this.IsPopUpDropDownOpen = true;
            }));
          }
        }
        else if (k == "ddlContractNumber")
         {
          if (cn != null)
          {
            // Only the contract popup is shown here. Nothing else is hidden first, so another
            // popup that is already open stays visible.
            MainThread.BeginInvokeOnMainThread((Action) (async() =>
            {
              byte[] bytes = await AppUtility.AppImpl.CaptureScreenAsync(true);
              cn.ImgBAr = bytes;
              cn.IsVisible = true;
              this.IsPopUpDropDownOpen = true;
            }));
          }
        }
        else if (k == "ddlDomesticBeneficiary")
        {
          if (dBeneficiary != null)
          {
            MainThread.BeginInvokeOnMainThread((Action) (async() =>
            {
              byte[] bytes = await AppUtility.AppImpl.CaptureScreenAsync(true);
              dBeneficiary.ImgBAr = bytes;
              dBeneficiary.IsVisible = true;
              this.IsPopUpDropDownOpen = true;
            }));
          }
        }
        else if (k == "ddlCurrency")
        {
          if (curr != null)
          {
            MainThread.BeginInvokeOnMainThread((Action) (async() =>
            {
              byte[] bytes = await AppUtility.AppImpl.CaptureScreenAsync(true);
              curr.ImgBAr = bytes;
              curr.IsVisible = true;
              this.IsPopUpDropDownOpen = true;
            }));
          }
        }
        else if (k == "ddlFrequency")
        {
          if (pfreq != null)
          {
            MainThread.BeginInvokeOnMainThread((Action) (async() =>
            {
              byte[] bytes = await AppUtility.AppImpl.CaptureScreenAsync(true);
              pfreq.ImgBAr = bytes;
              pfreq.IsVisible = true;
              this.IsPopUpDropDownOpen = true;
            }));
          }
        }
        else if (k == "txtAccountName")
        {
          // The tapped key doubles as the control's name on the page. The inner entry of each
          // EntryItemText is named customText.
          EntryItemText entry = (EntryItemText) this.ContentPage.FindByName(k);
          CustomEntry ce = (CustomEntry) entry.FindByName("customText");
          if (ce != null)
          {
            // Focus is posted to the main thread rather than called directly, so it runs after the
            // current tap has been handled.
            MainThread.BeginInvokeOnMainThread((Action) (() =>
            {
              ce.Focus();
            }));
          }
        }
        else if (k == "PromoCode")
        {
          EntryItemText entry = (EntryItemText) this.ContentPage.FindByName(k);
          CustomEntry ce = (CustomEntry) entry.FindByName("customText");
          if (ce != null)
          {
            // The inner entry is made visible before focus is requested, so the request goes to a
            // shown control.
            ce.IsVisible = true;
            MainThread.BeginInvokeOnMainThread((Action) (() =>
            {
              ce.Focus();
            }));
          }
        }
        else if (k == "txtAmount")
        {
          // The amount control's inner entry is named customAmount, not customText like the other
          // fields.
          EntryItemAmount entry = (EntryItemAmount) this.ContentPage.FindByName(k);
          FormattedAmountEntry fe = (FormattedAmountEntry)entry.FindByName("customAmount");
          if (fe != null)
          {
            fe.IsVisible = true;
            // Walks four parents up from the amount entry to its Border, and two parents up to a
            // StackLayout whose first child is the field's label. This depends on the exact
            // nesting inside the amount control.
            var amountborder = fe.Parent.Parent.Parent.Parent as Microsoft.Maui.Controls.Border;
            var amountlabel = ((fe.Parent.Parent as StackLayout).Children[0]) as Label;
            // Removes the border stroke and turns the label grey when the amount field is entered.
            amountborder.Stroke = Colors.Transparent;
            amountlabel.TextColor = Color.FromArgb("#808080");
            MainThread.BeginInvokeOnMainThread((Action) (() =>
            {
              fe.Focus();
            }));
          }
          entry.FindByName("lblCurrencySymbol");
          // Entering the amount clears the dropdown flag and hides the source-account popup, so it
          // cannot stay open over the keypad.
          this.IsPopUpDropDownOpen = false;
          if (pFrom != null)
            pFrom.IsVisible = false;
        }
        else
        {
          if (k == "txtNote")
          {
            // The note branch looks up the editor, the page's MainStack and scrollView, and the
            // note control a second time by its literal name for its position.
            EntryItemEditor entry = (EntryItemEditor) this.ContentPage.FindByName(k);
            CustomEditor ce = (CustomEditor) entry.FindByName("customText");
            StackLayout mainStack = (StackLayout) this.ContentPage.FindByName("MainStack");
            ScrollView scrollView = (ScrollView) this.ContentPage.FindByName("scrollView");
            EntryItemEditor entryItem = (EntryItemEditor) this.ContentPage.FindByName("txtNote");
            if (ce != null)
            {
              // When MainStack has at least one child, the view scrolls to the editor's Y plus 150
              // and waits for the scroll to finish before focusing. An editor at Y = 600 scrolls
              // to 750.
              if (Enumerable.LastOrDefault<IView>(((Layout) mainStack).Children) != null)
                await scrollView.ScrollToAsync(0.0, entryItem.Y + 150.0, true);
              ce.IsVisible = true;
              MainThread.BeginInvokeOnMainThread((Action) (() =>
              {
                ce.Focus();
              }));
            }
            // Only the flag and the source-account popup are reset here. Other popups keep their
            // state.
            this.IsPopUpDropDownOpen = false;
            if (pFrom != null)
              pFrom.IsVisible = false;
          }
          else if (k == "txtNarration")
          {
            EntryItemEditor entry = (EntryItemEditor) this.ContentPage.FindByName(k);
            ScrollView scrollView = (ScrollView) this.ContentPage.FindByName("scrollView");
            CustomEditor ce = (CustomEditor) entry.FindByName("customText");
            EntryItemEditor entryItem = (EntryItemEditor) this.ContentPage.FindByName("txtNarration");
            if (ce != null)
            {
              // The narration field scrolls further, to its Y plus 300 (Y = 600 gives 900), with
              // no MainStack check. The scroll is awaited before the editor is shown and focused.
              await scrollView.ScrollToAsync(0.0, entryItem.Y + 300.0, true);
              ce.IsVisible = true;
              MainThread.BeginInvokeOnMainThread((Action) (() =>
              {
                ce.Focus();
              }));
            }
            // Unlike the note branch, only the flag is cleared. ResetPopups hides no popup.
            this.ResetPopups();
          }
          else if (k == "AccountEntry")
          {
            // The account entry follows the promo code pattern: show the inner entry, post the
            // focus, then clear the flag.
            EntryItemText entry = (EntryItemText) this.ContentPage.FindByName(k);
            CustomEntry ce = (CustomEntry) entry.FindByName("customText");
            if (ce != null)
            {
              ce.IsVisible = true;
              MainThread.BeginInvokeOnMainThread((Action) (() =>
              {
                ce.Focus();
              }));
            }
            this.ResetPopups();
          }
          else
          {
            // Any other key, including one for a control this method does not know, clears the
            // flag and hides the source-account and contract popups. The beneficiary, currency and
            // frequency popups are left as they are.
            this.IsPopUpDropDownOpen = false;
            if (pFrom != null)
              pFrom.IsVisible = false;
            if (cn != null)
              cn.IsVisible = false;
          }
        }
        // Reads the flag as it stands now. In the dropdown branches the flag is set only after the
        // capture completes, so a popup opened by this tap counts here only if the flag was
        // already true.
        if (this.IsPopUpDropDownOpen)
            AppUtility.AppImpl.HideKeyboard();   
      }
    }

    /// <summary>
    /// Raw response rows kept for the page. The setter only stores the rows and notifies.
    /// </summary>
    public IList<BFDictionary<string, string>> ParsedResponse
    {
      get => this._parsedResponse;
      set
      {
        this._parsedResponse = value;
        this.OnPropertyChanged(nameof (ParsedResponse));
      }
    }

    /// <summary>
    /// The setter is private, and the command is assigned once, in the constructor.
    /// </summary>
    public System.Windows.Input.ICommand EntryTappedCommand { get; private set; }

    /// <summary>
    /// Beneficiary fields kept as key/value pairs for the page. Nothing in this class reads them.
    /// </summary>
    public Dictionary<string, string> BeneficiaryData
    {
      get => this._beneficiaryData;
      set
      {
        this._beneficiaryData = value;
        this.OnPropertyChanged("BeneficiaryData");
      }
    }

    private IList<BFDictionary<string, string>> _parsedResponse;
    private Dictionary<string, string> _beneficiaryData;
    private string _equivalentAmountForReceiver = string.Empty;

    /// <summary>
    /// A different property from CommertialExchangeRates further down. The two have separate
    /// backing fields, and nothing here copies one into the other.
    /// </summary>
    public IList<BFDictionary<string, string>> CommertialExchangeRate
    {
      get => this._CommertialExchangeRate;
      set
      {
        this._CommertialExchangeRate = value;
        this.OnPropertyChanged("CommertialExchangeRate");
      }
    }

    private IList<BFDictionary<string, string>> _editInstructionData;

    /// <summary>
    /// Rows of an instruction being edited, stored for the page. The setter only stores and
    /// notifies.
    /// </summary>
    public IList<BFDictionary<string, string>> EditInstructionData
    {
      get => this._editInstructionData;
      set
      {
        this._editInstructionData = value;
        this.OnPropertyChanged("EditInstructionData");
      }
    }

    /// <summary>The "142" rows of the account list response (USD equivalent "1036" per currency "1043"); set by the payment page.</summary>
    public List<BFDictionary<string, string>> EquivalentDataBundle { get; set; } = new List<BFDictionary<string, string>>();

    /// <summary>
    /// Set by the contract setter to the contract amount formatted in the sell currency. The
    /// indicative choice empties it.
    /// </summary>
    public string TransferAmount
    {
      get => this._TransferAmount;
      set
      {
        this._TransferAmount = value;
        this.OnPropertyChanged(nameof (TransferAmount));
      }
    }

    /// <summary>
    /// After a contract is chosen this equals EquiAmount, the computed amount in the buy currency,
    /// not the contract amount.
    /// </summary>
    public string TotalDebitAmount
    {
      get => this._TotalDebitAmount;
      set
      {
        this._TotalDebitAmount = value;
        this.OnPropertyChanged(nameof (TotalDebitAmount));
      }
    }

    /// <summary>
    /// Only the contract setter turns this on. Reassigning AccountItemsSource or choosing the
    /// indicative rate turns it off.
    /// </summary>
    public bool IsShowSummary
    {
      get => this._isShowSummary;
      set
      {
        this._isShowSummary = value;
        this.OnPropertyChanged(nameof (IsShowSummary));
      }
    }

    /// <summary>
    /// Starts as an empty string. No code in this class writes it after that.
    /// </summary>
    public string EquivalentAmountForReceiver
    {
      get => this._equivalentAmountForReceiver;
      set
      {
        this._equivalentAmountForReceiver = value;
        this.OnPropertyChanged(nameof (EquivalentAmountForReceiver));
      }
    }

    private IList<BFDictionary<string, string>> _CommertialExchangeRate;
    private string _TransferAmount;
    private string _TotalDebitAmount;
    private bool _isShowSummary;
    /// <summary>
    /// Only clears the flag. The popup controls themselves stay as they are.
    /// </summary>
    public void ResetPopups() => this.IsPopUpDropDownOpen = false;

    private bool _isAccount;
    private bool _isAmount;
    private bool _isNote;
    private string _transferFee;

    /// <summary>
    /// The lower-case flags below only store and notify. No code in this class reads or writes
    /// them.
    /// </summary>
    public bool isAccount
    {
      get => this._isAccount;
      set
      {
        this._isAccount = value;
        this.OnPropertyChanged(nameof (isAccount));
      }
    }

    public bool isAmount
    {
      get => this._isAmount;
      set
      {
        this._isAmount = value;
        this.OnPropertyChanged(nameof (isAmount));
      }
    }

    public bool isNote
    {
      get => this._isNote;
      set
      {
        this._isNote = value;
        this.OnPropertyChanged(nameof (isNote));
      }
    }

    /// <summary>
    /// UpdateChargeDetailFromMap copies this into the confirmation map under "1557", with null
    /// written as an empty string.
    /// </summary>
    public string TransferFee
    {
      get => this._transferFee;
      set
      {
        this._transferFee = value;
        this.OnPropertyChanged(nameof (TransferFee));
      }
    }

    /// <summary>
    /// The raw rows behind the account and beneficiary pickers. The beneficiary setter checks
    /// BeneficiaryList by field "1050".
    /// </summary>
    public List<BFDictionary<string, string>> AllAccountList = new List<BFDictionary<string, string>>();
    public BFDictionary<string, string> TransBundle { get; set; }
    public List<BFDictionary<string, string>> BeneficiaryList = new List<BFDictionary<string, string>>();

    private PropertyBase _AccountFrom = new PropertyBase();

    public PropertyBase AccountFrom
    {
      get => this._AccountFrom;
      set
      {
        this._AccountFrom = value;
        this.OnPropertyChanged(nameof (AccountFrom));
      }
    }

    private ObservableCollection<PopupDropDownModel> _accountItemsSource = new ObservableCollection<PopupDropDownModel>();

    /// <summary>
    /// Replacing the account list recomputes the popup height from the new items and resets
    /// IsCrossCurrency and IsShowSummary. UpdateTransferFromList reassigns this property on each
    /// account pick, so every pick also clears those two flags.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> AccountItemsSource
    {
      get => this._accountItemsSource;
      set
      {
        this._accountItemsSource = value;
        this.TransferFromPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_ACCOUNT_DROPDOWN");
        this.IsCrossCurrency = false;
        this.IsShowSummary = false;
        this.OnPropertyChanged(nameof (AccountItemsSource));
      }
    }
    /// <summary>
    /// Holds the source account's OptionValue with every "|" removed and then trimmed.
    /// </summary>
    private PropertyBase _AccntNumberFrom = new PropertyBase();

    public PropertyBase AccntNumberFrom
    {
      get => this._AccntNumberFrom;
      set
      {
        this._AccntNumberFrom = value;
        this.OnPropertyChanged(nameof (AccntNumberFrom));
      }
    }

    /// <summary>
    /// Backing fields for the contract-derived strings. All of them start empty, and the indicative
    /// choice empties them again.
    /// </summary>
    private PropertyBase _TransferCurrency = new PropertyBase();
    private string _equiamount = string.Empty;
    private string _equiamountreceiver = string.Empty;
    private string _equivalentamount = string.Empty;
    private string _lowprioritycurr = string.Empty;
    private string _highprioritycurr = string.Empty;

    /// <summary>
    /// Holds the source account's whole OptionCurrency text. Readers use its first three characters
    /// as the currency code.
    /// </summary>
    public PropertyBase TransferCurrency
    {
      get => this._TransferCurrency;
      set
      {
        this._TransferCurrency = value;
        this.OnPropertyChanged(nameof (TransferCurrency));
      }
    }

    /// <summary>
    /// The computed equivalent, formatted in BuyRateCurrency after the invariant-culture conversion
    /// in the contract setter.
    /// </summary>
    public string EquiAmount
    {
      get => this._equiamount;
      set
      {
        this._equiamount = value;
        this.OnPropertyChanged(nameof (EquiAmount));
      }
    }

    /// <summary>
    /// Starts empty. No code in this class assigns it.
    /// </summary>
    public string EquiAmountReceiver
    {
      get => this._equiamountreceiver;
      set
      {
        this._equiamountreceiver = value;
        this.OnPropertyChanged(nameof (EquiAmountReceiver));
      }
    }

    /// <summary>
    /// For a contract this is the row's "1044" value, the same value as BuyRate.
    /// UpdateChargeDetailFromMap writes it under "1732".
    /// </summary>
    public string EquivalentAmount
    {
      get => this._equivalentamount;
      set
      {
        this._equivalentamount = value;
        this.OnPropertyChanged(nameof (EquivalentAmount));
      }
    }

    /// <summary>
    /// Set from contract field "1591". In DisplayRateConversion it supplies the currency of the
    /// single formatted unit on the left of the "=".
    /// </summary>
    public string LowPriorityCurr
    {
      get => this._lowprioritycurr;
      set
      {
        this._lowprioritycurr = value;
        this.OnPropertyChanged(nameof (LowPriorityCurr));
      }
    }

    /// <summary>
    /// Set from contract field "1592". It appears after the rate on the right side of
    /// DisplayRateConversion.
    /// </summary>
    public string HighPriorityCurr
    {
      get => this._highprioritycurr;
      set
      {
        this._highprioritycurr = value;
        this.OnPropertyChanged(nameof (HighPriorityCurr));
      }
    }

    private PopupDropDownModel _TransferFromItemSelected = new PopupDropDownModel();

    /// <summary>
    /// Picking a source account drives most of the form. The setter marks the choice, writes the
    /// display text, currency and account number, and updates the equivalent-amount values from
    /// EquivalentDataBundle. It then sets the decimal places, narrows the payment currencies and
    /// beneficiaries, rebuilds the contract list and clears the contract choice. A null value or a
    /// null OptionValue skips the parsing but still runs the contract reset at the end.
    /// </summary>
    public PopupDropDownModel TransferFromItemSelected
    {
      get => this._TransferFromItemSelected;
      set
      {
        this._TransferFromItemSelected = value;
        // Runs before the parsing, so the account list already shows the new choice. Reassigning
        // AccountItemsSource inside it also clears IsCrossCurrency and IsShowSummary.
        this.UpdateTransferFromList(value);
        if (value != null && value.OptionValue != null)
        {
          // OptionValue is split on "|" with empty parts dropped, and the first part goes in
          // brackets. For OptionText "Savings(main)" and OptionValue "123|USD", TransferFrom
          // becomes "Savings(123) ", because "(main)" is removed first.
          string[] strArray = value.OptionValue.Split('|', StringSplitOptions.RemoveEmptyEntries);
          if (strArray.Length != 0)
          {
            // OptionCurrency needs at least three characters, or Substring throws. Only those
            // three characters are used for the symbol, the decimal places and the filters.
            string currencyCode = value.OptionCurrency.Substring(0, 3);
            if (value.OptionText.Contains("(main)"))
              TransferFrom.Value = value.OptionText.Replace("(main)", "") + "(" + strArray[0] + ") ";
            else
              TransferFrom.Value = value.OptionText + "(" + strArray[0] + ") ";
            TransferCurrency.Value = value.OptionCurrency;
            // EquiUSDAmount and EquiUSDCurrency are replaced only when the bundle has a row for
            // this code. Otherwise they keep the values from the previous pick. SingleOrDefault
            // throws if two rows share the code.
            if (this.EquivalentDataBundle.Any<BFDictionary<string,string>>((Func<BFDictionary<string,string>, bool>) (x => x["1043"].Equals(this.TransferCurrency.Value.Substring(0, 3)))))
            {
              this.EquiUSDAmount = this.EquivalentDataBundle.Where<BFDictionary<string,string>>((Func<BFDictionary<string,string>, bool>) (x => x["1043"].Equals(this.TransferCurrency.Value.Substring(0, 3)))).Select<BFDictionary<string,string>, string>((Func<BFDictionary<string,string>, string>) (m => m["1036"])).SingleOrDefault<string>();
              this.EquiUSDCurrency = this.EquivalentDataBundle.Where<BFDictionary<string,string>>((Func<BFDictionary<string,string>, bool>) (x => x["1043"].Equals(this.TransferCurrency.Value.Substring(0, 3)))).Select<BFDictionary<string,string>, string>((Func<BFDictionary<string,string>, string>) (m => m["1043"])).SingleOrDefault<string>();
            }
            // Removing the separators joins the parts, so "123|USD" is stored as "123USD".
            this.AccntNumberFrom.Value = value.OptionValue.Replace("|", "").Trim();
            // A symbol is looked up only when OptionValue had more than one part. A single part or
            // an unknown code gives an empty symbol, and CurrencySymbolToShow then turns false.
            this.SourceAccountCurrency = strArray.Length > 1 ? (CurrencySymbolMap.ContainsKey(currencyCode) ? CurrencySymbolMap[currencyCode] : string.Empty) : string.Empty;
            this.CurrencySymbolToShow = this.SourceAccountCurrency.Length > 0;
            // DecimalPlacesRequired is static on AppUtility. The value set here stays in effect
            // after this page until something else assigns it.
            LorvaVel.Shared.AppUtility.DecimalPlacesRequired = LorvaVel.Shared.AppUtility.decimalPlacesRequiredFn(currencyCode);
            // The lists are narrowed only for the institution id compared here. The base currency
            // allows just itself, THB allows the base currency and THB, and any other currency
            // keeps every payment currency (all unmarked) and every beneficiary. Other
            // institutions get the full lists, and ShowThbCurrencyDescription keeps its previous
            // value.
            if ("BFBFL".Equals(AppUtility.FinancialInstitutionId, StringComparison.OrdinalIgnoreCase))
            {
              if (AppUtility.BaseCurrency.Equals(currencyCode, StringComparison.OrdinalIgnoreCase))
              {
                this.ShowLakCurrencyDescription = true;
                this.ShowThbCurrencyDescription = false;
                this.FilterTransferCurrency(true, currencyCode);
                this.FilterBeneficiaryList(true, currencyCode);
              }
              else if (currencyCode.Equals("THB", StringComparison.OrdinalIgnoreCase))
              {
                this.ShowLakCurrencyDescription = false;
                this.ShowThbCurrencyDescription = true;
                this.FilterTransferCurrency(true, currencyCode);
                this.FilterBeneficiaryList(true, currencyCode);
              }
              else
              {
                this.ShowLakCurrencyDescription = false;
                this.ShowThbCurrencyDescription = false;
                this.FilterTransferCurrency(false, currencyCode);
                this.FilterBeneficiaryList(true, currencyCode);
              }
            }
            else
            {
              this.ShowLakCurrencyDescription = false;
              this.FilterTransferCurrency(false, currencyCode);
              this.FilterBeneficiaryList(false, currencyCode);
            }
          }
        }
        // IsFieldLabelVisible is also written by the beneficiary and payment-currency setters, so
        // it reflects whichever of them ran last.
        this.IsFieldLabelVisible = !string.IsNullOrWhiteSpace(this._TransferFrom.Value);
        this.ContractsNumber.Value = string.Empty;
        // The contract list is rebuilt for the account's Currency against the selected payment
        // currency's OptionValue. With a null account, fromCurrency is null and no row matches.
        this.FilterContractNumberList(value?.Currency, this.PaymentCurrencyItemSelected?.OptionValue);
        // A contract picker appears only when both choices exist, their currencies differ and at
        // least one contract matched. Setting this false also re-enables the amount entry.
        this.HasContractNumber = value != null && this.PaymentCurrencyItemSelected != null && value.Currency != this.PaymentCurrencyItemSelected.OptionValue && this.ContractNumberItemsSource.Count > 0;
        this.ContractsNumber.Value = string.Empty;
        // Assigning null runs the contract setter. That setter acts only on a non-null value, so
        // the priced fields keep their previous contents here.
        this.ContractNumberItemSelected = (PopupDropDownModel) null;
        this.OnPropertyChanged(nameof (TransferFromItemSelected));
      }
    }

    /// <summary>
    /// Rebuilds DomesticBeneficiaryItemsSource from OriginalBeneficiaryList as a new collection
    /// holding the same item objects, which also recomputes the popup height. With toFilter, the
    /// base currency keeps base-currency beneficiaries only, THB keeps base-currency and THB
    /// beneficiaries, and any other currency keeps all. Without toFilter all are kept. The per-item
    /// comparisons ignore case, but the test on the passed currency itself does not.
    /// </summary>
    private void FilterBeneficiaryList(bool toFilter, string currency)
    {
      ObservableCollection<PopupDropDownModel> collection = new ObservableCollection<PopupDropDownModel>();
      if (toFilter)
      {
        if (currency.Equals(LorvaVel.Shared.AppUtility.BaseCurrency))
        {
          List<PopupDropDownModel> list = this.OriginalBeneficiaryList.Where<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => LorvaVel.Shared.AppUtility.BaseCurrency.Equals(x.Currency, StringComparison.OrdinalIgnoreCase))).ToList<PopupDropDownModel>();
          // The old collection is emptied before the new one is assigned, so anything still bound
          // to it shows no items.
          this.DomesticBeneficiaryItemsSource.Clear();
          if (list != null)
          {
            foreach (PopupDropDownModel popupDropDownModel in list)
              collection.Add(popupDropDownModel);
            this.DomesticBeneficiaryItemsSource = collection;
          }
        }
        else if (currency.Equals("THB"))
        {
          List<PopupDropDownModel> list = this.OriginalBeneficiaryList.Where<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => LorvaVel.Shared.AppUtility.BaseCurrency.Equals(x.Currency, StringComparison.OrdinalIgnoreCase) || currency.Equals(x.Currency, StringComparison.OrdinalIgnoreCase))).ToList<PopupDropDownModel>();
          this.DomesticBeneficiaryItemsSource.Clear();
          if (list != null)
          {
            foreach (PopupDropDownModel popupDropDownModel in list)
              collection.Add(popupDropDownModel);
            this.DomesticBeneficiaryItemsSource = collection;
          }
        }
        else
        {
          this.DomesticBeneficiaryItemsSource.Clear();
          foreach (PopupDropDownModel popupDropDownModel in this.OriginalBeneficiaryList)
            collection.Add(popupDropDownModel);
          this.DomesticBeneficiaryItemsSource = collection;
        }
      }
      else
      {
        this.DomesticBeneficiaryItemsSource.Clear();
        foreach (PopupDropDownModel popupDropDownModel in this.OriginalBeneficiaryList)
          collection.Add(popupDropDownModel);
        this.DomesticBeneficiaryItemsSource = collection;
      }
    }

    /// <summary>
    /// Rebuilds PaymentCurrencyItemsSource from OriginalTransferCurrency and chooses a payment
    /// currency. The base currency offers only itself and selects it. THB offers the base currency
    /// and THB with a blank selection. Other currencies, or toFilter false, offer every entry with
    /// a blank selection and set SourceAccountCurrency to "$". Each selection runs the
    /// PaymentCurrencyItemSelected setter, which rebuilds the contract list again.
    /// </summary>
    private void FilterTransferCurrency(bool toFilter, string currency)
    {
      ObservableCollection<PopupDropDownModel> collection = new ObservableCollection<PopupDropDownModel>();
      if (toFilter)
      {
        if (currency.Equals(LorvaVel.Shared.AppUtility.BaseCurrency))
        {
          PopupDropDownModel popupDropDownModel1 = this.OriginalTransferCurrency.FirstOrDefault<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => LorvaVel.Shared.AppUtility.BaseCurrency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase)));
          // If the base currency is missing from OriginalTransferCurrency, the current list and
          // selection are left untouched.
          if (popupDropDownModel1 != null)
          {
            this.PaymentCurrencyItemsSource.Clear();
            collection.Add(popupDropDownModel1);
            this.PaymentCurrencyItemsSource = collection;
            // The account setter stored its new value before calling this filter, so the
            // payment-currency setter triggered here already sees the new account when it builds
            // the contract list.
            this.PaymentCurrencyItemSelected = popupDropDownModel1;
          }
        }
        else
        {
          if (currency.Equals("THB"))
          {
            List<PopupDropDownModel> popupDropDownModelList1 = new List<PopupDropDownModel>();
            List<PopupDropDownModel> popupDropDownModelList2 = this.OriginalTransferCurrency.Where<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => LorvaVel.Shared.AppUtility.BaseCurrency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase) || currency.Equals(x.OptionValue, StringComparison.OrdinalIgnoreCase))).ToList<PopupDropDownModel>();
            this.PaymentCurrencyItemsSource.Clear();
            foreach (PopupDropDownModel popupDropDownModel2 in popupDropDownModelList2)
              collection.Add(popupDropDownModel2);
            this.PaymentCurrencyItemsSource = collection;
            // A blank model, not null, because the payment-currency setter reads OptionText from
            // its value.
            this.PaymentCurrencyItemSelected = new PopupDropDownModel();
            return;
          }
          this.PaymentCurrencyItemsSource.Clear();
          foreach (PopupDropDownModel popupDropDownModel in this.OriginalTransferCurrency)
            collection.Add(popupDropDownModel);
          this.PaymentCurrencyItemsSource = collection;
          this.PaymentCurrencyItemSelected = new PopupDropDownModel();
          // SourceAccountCurrency becomes "$" here. The PaymentCurrency getter overwrites it
          // whenever it is read with a non-empty Value, so the last of these to run decides what
          // is shown.
          this.SourceAccountCurrency = "$";
        }
      }
      else
      {
        this.PaymentCurrencyItemsSource.Clear();
        // IsVisible is the flag the Update…List methods set true on the chosen item only, so this
        // clears any earlier mark. The items are the same objects in both collections, so a mark
        // on one shows in the other.
        this.OriginalTransferCurrency.ToList<PopupDropDownModel>().ForEach((Action<PopupDropDownModel>) (x => x.IsVisible = false));
        foreach (PopupDropDownModel popupDropDownModel in this.OriginalTransferCurrency)
          collection.Add(popupDropDownModel);
        this.PaymentCurrencyItemsSource = collection;
        this.PaymentCurrencyItemSelected = new PopupDropDownModel();
        this.SourceAccountCurrency = "$";
      }
    }

    /// <summary>
    /// Builds the contract popup entries for a currency pair from AllContractDBList. A row
    /// qualifies when "1045" parses to more than zero, "2373" equals fromCurrency and "2374" equals
    /// toCurrency (ordinal comparisons). When nothing matches, the list stays cleared and is not
    /// reassigned, so the popup height is not recomputed.
    /// </summary>
    private void FilterContractNumberList(string fromCurrency, string toCurrency)
    {
      this.ContractNumberItemsSource.Clear();
      ObservableCollection<PopupDropDownModel> collection = new ObservableCollection<PopupDropDownModel>();
      // A null currency matches no row, because string.Equals(null) returns false.
      if (this.AllContractDBList != null && this.AllContractDBList.Count > 0 && this.AllContractDBList.Any<BFDictionary<string, string>>((Func<BFDictionary<string, string>, bool>) (x => AppUtility.TryCastToDouble(x["1045"]) > 0.0 && x["2373"].Equals(fromCurrency) && x["2374"].Equals(toCurrency))))
      {
        IList<BFDictionary<string, string>> list = (IList<BFDictionary<string, string>>) this.AllContractDBList.Where<BFDictionary<string, string>>((Func<BFDictionary<string, string>, bool>) (x => AppUtility.TryCastToDouble(x["1045"]) > 0.0 && x["2373"].Equals(fromCurrency) && x["2374"].Equals(toCurrency))).ToList<BFDictionary<string, string>>();
        if (list != null && list.Count > 0)
        {
          foreach (BFDictionary<string, string> dictionary in (IEnumerable<BFDictionary<string, string>>) list)
          {
            // The first parts of the entry text are the "1045" amount, formatted in the "2374"
            // currency after the available-amount label, and the pair written as "<2373> to
            // <2374>".
            string displayValue = LorvaVel.Shared.Resources.DraraRiaResx.available_amount + " : " + AppUtility.ConvertAmountToCurrencySpecific(dictionary["1045"], dictionary["2374"]);
            string baseToQuote = dictionary["2373"] + " to " + dictionary["2374"];
            // The rate text reads "<one unit formatted in the 1591 currency> = <1071> <1592>", the
            // same form the contract setter uses for DisplayRateConversion.
            string exchangeRate = $"{AppUtility.ConvertAmountToCurrencySpecific("1", dictionary["1591"], false)} = {dictionary["1071"]} {dictionary["1592"]}";
            string validUntil = LorvaVel.Shared.Resources.DraraRiaResx.valid_until + " : " + dictionary["2376"];
            // The text joins five parts with ", ". For a row whose "1127" is C1 it starts "C1, ",
            // and C1 becomes the option value that the contract setter looks up.
            collection.Add(new PopupDropDownModel(string.Format("{0}, {1}, {2}, {3}, {4}", (object)dictionary["1127"], (object)displayValue, (object)baseToQuote, (object)exchangeRate, (object)validUntil), dictionary["1127"]));
          }
        }
      }
      if (collection.Count <= 0)
        return;
      // The indicative entry is appended only after at least one contract matched. Its value
      // "Indicative" is the literal the contract setter checks before clearing the priced fields.
      collection.Add(new PopupDropDownModel(LorvaVel.Shared.Resources.DraraRiaResx.standard_indicative_rate, "Indicative"));
      this.ContractNumberItemsSource = collection;
    }

    /// <summary>
    /// Marks the chosen account by setting IsVisible true on the item with the same OptionValue and
    /// false on all others, then assigns a new collection of the same items so the binding
    /// refreshes. It returns early when ci is null or not in the list.
    /// </summary>
    private void UpdateTransferFromList(PopupDropDownModel ci)
    {
      if (ci == null || !this.AccountItemsSource.Any<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => x.OptionValue == ci.OptionValue)))
        return;
      ObservableCollection<PopupDropDownModel> observableCollection = new ObservableCollection<PopupDropDownModel>((IEnumerable<PopupDropDownModel>) this.AccountItemsSource);
      foreach (PopupDropDownModel popupDropDownModel in observableCollection)
        popupDropDownModel.IsVisible = ci.OptionValue.Equals(popupDropDownModel.OptionValue);
      this.AccountItemsSource = observableCollection;
    }

    private PropertyBase _amount = new PropertyBase();
    private string _exchangeRate = "";

    /// <summary>
    /// Filled from contract field "1045" when a contract is chosen, and emptied for the indicative
    /// rate. Its validation message is set in the constructor.
    /// </summary>
    public PropertyBase Amount
    {
      get => this._amount;
      set
      {
        this._amount = value;
        this.OnPropertyChanged(nameof (Amount));
      }
    }

    /// <summary>
    /// The contract's "1071" value. The contract setter multiplies or divides the amount by it, and
    /// UpdateChargeDetailFromMap writes it under "1071".
    /// </summary>
    public string ExchangeRate
    {
      get => this._exchangeRate;
      set
      {
        this._exchangeRate = value;
        this.OnPropertyChanged(nameof (ExchangeRate));
      }
    }

    private PropertyBase _TransferFrom = new PropertyBase();

    /// <summary>
    /// The source account's display text, built by the account setter. IsFieldLabelVisible is
    /// derived from it there.
    /// </summary>
    public PropertyBase TransferFrom
    {
      get => this._TransferFrom;
      set
      {
        this._TransferFrom = value;
        this.OnPropertyChanged(nameof (TransferFrom));
      }
    }

    private PropertyBase _recieverAccntNumberValidation = new PropertyBase();

    public PropertyBase RecieverAccntNumberValidation
    {
      get => this._recieverAccntNumberValidation;
      set
      {
        this._recieverAccntNumberValidation = value;
        this.OnPropertyChanged(nameof (RecieverAccntNumberValidation));
      }
    }

    private PropertyBase _receiverName = new PropertyBase();

    public PropertyBase ReceiverName
    {
      get => this._receiverName;
      set
      {
        this._receiverName = value;
        this.OnPropertyChanged(nameof (ReceiverName));
      }
    }

    private PropertyBase _receiverCurrency = new PropertyBase();

    /// <summary>
    /// The payment-currency setter writes the chosen currency's text here, so it matches
    /// PaymentCurrency.Value.
    /// </summary>
    public PropertyBase ReceiverCurrency
    {
      get => this._receiverCurrency;
      set
      {
        this._receiverCurrency = value;
        this.OnPropertyChanged(nameof (ReceiverCurrency));
      }
    }

    private PropertyBase _receiverBranchCode = new PropertyBase();

    public PropertyBase ReceiverBranchCode
    {
      get => this._receiverBranchCode;
      set
      {
        this._receiverBranchCode = value;
        this.OnPropertyChanged(nameof (ReceiverBranchCode));
      }
    }

    private PropertyBase _crIndicator = new PropertyBase();

    public PropertyBase CRIndicator
    {
      get => this._crIndicator;
      set
      {
        this._crIndicator = value;
        this.OnPropertyChanged(nameof (CRIndicator));
      }
    }

    private PropertyBase _notes = new PropertyBase();

    public PropertyBase Notes
    {
      get => this._notes;
      set
      {
        this._notes = value;
        this.OnPropertyChanged(nameof (Notes));
      }
    }

    private string _hashData;

    /// <summary>
    /// Taken from contract field "1554" when a contract is chosen, and emptied for the indicative
    /// rate.
    /// </summary>
    public string HashData
    {
      get => this._hashData;
      set
      {
        this._hashData = value;
        this.OnPropertyChanged(nameof (HashData));
      }
    }

    private string _InstructionId = string.Empty;

    public string InstructionId
    {
      get => this._InstructionId;
      set
      {
        this._InstructionId = value;
        this.OnPropertyChanged(nameof (InstructionId));
      }
    }

    private string _AdhocInstructionId = string.Empty;

    public string AdhocInstructionId
    {
      get => this._AdhocInstructionId;
      set
      {
        this._AdhocInstructionId = value;
        this.OnPropertyChanged(nameof (AdhocInstructionId));
      }
    }

    private string _InstructionStatus = string.Empty;

    public string InstructionStatus
    {
      get => this._InstructionStatus;
      set
      {
        this._InstructionStatus = value;
        this.OnPropertyChanged(nameof (InstructionStatus));
      }
    }

    private bool _IsCrossCurrency;

    /// <summary>
    /// Only the contract setter turns this on. Reassigning the account list or the payment currency
    /// list, or choosing the indicative rate, turns it off.
    /// </summary>
    public bool IsCrossCurrency
    {
      get => this._IsCrossCurrency;
      set
      {
        this._IsCrossCurrency = value;
        this.OnPropertyChanged(nameof (IsCrossCurrency));
      }
    }

    private string _DisplayCurrencyName;

    public string DisplayCurrencyName
    {
      get => this._DisplayCurrencyName;
      set
      {
        this._DisplayCurrencyName = value;
        this.OnPropertyChanged(nameof (DisplayCurrencyName));
      }
    }
    private string _displayrateconversion = string.Empty;

    /// <summary>
    /// Set only for a real contract, in the form "&lt;one formatted unit of LowPriorityCurr&gt; =
    /// &lt;ExchangeRate&gt; &lt;HighPriorityCurr&gt;".
    /// </summary>
    public string DisplayRateConversion
    {
      get => this._displayrateconversion;
      set
      {
        this._displayrateconversion = value;
        this.OnPropertyChanged(nameof (DisplayRateConversion));
      }
    }

    private bool _isCrossCurr;
    private bool _isShowRate;
    private bool _isPromoCode;
    private bool _isFromTemplate;
    private bool _isFromFavorite;
    private bool _isFromTransfer;
    private bool _IsDocumentUploaded;
    private PropertyBase _promoCode = new PropertyBase();

    /// <summary>
    /// A separate flag from IsCrossCurrency. No code in this class assigns it.
    /// </summary>
    public bool isCrossCurr
    {
      get => this._isCrossCurr;
      set
      {
        this._isCrossCurr = value;
        this.OnPropertyChanged(nameof (isCrossCurr));
      }
    }

    /// <summary>
    /// Set by the payment-currency setter. It is true when the first three characters of
    /// TransferCurrency differ from the payment currency text.
    /// </summary>
    public bool isShowRate
    {
      get => this._isShowRate;
      set
      {
        this._isShowRate = value;
        this.OnPropertyChanged(nameof (isShowRate));
      }
    }

    public bool IsPromoCode
    {
      get => this._isPromoCode;
      set
      {
        this._isPromoCode = value;
        this.OnPropertyChanged(nameof (IsPromoCode));
      }
    }

    public bool IsFromTemplate
    {
      get => this._isFromTemplate;
      set
      {
        this._isFromTemplate = value;
        this.OnPropertyChanged(nameof (IsFromTemplate));
      }
    }

    public bool isFromFavorite
    {
      get => this._isFromFavorite;
      set
      {
        this._isFromFavorite = value;
        this.OnPropertyChanged(nameof (isFromFavorite));
      }
    }

    public bool IsFromTransfer
    {
      get => this._isFromTransfer;
      set
      {
        this._isFromTransfer = value;
        this.OnPropertyChanged(nameof (IsFromTransfer));
      }
    }

    public PropertyBase PromoCode
    {
      get => this._promoCode;
      set
      {
        this._promoCode = value;
        this.OnPropertyChanged(nameof (PromoCode));
      }
    }

    /// <summary>
    /// When DrarariaUtilityImpl is null, the null-conditional call does nothing.
    /// </summary>
    public void GoToTransferList()
    {
      LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.PushOpenTransferList();
    }

    /// <summary>
    /// _SupportDoc and _DocFileName are public fields backing SupportDoc and DocFileName. Writing
    /// the fields directly raises no change notification.
    /// </summary>
    private IList<FilesDataModel> _SelectedFileList = (IList<FilesDataModel>) new List<FilesDataModel>();
    private IList<string> _filePlaceHolderList = (IList<string>) new List<string>();
    private ObservableCollection<ImageUploadModel> _imageCollection = new ObservableCollection<ImageUploadModel>();
    public string _SupportDoc = string.Empty;
    public string _DocFileName = string.Empty;

    /// <summary>
    /// Unlike most properties here, this setter raises no change notification, so a replaced list
    /// reaches a binding only when the binding reads the property again.
    /// </summary>
    public IList<FilesDataModel> SelectedFileList
    {
      get => this._SelectedFileList;
      set => this._SelectedFileList = value;
    }

    /// <summary>
    /// The file placeholders. Its setter raises no notification either.
    /// </summary>
    public IList<string> FilePlaceHolderList
    {
      get => this._filePlaceHolderList;
      set => this._filePlaceHolderList = value;
    }

    public ObservableCollection<ImageUploadModel> imageCollection
    {
      get => this._imageCollection;
      set
      {
        this._imageCollection = value;
        this.OnPropertyChanged(nameof (imageCollection));
      }
    }

    public bool IsDocumentUploaded
    {
      get => this._IsDocumentUploaded;
      set
      {
        this._IsDocumentUploaded = value;
        this.OnPropertyChanged(nameof (IsDocumentUploaded));
      }
    }

    public string SupportDoc
    {
      get => this._SupportDoc;
      set
      {
        this._SupportDoc = value;
        this.OnPropertyChanged(nameof (SupportDoc));
      }
    }

    private ImageSource _DocImage;

    public ImageSource DocImage
    {
      get => this._DocImage;
      set
      {
        this._DocImage = value;
        this.OnPropertyChanged(nameof (DocImage));
      }
    }

    public string DocFileName
    {
      get => this._DocFileName;
      set
      {
        this._DocFileName = value;
        this.OnPropertyChanged(nameof (DocFileName));
      }
    }

    private bool _IsDocumentUpload;
    private PropertyBase _Narration = new PropertyBase();

    public bool IsDocumentUpload
    {
      get => this._IsDocumentUpload;
      set
      {
        this._IsDocumentUpload = value;
        this.OnPropertyChanged(nameof (IsDocumentUpload));
      }
    }

    public PropertyBase Narration
    {
      get => this._Narration;
      set
      {
        this._Narration = value;
        this.OnPropertyChanged(nameof (Narration));
      }
    }

    /// <summary>
    /// Builds one empty upload slot: glyph shown, remove button hidden, frame id i and placeholder
    /// text pH. hexValue must be a colour string that Color.FromArgb accepts. If the
    /// "upload_image_preview" entry is not a Style, boxStyle is null because of the as cast.
    /// </summary>
    public ImageUploadModel CreateCameraIcon(string pH, int i, string iconValue, string hexValue)
    {
      return new ImageUploadModel()
      {
        iconUnicode = iconValue,
        boxColor = Color.FromArgb(hexValue),
        boxStyle = AppUtility.MergedDictionaries["Styles"]["upload_image_preview"] as Style,
        isGlyphVisible = true,
        isremoveBtnVisible = false,
        FrameID = i,
        docplaceHolder = pH
      };
    }

    private PropertyBase _DomesticBeneficiary = new PropertyBase();
    /// <summary>
    /// The full beneficiary list. FilterBeneficiaryList copies from it and never changes it.
    /// </summary>
    public List<PopupDropDownModel> OriginalBeneficiaryList = new List<PopupDropDownModel>();

    public PropertyBase DomesticBeneficiary
    {
      get => this._DomesticBeneficiary;
      set
      {
        this._DomesticBeneficiary = value;
        this.OnPropertyChanged(nameof (DomesticBeneficiary));
      }
    }

    private ObservableCollection<PopupDropDownModel> _DomesticBeneficiaryItemsSource = new ObservableCollection<PopupDropDownModel>();

    /// <summary>
    /// Each replacement recomputes the popup height from the new items.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> DomesticBeneficiaryItemsSource
    {
      get => this._DomesticBeneficiaryItemsSource;
      set
      {
        this._DomesticBeneficiaryItemsSource = value;
        this.DomesticBeneficiaryPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
        this.OnPropertyChanged(nameof (DomesticBeneficiaryItemsSource));
      }
    }

    private PopupDropDownModel _DomesticBeneficiaryItemSelected = new PopupDropDownModel();

    /// <summary>
    /// Marks the chosen beneficiary, writes its text to DomesticBeneficiary and updates
    /// IsFieldLabelVisible. The value has to be non-null, because OptionText is read without a
    /// check.
    /// </summary>
    public PopupDropDownModel DomesticBeneficiaryItemSelected
    {
      get => this._DomesticBeneficiaryItemSelected;
      set
      {
        this._DomesticBeneficiaryItemSelected = value;
        this.UpdateDomesticBeneficiaryList(value);
        this.DomesticBeneficiary.Value = value.OptionText;
        if (!string.IsNullOrEmpty(value.OptionValue) && this.BeneficiaryList != null)
          this.BeneficiaryList.Any<BFDictionary<string, string>>((Func<BFDictionary<string, string>, bool>) (x => x["1050"].Equals(value.OptionValue)));
        this.IsFieldLabelVisible = !string.IsNullOrWhiteSpace(this._DomesticBeneficiary.Value);
        this.OnPropertyChanged(nameof (DomesticBeneficiaryItemSelected));
      }
    }

    /// <summary>
    /// Same marking scheme as UpdateTransferFromList: IsVisible is true only on the matching
    /// beneficiary, and a new collection is assigned.
    /// </summary>
    private void UpdateDomesticBeneficiaryList(PopupDropDownModel ci)
    {
      if (ci == null || !this.DomesticBeneficiaryItemsSource.Any<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => x.OptionValue == ci.OptionValue)))
        return;
      ObservableCollection<PopupDropDownModel> observableCollection = new ObservableCollection<PopupDropDownModel>((IEnumerable<PopupDropDownModel>) this.DomesticBeneficiaryItemsSource);
      foreach (PopupDropDownModel popupDropDownModel in observableCollection)
        popupDropDownModel.IsVisible = ci.OptionValue.Equals(popupDropDownModel.OptionValue);
      this.DomesticBeneficiaryItemsSource = observableCollection;
    }

    private double _DomesticBeneficiaryPopupHeight;

    public double DomesticBeneficiaryPopupHeight
    {
      get => this._DomesticBeneficiaryPopupHeight;
      set
      {
        this._DomesticBeneficiaryPopupHeight = value;
        this.OnPropertyChanged(nameof (DomesticBeneficiaryPopupHeight));
      }
    }

    private PropertyBase _PaymentCurrency = new PropertyBase();

    /// <summary>
    /// The getter has side effects. Each read with a non-empty Value recomputes CurrencySymbol, the
    /// static decimal places, SourceAccountCurrency and CurrencySymbolToShow from the whole Value.
    /// The symbol lookup uses the whole Value, so a value that is not a key in CurrencySymbolMap,
    /// or a one-character value, gives an empty symbol.
    /// </summary>
    public PropertyBase PaymentCurrency
    {
      get
      {
        if (!string.IsNullOrEmpty(this._PaymentCurrency.Value))
        {
          this.CurrencySymbol = this._PaymentCurrency.Value.Length > 1 ? (CurrencySymbolMap.ContainsKey(this._PaymentCurrency.Value) ? CurrencySymbolMap[this._PaymentCurrency.Value] : string.Empty) : string.Empty;
          LorvaVel.Shared.AppUtility.DecimalPlacesRequired = LorvaVel.Shared.AppUtility.decimalPlacesRequiredFn(this._PaymentCurrency.Value);
          this.SourceAccountCurrency = this.CurrencySymbol;
          this.CurrencySymbolToShow = this.SourceAccountCurrency.Length > 0;
        }
        return this._PaymentCurrency;
      }
      set
      {
        this._PaymentCurrency = value;
        this.OnPropertyChanged(nameof (PaymentCurrency));
      }
    }

    private ObservableCollection<PopupDropDownModel> _OriginalTransferCurrency = new ObservableCollection<PopupDropDownModel>();

    /// <summary>
    /// The full payment currency list. The filter copies its items rather than the list, so marks
    /// on those items carry over.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> OriginalTransferCurrency
    {
      get => this._OriginalTransferCurrency;
      set
      {
        this._OriginalTransferCurrency = value;
        this.OnPropertyChanged(nameof (OriginalTransferCurrency));
      }
    }
    private ObservableCollection<PopupDropDownModel> _PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>();

    /// <summary>
    /// Assigning a new list resets IsCrossCurrency but does not recompute CurrencyPopupHeight.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> PaymentCurrencyItemsSource
    {
      get => this._PaymentCurrencyItemsSource;
      set
      {
        this._PaymentCurrencyItemsSource = value;
        this.IsCrossCurrency = false;
        this.OnPropertyChanged("PaymentCurrencyItemsSource");
      }
    }

    private PopupDropDownModel _PaymentCurrencyItemSelected = new PopupDropDownModel();

    /// <summary>
    /// Picking the payment currency marks it and writes its text to both PaymentCurrency and
    /// ReceiverCurrency. It refreshes the equivalent-amount values when the bundle has the code and
    /// decides isShowRate. It then rebuilds the contract list for the source account's Currency
    /// against this OptionValue and clears the contract choice. The value has to be non-null,
    /// because OptionText is read first.
    /// </summary>
    public PopupDropDownModel PaymentCurrencyItemSelected
    {
      get => this._PaymentCurrencyItemSelected;
      set
      {
        this._PaymentCurrencyItemSelected = value;
        this.UpdatePaymentCurrencyList(value);
        // Reading PaymentCurrency here runs its getter with the old Value, and the Value is then
        // replaced. The getter runs again, with the new value, at the next read below.
        this.PaymentCurrency.Value = value.OptionText;
        this.ReceiverCurrency.Value = value.OptionText;
        // Takes the first three characters of the payment text. A non-empty text shorter than that
        // throws in Substring, but only when the bundle has rows.
        if (!string.IsNullOrEmpty(this.PaymentCurrency.Value) && this.EquivalentDataBundle.Any<BFDictionary<string,string>>((Func<BFDictionary<string,string>, bool>) (x => x["1043"].Equals(this.PaymentCurrency.Value.Substring(0, 3)))))
        {
          this.EquiUSDAmount = this.EquivalentDataBundle.Where<BFDictionary<string,string>>((Func<BFDictionary<string,string>, bool>) (x => x["1043"].Equals(this.PaymentCurrency.Value.Substring(0, 3)))).Select<BFDictionary<string,string>, string>((Func<BFDictionary<string,string>, string>) (m => m["1036"])).SingleOrDefault<string>();
          this.EquiUSDCurrency = this.EquivalentDataBundle.Where<BFDictionary<string,string>>((Func<BFDictionary<string,string>, bool>) (x => x["1043"].Equals(this.PaymentCurrency.Value.Substring(0, 3)))).Select<BFDictionary<string,string>, string>((Func<BFDictionary<string,string>, string>) (m => m["1043"])).SingleOrDefault<string>();
        }
        this.IsFieldLabelVisible = !string.IsNullOrWhiteSpace(this._PaymentCurrency.Value);
        // A TransferCurrency starting with "USD" and payment text "THB" shows the rate, while
        // payment text "USD" hides it. While TransferCurrency is empty, isShowRate keeps its
        // previous value.
        if (!string.IsNullOrEmpty(this.TransferCurrency.Value))
        {
          if (this.TransferCurrency.Value.Substring(0, 3) != this.PaymentCurrency.Value)
            this.isShowRate = true;
          else
            this.isShowRate = false;
        }
        this.ContractsNumber.Value = string.Empty;
        // HasContractNumber compares the payment item's Currency field with the account's
        // Currency, while the list is filtered on the payment item's OptionValue.
        this.FilterContractNumberList(this.TransferFromItemSelected.Currency, value.OptionValue);
        this.HasContractNumber = value != null && this.TransferFromItemSelected != null && value.Currency != this.TransferFromItemSelected.Currency && this.ContractNumberItemsSource.Count > 0;
        this.ContractsNumber.Value = string.Empty;
        this.ContractNumberItemSelected = (PopupDropDownModel) null;
        this.OnPropertyChanged("PaymentCurrencyItemSelected");
      }
    }

    /// <summary>
    /// Same marking scheme as the other Update…List methods. Reassigning the list also resets
    /// IsCrossCurrency.
    /// </summary>
    private void UpdatePaymentCurrencyList(PopupDropDownModel ci)
    {
      if (ci == null || !this.PaymentCurrencyItemsSource.Any<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => x.OptionValue == ci.OptionValue)))
        return;
      ObservableCollection<PopupDropDownModel> observableCollection = new ObservableCollection<PopupDropDownModel>((IEnumerable<PopupDropDownModel>) this.PaymentCurrencyItemsSource);
      foreach (PopupDropDownModel popupDropDownModel in observableCollection)
        popupDropDownModel.IsVisible = ci.OptionValue.Equals(popupDropDownModel.OptionValue);
      this.PaymentCurrencyItemsSource = observableCollection;
    }

    private double _CurrencyPopupHeight;

    /// <summary>
    /// Only stores and notifies. It is not derived from the currency list here.
    /// </summary>
    public double CurrencyPopupHeight
    {
      get => this._CurrencyPopupHeight;
      set
      {
        this._CurrencyPopupHeight = value;
        this.OnPropertyChanged(nameof (CurrencyPopupHeight));
      }
    }

    private string _BuyRate = string.Empty;

    /// <summary>
    /// Taken from contract field "1044", the same value the contract setter writes to
    /// EquivalentAmount.
    /// </summary>
    public string BuyRate
    {
      get => this._BuyRate;
      set
      {
        this._BuyRate = value;
        this.OnPropertyChanged(nameof (BuyRate));
      }
    }

    private string _BuyRateCurrency = string.Empty;

    /// <summary>
    /// Taken from contract field "2373", the currency EquiAmount is formatted in.
    /// </summary>
    public string BuyRateCurrency
    {
      get => this._BuyRateCurrency;
      set
      {
        this._BuyRateCurrency = value;
        this.OnPropertyChanged(nameof (BuyRateCurrency));
      }
    }

    private string _SellRate = string.Empty;

    /// <summary>
    /// Taken from contract field "1045", the same value as the amount. TransferAmount falls back to
    /// "0.00" only when this is empty.
    /// </summary>
    public string SellRate
    {
      get => this._SellRate;
      set
      {
        this._SellRate = value;
        this.OnPropertyChanged(nameof (SellRate));
      }
    }

    private string _SellRateCurrency = string.Empty;

    /// <summary>
    /// Taken from contract field "2374", the currency TransferAmount is formatted in.
    /// </summary>
    public string SellRateCurrency
    {
      get => this._SellRateCurrency;
      set
      {
        this._SellRateCurrency = value;
        this.OnPropertyChanged(nameof (SellRateCurrency));
      }
    }

    private string _CC1Priority = string.Empty;

    /// <summary>
    /// Taken from contract field "2492". The contract setter converts it with Convert.ToInt32, so
    /// it has to be integer text.
    /// </summary>
    public string CC1Priority
    {
      get => this._CC1Priority;
      set
      {
        this._CC1Priority = value;
        this.OnPropertyChanged(nameof (CC1Priority));
      }
    }

    private string _CC2Priority = string.Empty;

    /// <summary>
    /// Taken from contract field "2493". It is compared with CC1Priority to choose between
    /// multiplying and dividing.
    /// </summary>
    public string CC2Priority
    {
      get => this._CC2Priority;
      set
      {
        this._CC2Priority = value;
        this.OnPropertyChanged(nameof (CC2Priority));
      }
    }

    private bool _IsAmountEnable = true;

    /// <summary>
    /// Starts true. A false HasContractNumber and the indicative choice both set it true again.
    /// </summary>
    public bool IsAmountEnable
    {
      get => this._IsAmountEnable;
      set
      {
        this._IsAmountEnable = value;
        this.OnPropertyChanged(nameof (IsAmountEnable));
      }
    }

    private bool _HasContractNumber;

    /// <summary>
    /// Setting false also re-enables the amount entry. Setting true leaves IsAmountEnable as it is.
    /// </summary>
    public bool HasContractNumber
    {
      get => this._HasContractNumber;
      set
      {
        this._HasContractNumber = value;
        if (!value)
          this.IsAmountEnable = true;
        this.OnPropertyChanged("HasContractNumber");
      }
    }
    private PropertyBase _ContractsNumber = new PropertyBase();
    /// <summary>
    /// The contract rows that the filter and the contract setter read by field key.
    /// </summary>
    public IList<BFDictionary<string, string>> AllContractDBList = new List<BFDictionary<string, string>>();

    public PropertyBase ContractsNumber
    {
      get => this._ContractsNumber;
      set
      {
        this._ContractsNumber = value;
        this.OnPropertyChanged(nameof (ContractsNumber));
      }
    }

    private ObservableCollection<PopupDropDownModel> _ContractNumberItemsSource = new ObservableCollection<PopupDropDownModel>();

    /// <summary>
    /// Each replacement recomputes the popup height from the new items.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> ContractNumberItemsSource
    {
      get => this._ContractNumberItemsSource;
      set
      {
        this._ContractNumberItemsSource = value;
        this.ContractNumberPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
        this.OnPropertyChanged(nameof (ContractNumberItemsSource));
      }
    }

    private PopupDropDownModel _ContractNumberItemSelected = new PopupDropDownModel();

    /// <summary>
    /// A non-null value with an OptionValue either resets the pricing (the "Indicative" entry) or
    /// copies a contract row into the priced properties and computes the equivalent amount. A null
    /// value changes only the stored selection and leaves every priced field as it was.
    /// </summary>
    public PopupDropDownModel ContractNumberItemSelected
    {
      get => this._ContractNumberItemSelected;
      set
      {
        this._ContractNumberItemSelected = value;
        if (value != null && !string.IsNullOrEmpty(value.OptionValue))
        {
          this.ContractsNumber.Value = value.OptionValue;
          if (value.OptionValue.Equals("Indicative"))
          {
            // The indicative choice shows the indicative-rate label and re-enables the amount and
            // the recurring options. It empties every priced field, the summary flags and the
            // hash, so the amount has to be typed again.
            this.DisplayRateLabel = LorvaVel.Shared.Resources.DraraRiaResx.label_IndicativeExchangeRate;
            this.IsRecurringVisible = true;
            this.IsAmountEnable = true;
            this.Amount.Value = string.Empty;
            this.BuyRate = string.Empty;
            this.SellRate = string.Empty;
            this.BuyRateCurrency = string.Empty;
            this.SellRateCurrency = string.Empty;
            this.EquivalentAmount = string.Empty;
            this.ExchangeRate = string.Empty;
            this.HighPriorityCurr = string.Empty;
            this.LowPriorityCurr = string.Empty;
            this.TransferAmount = string.Empty;
            this.TotalDebitAmount = string.Empty;
            this.EquiAmount = string.Empty;
            this.DisplayRateConversion = string.Empty;
            this.IsCrossCurrency = false;
            this.IsShowSummary = false;
            this.IsConractNoInfoTextVisible = false;
            this.HashData = string.Empty;
            this.IsContractNumberToShow = false;
          }
          else
          {
            // Takes the first row whose "1127" equals the chosen value. A null "1127" is compared
            // as an empty string.
            BFDictionary<string, string> source = this.AllContractDBList.FirstOrDefault<BFDictionary<string, string>>((Func<BFDictionary<string, string>, bool>) (x => value.OptionValue.Equals(x["1127"] ?? "")));
            this.IsRecurringVisible = false;
            // The row's "1045" value becomes both the amount and SellRate, and its "1044" value
            // becomes both BuyRate and EquivalentAmount.
            this.Amount.Value = source["1045"];
            this.BuyRate = source["1044"];
            this.SellRate = source["1045"];
            this.BuyRateCurrency = source["2373"];
            this.SellRateCurrency = source["2374"];
            this.EquivalentAmount = source["1044"];
            this.ExchangeRate = source["1071"];
            this.HighPriorityCurr = source["1592"];
            this.LowPriorityCurr = source["1591"];
            this.DisplayRateLabel = LorvaVel.Shared.Resources.DraraRiaResx.label_exchange_rate;
            // TransferAmount formats the amount in the sell currency. "0.00" is used only when
            // SellRate is empty, and SellRate was just set from the same field as the amount.
            this.TransferAmount = $"{AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(this.SellRate) ? "0.00" : this.Amount.Value, this.SellRateCurrency, false)}";
            this.CC1Priority = source["2492"];
            this.CC2Priority = source["2493"];
            double result = 0.0;
            // The two priority fields decide the direction. When CC1Priority is lower than
            // CC2Priority the amount is divided by the rate, otherwise it is multiplied. Amount
            // 1000 and rate 4 give 250 with priorities 1 and 2, and 4000 with priorities 2 and 1.
            // Non-numeric priority text makes Convert.ToInt32 throw.
            if (!string.IsNullOrEmpty(this.Amount.Value) && !string.IsNullOrEmpty(this.ExchangeRate))
              result = !(Convert.ToInt32(this.CC1Priority) < Convert.ToInt32(this.CC2Priority)) ? AppUtility.TryCastToDouble(this.Amount.Value) * AppUtility.TryCastToDouble(this.ExchangeRate) : AppUtility.TryCastToDouble(this.Amount.Value) / AppUtility.TryCastToDouble(this.ExchangeRate);
            // The result is turned into text with the invariant culture, so its decimal point is
            // "." when ConvertAmountToCurrencySpecific formats it in the buy currency.
            this.EquiAmount = $"{AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(result.ToString((IFormatProvider) CultureInfo.InvariantCulture)) ? "0.00" : ((IFormattable) result).ToString((string) null, (IFormatProvider) CultureInfo.InvariantCulture), this.BuyRateCurrency, false)}";
            // The total debit is the computed equivalent, not the contract amount itself.
            this.TotalDebitAmount = this.EquiAmount;
            this.IsCrossCurrency = true;
            this.IsShowSummary = true;
            // With low "USD", rate "4" and high "THB", this reads "<one USD as formatted> = 4
            // THB".
            this.DisplayRateConversion = $"{AppUtility.ConvertAmountToCurrencySpecific("1", this.LowPriorityCurr, false)} = {this.ExchangeRate} {this.HighPriorityCurr}";
            this.IsConractNoInfoTextVisible = true;
            // The hash is taken from the same row, so it changes together with the other contract
            // fields.
            this.HashData = source["1554"];
            this.IsContractNumberToShow = true;
          }
        }
        // Marking runs after the fields are set, for real contracts and the indicative entry
        // alike. A null value returns early inside.
        this.UpdateContractNumberList(value);
        this.OnPropertyChanged(nameof (ContractNumberItemSelected));
      }
    }

    /// <summary>
    /// Same marking scheme: IsVisible is true only on the matching contract, and a new collection
    /// is assigned, which recomputes the popup height.
    /// </summary>
    private void UpdateContractNumberList(PopupDropDownModel ci)
    {
      if (ci == null || !this.ContractNumberItemsSource.Any<PopupDropDownModel>((Func<PopupDropDownModel, bool>) (x => x.OptionValue == ci.OptionValue)))
        return;
      ObservableCollection<PopupDropDownModel> observableCollection = new ObservableCollection<PopupDropDownModel>((IEnumerable<PopupDropDownModel>) this.ContractNumberItemsSource);
      foreach (PopupDropDownModel popupDropDownModel in observableCollection)
        popupDropDownModel.IsVisible = ci.OptionValue.Equals(popupDropDownModel.OptionValue);
      this.ContractNumberItemsSource = observableCollection;
    }

    private double _ContractNumberPopupHeight;

    public double ContractNumberPopupHeight
    {
      get => this._ContractNumberPopupHeight;
      set
      {
        this._ContractNumberPopupHeight = value;
        this.OnPropertyChanged(nameof (ContractNumberPopupHeight));
      }
    }
    /// <summary>
    /// Starts as the exchange-rate label. Choosing the indicative rate swaps it for the indicative
    /// label, and choosing a contract swaps it back.
    /// </summary>
    private string _DisplayRateLabel = LorvaVel.Shared.Resources.DraraRiaResx.label_exchange_rate;

    public string DisplayRateLabel
    {
      get => this._DisplayRateLabel;
      set
      {
        this._DisplayRateLabel = value;
        this.OnPropertyChanged(nameof (DisplayRateLabel));
      }
    }

    private bool _IsConractNoInfoTextVisible;
    private bool _IsContractNumberToShow;
    /// <summary>
    /// Unlike CommertialExchangeRate above, this starts as an empty list rather than null.
    /// </summary>
    private IList<BFDictionary<string, string>> _CommertialExchangeRates = (IList<BFDictionary<string, string>>) new List<BFDictionary<string, string>>();

    public bool IsConractNoInfoTextVisible
    {
      get => this._IsConractNoInfoTextVisible;
      set
      {
        this._IsConractNoInfoTextVisible = value;
        this.OnPropertyChanged(nameof (IsConractNoInfoTextVisible));
      }
    }

    public bool IsContractNumberToShow
    {
      get => this._IsContractNumberToShow;
      set
      {
        this._IsContractNumberToShow = value;
        this.OnPropertyChanged(nameof (IsContractNumberToShow));
      }
    }

    public IList<BFDictionary<string, string>> CommertialExchangeRates
    {
      get => this._CommertialExchangeRates;
      set
      {
        this._CommertialExchangeRates = value;
        this.OnPropertyChanged(nameof (CommertialExchangeRates));
      }
    }

    private string _UploadDocumentInfoText;

    public string UploadDocumentInfoText
    {
      get => this._UploadDocumentInfoText;
      set
      {
        this._UploadDocumentInfoText = value;
        this.OnPropertyChanged("UploadDocumentInfoText");
      }
    }

    private bool _IsContractLimitExceed;

    /// <summary>
    /// Only stores and notifies. No code in this class sets it.
    /// </summary>
    public bool IsContractLimitExceed
    {
      get => this._IsContractLimitExceed;
      set
      {
        this._IsContractLimitExceed = value;
        this.OnPropertyChanged(nameof (IsContractLimitExceed));
      }
    }

    private bool _ShowNotesMandatoryMsg;
    private string _PaymentPurposeRequiredErrorMsg = "";
    private string _SameBankTransferLabel = "";

    public bool ShowNotesMandatoryMsg
    {
      get => this._ShowNotesMandatoryMsg;
      set
      {
        this._ShowNotesMandatoryMsg = value;
        this.OnPropertyChanged(nameof (ShowNotesMandatoryMsg));
      }
    }

    public string PaymentPurposeRequiredErrorMsg
    {
      get => this._PaymentPurposeRequiredErrorMsg;
      set
      {
        this._PaymentPurposeRequiredErrorMsg = value;
        this.OnPropertyChanged(nameof(PaymentPurposeRequiredErrorMsg));
      }
    }

    public string SameBankTransferLabel
    {
      get => this._SameBankTransferLabel;
      set
      {
        this._SameBankTransferLabel = value;
        this.OnPropertyChanged(nameof(SameBankTransferLabel));
      }
    }

    private string _PaymentPurposeLabel = "";

    /// <summary>
    /// Set in the constructor from the purpose-of-transfer resource.
    /// </summary>
    public string PaymentPurposeLabel
    {
      get => this._PaymentPurposeLabel;
      set
      {
        this._PaymentPurposeLabel = value;
        this.OnPropertyChanged(nameof(PaymentPurposeLabel));
      }
    }

    private bool _ShowLakCurrencyDescription;
    private bool _ShowThbCurrencyDescription;
    private bool _IsDebitAdviseChecked;

    /// <summary>
    /// Set true only by the source-account setter, when the institution check matches and the
    /// account is in the base currency.
    /// </summary>
    public bool ShowLakCurrencyDescription
    {
      get => this._ShowLakCurrencyDescription;
      set
      {
        this._ShowLakCurrencyDescription = value;
        this.OnPropertyChanged("ShowLakCurrencyDescription");
      }
    }

    /// <summary>
    /// Set true only by the source-account setter for a THB account under the institution check.
    /// </summary>
    public bool ShowThbCurrencyDescription
    {
      get => this._ShowThbCurrencyDescription;
      set
      {
        this._ShowThbCurrencyDescription = value;
        this.OnPropertyChanged("ShowThbCurrencyDescription");
      }
    }

    /// <summary>
    /// UpdateMandatoryBooleans writes this under "1566".
    /// </summary>
    public bool IsDebitAdviseChecked
    {
      get => this._IsDebitAdviseChecked;
      set
      {
        this._IsDebitAdviseChecked = value;
        this.OnPropertyChanged("IsDebitAdviseChecked");
      }
    }

  
    // Members the same-bank form (007 Views/Transfer/TransferToCABAcc/Payment) uses.
    private PropertyBase _frequency = new PropertyBase();
    /// <summary>The chosen frequency of a recurring transfer, validated with the form.</summary>
    public PropertyBase Frequency { get => _frequency; set => SetProperty(ref _frequency, value); }

    /// <summary>The frequency picked shows in its field, as the standing order's does.</summary>
    public override PopupDropDownModel FrequencyItemSelected { get => base.FrequencyItemSelected; set { base.FrequencyItemSelected = value; Frequency.Value = value?.OptionText; } }

    private bool _isDailyLimitApplicable;
    /// <summary>
    /// Stored through the base class's SetProperty, like the other newer members below.
    /// </summary>
    public bool IsDailyLimitApplicable { get => _isDailyLimitApplicable; set => SetProperty(ref _isDailyLimitApplicable, value); }

    private string _serviceLimit;
    /// <summary>The daily limit shown under the amount ("50,000.00 USD").</summary>
    public string ServiceLimit { get => _serviceLimit; set => SetProperty(ref _serviceLimit, value); }

    /// <summary>
    /// Backing field for IsNotClickable.
    /// </summary>
    private bool _isNotClickable;
    /// <summary>An instruction sent back for editing keeps its accounts: the pickers do not open.</summary>
    public bool IsNotClickable { get => _isNotClickable; set => SetProperty(ref _isNotClickable, value); }

    /// <summary>The file extensions a supporting document may have (from the limits row, 2371).</summary>
    public List<string> ContractDocumentAllowedExtensions { get; } = new List<string>();

    /// <summary>
    /// Backing field for EquivalentAmountInBaseCurrency.
    /// </summary>
    private string _equivalentAmountInBaseCurrency;
    /// <summary>The amount in the bank's base currency (1461), which decides whether a document is required.</summary>
    public string EquivalentAmountInBaseCurrency { get => _equivalentAmountInBaseCurrency; set => SetProperty(ref _equivalentAmountInBaseCurrency, value); }

    /// <summary>The alert check boxes ticked on the form, by field ("1054_1", "1061_1", "1982_1").</summary>
    public Dictionary<string, VMCheckBoxModel> CheckBoxMap { get; set; } = new Dictionary<string, VMCheckBoxModel>();

    /// <summary>"Save as template" ticked: the review opens with the template question.</summary>
    public bool CheckBoxTaskNo { get; set; }

    /// <summary>The screen captured behind the review page.</summary>
    public byte[] dimgBAr { get; set; } = Array.Empty<byte>();

    /// <summary>The "template created" alert's answer: the payment templates are fetched and shown again.</summary>
    public void RetreiveTemplate(Request r)
    {
        // When ServiceImpl is null, the null-conditional call does nothing.
        AppUtility.ServiceImpl?.RetreivePaymentTemplate();
    }

    /// <summary>Puts the priced charges (fee, rate, equivalent amount) into the confirmation's map.</summary>
    public void UpdateChargeDetailFromMap(BFDictionary<string, string> map)
    {
        // Null values are written as empty strings, so all three keys are set after the call.
        map["1557"] = TransferFee ?? string.Empty;
        map["1071"] = ExchangeRate ?? string.Empty;
        // For a contract, EquivalentAmount holds the row's "1044" value, not the computed
        // EquiAmount.
        map["1732"] = EquivalentAmount ?? string.Empty;
    }

    /// <summary>Puts the form's yes/no choices (debit advice) into the confirmation's map.</summary>
    public void UpdateMandatoryBooleans(BFDictionary<string, string> map)
    {
        // bool.ToString writes "True" or "False", each starting with a capital letter.
        map["1566"] = IsDebitAdviseChecked.ToString();
    }
}
}
