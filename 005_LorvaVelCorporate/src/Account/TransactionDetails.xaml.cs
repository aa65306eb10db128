/*
 * Shows one account transaction passed in through Shell navigation. The page fills its view model
 * and sets the row labels for the instruction type. It then asks a web service for the instruction
 * behind the transaction, and that reply sets instructionId and instructionType. A repeat/refund
 * tap depends on that reply having arrived. The tap fetches the instruction's details and copies
 * fields into transData according to instructionType. It then sets a REPEAT_BUTTON_TAPPED app
 * property and opens the screen for that type, while the share tap snapshots the page and shares
 * it as a PNG.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
//using LorvaVel.Shared.Extensions; // namespace not in this program
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls.Xaml;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace LorvaVel.Corporate.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransactionDetails : ContentPage, IQueryAttributable
{
	/// <summary>
	/// Injected view model, also used as the BindingContext; its IsLoadedFirstTime flag limits the
	/// one-time setup in ApplyQueryAttributes to a single run.
	/// </summary>
	TransactionDetailViewModel vm;

	/// <summary>
	/// Both stay empty until the instruction-history reply is handled; after that they feed the
	/// repeat request and the type switches in GetInputData and NavigateToScreen.
	/// </summary>
	string instructionId = string.Empty;
	string instructionType = string.Empty;
    private string? _downloadFileName = string.Empty;
    private string? _downloadFileContent = string.Empty;

    /// <summary>
    /// Assigned only from the "138" query entry; PopulateData and the input builders dereference
    /// it, so navigating here requires a transactionModel under that key.
    /// </summary>
    private transactionModel transDetails;
	/// <summary>
	/// Fields copied from the fetched instruction for the repeat flow; it is cleared before each
	/// fill, so a second repeat tap starts from an empty set.
	/// </summary>
	BFDictionary<string, string> transData = new BFDictionary<string, string>();
    private IList<BFDictionary<string, string>>? applicableAccountDB;
    private IList<BFDictionary<string, string>>? billerDB;
    private IList<BFDictionary<string, string>>? billerFieldDB;
    private IList<BFDictionary<string, string>>? billerValidationDB;
    private IList<BFDictionary<string, string>>? serviceLimitDB;
    private IList<BFDictionary<string, string>>? dailyLimitDB;
    private List<BFDictionary<string, string>>? equivalentUSDDB;
    /// <summary>
    /// Links the view model and page both ways: the view model gets this page, and the page binds
    /// to the view model.
    /// </summary>
    public TransactionDetails(TransactionDetailViewModel _vm)
	{
		InitializeComponent();

        vm = _vm;
		vm.RemoveSafeAreaInset(this);
		vm.ContentPage = this;
		BindingContext = vm;
	}

	/// <summary>
	/// Shell may call this more than once, but only the first call reads the query and populates
	/// the page. Every later call only restores the status bar colour.
	/// </summary>
	public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query is not null)
            {
                // The pattern check means an entry of another type is ignored; transDetails then
                // stays unset.
                if (query.ContainsKey("138") && query["138"] is transactionModel)
                {
                    transDetails = (query["138"] as transactionModel)!;
                }

                if (query.ContainsKey("78") && query["78"] is byte[])
                {
                    // Assigning through the ImgBAr setter also loads the bytes into the background
                    // image.
                    ImgBAr = (query["78"] as byte[])!;
                }
            }

            InitializeUIElement();
            vm.IsLoadedFirstTime = true;

            AppUtility.BankflexUtilityImpl.HideLoader();
        }

        // Runs outside the first-load guard, so the colour is reset on every call.
        RestoreOriginalStatusBarColor();
	}

    /// <summary>
    /// Reads the "lipstick" entry from the merged "Colors" dictionary; a missing dictionary or key,
    /// or a value that is not a Color, is swallowed and leaves the bar colour unchanged.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
            // ignored
        }
    }

    public void InitializeUIElement()
	{
        PopulateData(transDetails);
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
    }

    /// <summary>
    /// async void: everything up to the web-service await runs synchronously inside
    /// ApplyQueryAttributes, so the view model and labels are set before it continues; the reply is
    /// handled later.
    /// </summary>
    private async void PopulateData(transactionModel transDetails)
	{
		// The source account is shown only when both IS_APPLICABLE is true and the type is an
		// inter-account transfer; for example, an inter-account transfer with IS_APPLICABLE false
		// still shows ACCOUNT_NAME and ACCOUNT_NUMBER.
		vm.AccountName = transDetails.IS_APPLICABLE && "INTER_ACCOUNT_TRANSFER".Equals(transDetails.INSTRUCTION_TYPE) ? transDetails.SOURCE_ACCOUNT_NAME : transDetails.ACCOUNT_NAME;
		vm.AccountNumber = transDetails.IS_APPLICABLE && "INTER_ACCOUNT_TRANSFER".Equals(transDetails.INSTRUCTION_TYPE) ? transDetails.SOURCE_ACCOUNT_NUMBER : transDetails.ACCOUNT_NUMBER;
		vm.Amount = transDetails.AMOUNTFORDISPLAY;
		vm.AmountStyle = transDetails.MONEY_STYLE;
		vm.CurrencyStyle = transDetails.CURRENCY_STYLE;
		vm.TransactionId = (transDetails.TRANSACTION_ID);
		vm.ServiceDescription = (transDetails.ServiceDescription);
		vm.Detail1 = (transDetails.Details1);
		vm.Detail2 = (transDetails.Details2);
		vm.Detail3 = (transDetails.Details3);
		vm.TransactionType = (transDetails.CONTRA_PARTY_NAME);
		// Formatted for the original currency but with showCurrency false, so only the amount is
		// shown.
		vm.OriginalAmount = AppUtility.ConvertAmountToCurrencySpecific(transDetails.ORIGINAL_AMOUNT, transDetails.ORIGINAL_CURRENCY, showCurrency: false);
		vm.TransactionCode = (transDetails.TRANSACTION_CODE);
        vm.CreatedDate = transDetails.CREATE_DATE;
        vm.ValueDate = transDetails.DATE;
        vm.Remark = transDetails.REMARKS;
        vm.OtherParty = transDetails.CONTRA_PARTY_ACCOUNT;
        // Starting value only; the contra-party checks further down can turn it off, and nothing
        // in this method turns it back on.
        vm.IsRepeatRefundVisible = (transDetails.IsInBankFlex);

        vm.BeneficiaryName = transDetails.BENEFICIARY_NAME;
        vm.BeneficiaryBankName = transDetails.BENEFICIARY_BANK_NAME;
        vm.BeneficiaryBankSwiftBic = transDetails.BENEFICIARY_BANK_SWIFT_BIC;
        vm.ChargePayer = transDetails.CHARGE_PAYER;
        vm.Narration = transDetails.NARRATION;
        vm.BeneficiaryAccountNumber = transDetails.BENEFICIARY_ACCOUNT_NUMBER;
        vm.IsApplicable = transDetails.IS_APPLICABLE;

        // When INSTRUCTION_TYPE is null or empty, no case runs and every label keeps its current
        // text and visibility.
        if (!string.IsNullOrEmpty(transDetails.INSTRUCTION_TYPE))
        {
            switch (transDetails.INSTRUCTION_TYPE)
            {
                // PAYROLL and DOMESTIC_PAYMENT_BULK differ only in the purpose label text; in
                // both, each label/value pair is shown only when its view-model value is
                // non-empty.
                case "PAYROLL":
                    {
                        lbldebitAccountName.Text =  BankFlexResx.lbl_td_debit_account_name_colon;
                        lblDebitAccountNumber.Text =  BankFlexResx.lbl_td_debit_account_number_colon;

                        // Beneficiary Details
                        lblbeneficiaryName.IsVisible = ValbeneficiaryName.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryName);

                        // Account Number
                        lblBenAccountNumber.IsVisible = ValBenAccountNumber.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryAccountNumber);

                        //Swift BIC
                        lblBenSwiftBic.IsVisible = valBenSwiftBic.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryBankSwiftBic);

                        //Bank Name
                        lblBenBankName.IsVisible = valBenBankName.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryBankName);

                        lblNarration.IsVisible = valNarration.IsVisible = !string.IsNullOrEmpty(vm.Narration);

                        // Remark
                        lblPupose.Text = BankFlexResx.batchBillpayment_remarks;
                        lblPupose.IsVisible = valPurpose.IsVisible = !string.IsNullOrEmpty(vm.Detail2);

                        break;
                    }
                case "DOMESTIC_PAYMENT_BULK":
                    {
                        lbldebitAccountName.Text =  BankFlexResx.lbl_td_debit_account_name_colon;
                        lblDebitAccountNumber.Text =  BankFlexResx.lbl_td_debit_account_number_colon;

                        // Beneficiary Details
                        lblbeneficiaryName.IsVisible = ValbeneficiaryName.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryName);

                        // Account Number
                        lblBenAccountNumber.IsVisible = ValBenAccountNumber.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryAccountNumber);
                        
                        //Swift BIC
                        lblBenSwiftBic.IsVisible = valBenSwiftBic.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryBankSwiftBic);

                        //Bank Name
                        lblBenBankName.IsVisible = valBenBankName.IsVisible = !string.IsNullOrEmpty(vm.BeneficiaryBankName);

                        lblNarration.IsVisible = valNarration.IsVisible = !string.IsNullOrEmpty(vm.Narration);

                        lblPupose.Text = BankFlexResx.lbl_BatchTransferName;
                        lblPupose.IsVisible = valPurpose.IsVisible = !string.IsNullOrEmpty(vm.Detail2);

                        break;
                    }
                // Other types switch to source-account wording; the beneficiary and narration rows
                // keep their current visibility here.
                default:
                    {
                        lbldebitAccountName.Text =  BankFlexResx.lbl_td_source_account_name_colon;
                        lblDebitAccountNumber.Text =  BankFlexResx.lbl_td_source_account_colon;

                        lblPupose.Text = BankFlexResx.lbl_td_purpose_colon;
                        break;
                    }

            }

        }

        vm.Txn_Value_Datetime = transDetails.TRANSACTION_DATE;

        // The resource key is built by prefixing the payer, e.g. CHARGE_PAYER "X" looks up
        // "COMMISSION_TYPE_X"; a null lookup gives an empty string.
        vm.IsWhoShallVisible = !string.IsNullOrEmpty(transDetails.CHARGE_PAYER);
        if (!string.IsNullOrEmpty(transDetails.CHARGE_PAYER))
        {
            vm.IsWhoShallValue = AppUtility.GetResource("COMMISSION_TYPE_" + Convert.ToString(transDetails.CHARGE_PAYER)) ?? "";
        }
        else
        {
            vm.IsWhoShallValue = string.Empty;
        }

        // Credited transactions get the refund text and icon, others the repeat ones; when
        // IsInBankFlex is false both properties keep their current values.
        if (transDetails.IsInBankFlex)
        {
            vm.RefundRepeatText = transDetails.IS_CREDITED ? BankFlexResx.lbl_refund : BankFlexResx.lbl_repeat;
            vm.RepeatRefundIcon = transDetails.IS_CREDITED ? "^" : "9";
        }

        // Clears any REPEAT_BUTTON_TAPPED property left from an earlier repeat when the page is
        // populated; NavigateToScreen sets it again on the next repeat tap.
        var db = AppUtility.GetDatabaseAsync().Result;

        var valueOfKey = db.CheckAndRetrieveAppProperty("REPEAT_BUTTON_TAPPED");
        if (!string.IsNullOrWhiteSpace(valueOfKey))
        {
            db.CheckAndRemoveAppProperty("REPEAT_BUTTON_TAPPED");
        }

        // Three transfer names hide repeat/refund in every case, while the name in the next check
        // hides it only for credited transactions.
        if (transDetails.CONTRA_PARTY_NAME.Contains("WESTERN UNION TRANSFER") || transDetails.CONTRA_PARTY_NAME.Contains("BAKONG TRANSFER") || transDetails.CONTRA_PARTY_NAME.Contains("EWALLET TRANSFER"))
        {
            vm.IsRepeatRefundVisible = false;
        }
        if (transDetails.IS_CREDITED && transDetails.CONTRA_PARTY_NAME.Contains("PHILIPPINES TRANSFER"))
        {
            vm.IsRepeatRefundVisible = false;
        }

        // A one-element request collection holding the fixed history keys and this transaction's
        // id.
        var txnDetailData = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> txnDetailInput = new Dictionary<string, string>
        {
            { "1017", "62" },
            { "1253", "INSTRUCTION_HISTORY" },
            { "1060", transDetails.TRANSACTION_ID}
        };
        txnDetailData.Add(txnDetailInput);

        // Shown before the call and hidden at the start of the result handler.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        var result = await AppUtility.WebServiceManager.NativeMBMaintainInstructionRetrieveSingleInstructionDetailsAsync(txnDetailData);
        NativeMBMaintainInstructionRetrieveSingleInstructionDetailsResult(result);
    }
    /// <summary>
    /// If CheckForException fails, instructionId and instructionType keep their earlier values,
    /// which are empty at first.
    /// </summary>
    void NativeMBMaintainInstructionRetrieveSingleInstructionDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(rsList, this))
        {
            // The transaction's record (50) is what the receipt asks for; the instruction behind it
            // (1439, 1444) is what a repeat opens.
            vm.FinancialTransactionDB = rsList.FirstOrDefault(x => "50".Equals(x["1017"]));
            // With no matching row, FinancialTransactionDB is null and both fields become empty. A
            // repeat tap then sends an empty id, and no navigation case matches.
            instructionId = vm.FinancialTransactionDB?.GetValueOrDefault("1439") ?? string.Empty;
            instructionType = vm.FinancialTransactionDB?.GetValueOrDefault("1444") ?? string.Empty;
        }
    }

    #region Bindable Properties

    public Microsoft.Maui.Graphics.Color BGColor
    {
        get => (Microsoft.Maui.Graphics.Color)GetValue(BGColorProperty);
        set => SetValue(BGColorProperty, value);
    }

    public bool BlurImage
    {
        get => (bool)GetValue(BlurImageProperty);
        set => SetValue(BlurImageProperty, value);
    }

    /// <summary>
    /// The MAUI binding engine writes through SetValue, not this setter, so the background image
    /// updates only when ImgBAr is assigned as a property, as in ApplyQueryAttributes.
    /// </summary>
    public byte[] ImgBAr
    {
        get => (byte[])GetValue(ImgBArProperty);
        set
        {
            SetValue(ImgBArProperty, value);

            // A null value leaves the previous background source in place; the stream factory
            // makes a new MemoryStream over the same array each time the source is read.
            if (value != null)
                ImgBckgrnd.Source = ImageSource.FromStream(() => new MemoryStream(value));

        }
    }

    #endregion

    private void FrameTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// Tapping the grey backdrop closes the page by popping it off the navigation stack.
    /// </summary>
    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        this.Navigation.PopAsync();
    }

    private async void ShareTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        byte[] bytesImg = null;
        // bytesImg is read right after Invoke, so this depends on the callback running before
        // Invoke returns; it stays null when no snapshot is made (no native view or no layout
        // yet), and nothing is shared then.
        root.OnDrawing?.Invoke((bytes) =>
        {
            bytesImg = bytes;
        });
        if (bytesImg == null)
            return;
        // The snapshot is base64-encoded and handed over under a fixed file name, so every share
        // uses "to_share.png".
        string filename = "to_share.png";
        var base64 = Convert.ToBase64String(bytesImg);

        AppUtility.DownloadAndShareFile(filename, base64);
    }

    /// <summary>
    /// The sender must be a Frame, because its Id is the debounce key; when ShouldBounce returns
    /// false, the tap is ignored after the log call.
    /// </summary>
    private async void OnRepeatRefundClicked(object sender, EventArgs e)
    {
        AppUtility.WebServiceManager.LogFromDeviceAsync("TransactionDetails - OnRepeatRefundClicked", AppUtility.CurrentDevicePlatform);
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
        {
            return;
        }
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // If the cached balance list exists but has no row with "1017" equal to "44", a balance
        // refresh is started and not awaited. If the list is null, nothing is refreshed, and the
        // instruction request goes ahead either way.
        if (AppUtility.AccountBalanceResponseList != null)
        {

            if (!AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"])))
            {
                _ = Task.Factory.StartNew(async () =>

                    AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync()
                    );
            }
        }
        // Sends the transaction id plus the instructionId from the history reply; the "1253" value
        // is fixed here whatever instructionType holds.
        var singleInstructionDetailData = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> singleInstructionDetailInput = new Dictionary<string, string>
        {
            { "1017", "62" },
            { "1253", "TRANSFER_TO_SAME_BANK" },
            { "1060", transDetails.TRANSACTION_ID},
            { "1439", instructionId}
        };
        singleInstructionDetailData.Add(singleInstructionDetailInput);
        
        var result = await AppUtility.WebServiceManager.NativeMBRetrieveSingleInstructionDetailAsync(singleInstructionDetailData);
        NativeMBRetrieveSingleInstructionDetailResult(result);
    }

    /// <summary>
    /// Proceeds only when the reply passes CheckForException and contains a row with "1017" equal
    /// to "22". transData is then rebuilt from that row before navigation.
    /// </summary>
    void NativeMBRetrieveSingleInstructionDetailResult(IList<BFDictionary<string, string>> rsList)
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(rsList, this) && rsList.FirstOrDefault(x => "22".Equals(x["1017"])) is { } instruction)
        {
            transData.Clear();
            GetInputData(instruction);
            NavigateToScreen();
        }
    }

    /// <summary>
    /// REPEAT_BUTTON_TAPPED ends as "TRUE" on both branches: an existing value is removed and
    /// re-created, a missing one is created.
    /// </summary>
    private void NavigateToScreen()
    {
        // check if repeatrefund is tapped for tap failure and unavailability for session experience
        var db = AppUtility.GetDatabaseAsync().Result;
        var valueOfKey = db.CheckAndRetrieveAppProperty("REPEAT_BUTTON_TAPPED");
        if (!string.IsNullOrWhiteSpace(valueOfKey))
        {

            db.CheckAndRemoveAppProperty("REPEAT_BUTTON_TAPPED");
            db.CheckAndCreateOrUpdateAppProperty("REPEAT_BUTTON_TAPPED", "TRUE");
        }
        else
        {
            db.CheckAndCreateOrUpdateAppProperty("REPEAT_BUTTON_TAPPED", "TRUE");
        }

        // The case labels match GetInputData; any other value, including an empty one, leaves the
        // flag set but opens no screen.
        switch (instructionType)
        {
            case "INTER_ACCOUNT_TRANSFER":
                {
                    TapBetweenAccounts_Tapped();
                    break;
                }
            case "TRANSFER_TO_SAME_BANK":
                {
                    RepeatCABTransfer();
                    break;
                }
            case "PHILLIPINES_TRANSFER":
                {
                    TapPhilippinesTransfer_Tapped();
                    break;
                }

            case "PAYMENT":
                {
                    GetBillerData();
                    
                    break;
                }
            case "DOMESTIC_PAYMENT_SINGLE":
                {
                    TapDomesticAccounts_Tapped();
                    
                    break;
                }
        }

    }

    /// <summary>
    /// Both transfer types use the same builder, passing "true" or "false" from IS_CREDITED; types
    /// with no case leave transData empty.
    /// </summary>
    private void GetInputData(BFDictionary<string, string> iterator)
    {
        switch (instructionType)
        {
            case "INTER_ACCOUNT_TRANSFER":
                {
                    GetInterAccountTransferInput(iterator, transDetails.IS_CREDITED ? "true" : "false");
                    break;
                }
            case "TRANSFER_TO_SAME_BANK":
                {
                    GetInterAccountTransferInput(iterator, transDetails.IS_CREDITED ? "true" : "false");
                    break;
                }
            case "PHILLIPINES_TRANSFER":
                {
                    GetPhillipinesTransferInput(iterator);
                    break;
                }

            case "PAYMENT":
                {
                    GetMobileTopUpInput(iterator);
                    break;
                }
            case "DOMESTIC_PAYMENT_SINGLE":
                {
                    GetLocalBankTransferInput(iterator);
                    break;
                }
        }
    }

    /// <summary>
    /// Copies nine keys under their own names, reading each one without the ContainsKey checks used
    /// in GetInterAccountTransferInput.
    /// </summary>
    private void GetLocalBankTransferInput(BFDictionary<string, string> iterator)
    {
        transData.Add("1078", iterator["1078"]);
        transData.Add("1317", iterator["1317"]);
        transData.Add("1459", iterator["1459"]);
        transData.Add("1077", iterator["1077"]);
        transData.Add("1844", iterator["1844"]);
        transData.Add("1058", iterator["1058"]);
        transData.Add("1051", iterator["1051"]);
        transData.Add("1067", iterator["1067"]);
        transData.Add("1036", iterator["1036"]);
    }

    /// <summary>
    /// Copies thirteen values; two are renamed, "1556" stored as "1912" and "1992" stored as
    /// "1043", and the rest keep their keys.
    /// </summary>
    private void GetMobileTopUpInput(BFDictionary<string, string> iterator)
    {
        transData.Add("1078", iterator["1078"]);
        transData.Add("1912", iterator["1556"]);
        transData.Add("1036", iterator["1036"]);
        transData.Add("1171", iterator["1171"]);
        transData.Add("1216", iterator["1216"]);
        transData.Add("1991", iterator["1991"]);
        transData.Add("1043", iterator["1992"]);
        transData.Add("1126", iterator["1126"]);
        transData.Add("1578", iterator["1578"]);
        transData.Add("1125", iterator["1125"]);
        transData.Add("1915", iterator["1915"]);
        transData.Add("1579", iterator["1579"]);
        transData.Add("1576", iterator["1576"]);
    }

    /// <summary>
    /// Copies sixteen keys from the instruction, each under its own name.
    /// </summary>
    private void GetPhillipinesTransferInput(BFDictionary<string, string> iterator)
    {
        transData.Add("1078", iterator["1078"]);
        transData.Add("2273", iterator["2273"]);
        transData.Add("2189", iterator["2189"]);
        transData.Add("1489", iterator["1489"]);
        transData.Add("1490", iterator["1490"]);
        transData.Add("1905", iterator["1905"]);
        transData.Add("1283", iterator["1283"]);
        transData.Add("2272", iterator["2272"]);
        transData.Add("2050", iterator["2050"]);
        transData.Add("1671", iterator["1671"]);
        transData.Add("2202", iterator["2202"]);
        transData.Add("1036", iterator["1036"]);
        transData.Add("1067", iterator["1067"]);
        transData.Add("1316", iterator["1316"]);
        transData.Add("1992", iterator["1992"]);
        transData.Add("2271", iterator["2271"]);
    }

    /// <summary>
    /// Instruction keys are copied only when present, and "1067" is stored under "NOTE". Currency
    /// and amount come from transDetails when non-empty, and "2002" is always added. For example, a
    /// credited transaction with currency "USD" and amount "10" yields 1043=USD, 1036=10 and
    /// 2002=true.
    /// </summary>
    private void GetInterAccountTransferInput(BFDictionary<string, string> iterator, string returnTransaction)
    {
        if (iterator.ContainsKey("1058"))
        {
            transData.Add("1058", iterator["1058"]);
        }
        if (iterator.ContainsKey("1078"))
        {
            transData.Add("1078", iterator["1078"]);
        }
        if (!string.IsNullOrEmpty(transDetails.CURRENCY))
        {
            transData.Add("1043", transDetails.CURRENCY);
        }
        if (!string.IsNullOrEmpty(transDetails.AMOUNT))
        {
            transData.Add("1036", transDetails.AMOUNT);
        }
        if (iterator.ContainsKey("1067"))
        {
            transData.Add("NOTE", iterator["1067"]);
        }
        if(iterator.ContainsKey("1051"))
        {
            transData.Add("1051", iterator["1051"]);
        }
        if(iterator.ContainsKey("1077"))
        {
            transData.Add("1077", iterator["1077"]);
        }
        
        transData.Add("2002", returnTransaction);
    }
}
