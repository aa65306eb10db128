using System.Globalization;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

/// <summary>
/// The members of the same-bank transfer form that its other pieces use and the tree lacks,
/// written from their callers and from the own-account form beside it: the page's state, its
/// construction from the transfer screen's answer ("2"), the text-change handlers, the payment
/// map and the continue button.
/// </summary>
public partial class Payment
{
    private TransferToCABAccPaymentViewModel vm;
    private BFDictionary<string, string> paymentMap;
    private IList<BFDictionary<string, string>> EditInstructionData;
    private IList<FavoriteListModel> fList;
    private bool isCommissionBeingRetrieved;
    private bool isBeneficiaryNameBeingRetrieved;
    private bool isAmountBeingEdited;
    private bool isContinueClicked;
    private bool feeIndicator;
    private int maxDays;
    private int docCount;
    private int selected_doc;
    private string baseCurrency = string.Empty;
    private string maxUploadDocumentSize = "0";
    private string documentSupportedFileFormat = string.Empty;
    private string documentValidationAmount = string.Empty;
    private string _browseDocumentClassId = string.Empty;
    private string tempName = string.Empty;
    private string TemplateName = string.Empty;
    private string favType = string.Empty;
    private VMCheckBoxModel _isRegisterAlert = new VMCheckBoxModel();
    private VMCheckBoxModel _isRegisterAlertTwo = new VMCheckBoxModel();
    private VMCheckBoxModel _isRegisterLargeTxn = new VMCheckBoxModel();

    public Payment(TransferToCABAccPaymentViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>> parsedResponse)
            {
                vm.ParsedResponse = parsedResponse;
            }
            // A payment template's Transfer (PaymentTemplate) hands the template: it fills the form as a repeated transfer does.
            if (query != null && query.TryGetValue("5", out var template) && template is Dictionary<string, string> templateMap)
            {
                vm.TransBundle = new BFDictionary<string, string>(templateMap);
            }
            // A favourite from Favourites' Transfer tab (PushOpenCABTransfer's "20") fills it as a template does.
            if (query != null && query.TryGetValue("20", out var favourites) && favourites is IList<FavoriteListModel> { Count: > 0 } favouriteList)
            {
                fList = favouriteList;
                var favourite = fList[0];
                vm.TransBundle = new BFDictionary<string, string> { { "1078", favourite.TransferFrom }, { "1058", favourite.TransferTo }, { "1216", favourite.TransferCurrency }, { "1036", favourite.TransferAmount }, { "1067", favourite.TransferRemark } };
            }
            if (query != null && query.ContainsKey("199") && query["199"] is IList<BFDictionary<string, string>> editInstruction)
            {
                vm.EditInstructionData = editInstruction;
            }
            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    private void NoteEntry_textChanged(object sender, EventArgs e)
    {
        vm.ShowNotesMandatoryMsg = string.IsNullOrEmpty(vm.Notes.Value);
        ValidateForm();
    }

    private void DdlFrom_textChanged(object sender, EventArgs e) => OnTextChange(sender, e);

    /// <summary>The amount typed (the amount renderer calls this once the field loses focus, then prices it): the form is checked again.</summary>
    public void TxtAmount_textChanged(object sender, EventArgs e)
    {
        isAmountBeingEdited = true;
        vm.IsButtonEnable = ValidateForm();
    }

    private void DateEntry_textChanged(object sender, EventArgs e) => ValidateForm();

    /// <summary>A change of account, contract or amount prices the transfer again.</summary>
    private void OnTextChange(object sender, EventArgs e)
    {
        GetTransferFeeAmount();
    }

    /// <summary>Continue: when the form holds (a recurring transfer needs its frequency), the transfer is priced once more and the review opens.</summary>
    private void btnContinue_Clicked(object sender, EventArgs e)
    {
        if (!ValidateForm())
        {
            return;
        }
        isContinueClicked = true;
        GetTransferFeeAmount();
    }

    /// <summary>A repeated transfer (TransBundle, an earlier instruction) fills the form again.</summary>
    private void PopulateForRepeat()
    {
        var row = vm.TransBundle;
        if (vm.AccountItemsSource.Any(x => x.AccountNumber.Equals(row.GetValueOrDefault("1078"))))
            vm.TransferFromItemSelected = vm.AccountItemsSource.First(x => x.AccountNumber.Equals(row.GetValueOrDefault("1078")));
        if (vm.PaymentCurrencyItemsSource.Any(x => x.OptionValue.Equals(row.GetValueOrDefault("1216"))))
            vm.PaymentCurrencyItemSelected = vm.PaymentCurrencyItemsSource.First(x => x.OptionValue.Equals(row.GetValueOrDefault("1216")));
        if (vm.DomesticBeneficiaryItemsSource.Any(x => x.OptionValue.Equals(row.GetValueOrDefault("1058"))))
            vm.DomesticBeneficiaryItemSelected = vm.DomesticBeneficiaryItemsSource.First(x => x.OptionValue.Equals(row.GetValueOrDefault("1058")));
        // The note first: its change checks the form, which reads the document tiles (laid after this, by
        // PopulateSupportingDocument) once the amount is valid.
        vm.Notes.Value = row.GetValueOrDefault("1067") ?? string.Empty;
        vm.Amount.Value = row.GetValueOrDefault("1036") ?? string.Empty;
    }

    private void PopulateRecurringDates()
    {
        DateTime.TryParseExact(AppUtility.NextWorkingDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var nextWorkingDate);
        if (EditInstructionData == null || EditInstructionData.Count == 0)
        {
            RecurringControl.StartRecurringDate = nextWorkingDate.AddDays(1);
            if (maxDays > 0)
            {
                RecurringControl.MaximumDateValue = nextWorkingDate.AddDays(maxDays);
            }
            RecurringControl.MinimumDateValue = nextWorkingDate.AddDays(1);
            RecurringControl.EndRecurringDate = nextWorkingDate.AddDays(1);
        }
    }

    private void InvokeTemplateCreated()
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.template_Created_information, DraraRiaResx.btnYes,
                null, vm.RetreiveTemplate, true, true, null, "TEMPLATE_CREATE");
        });
    }

    /// <summary>The supporting documents picked, one row each, as the create request carries them.</summary>
    private IList<BFDictionary<string, string>> GetFileDataBundle()
    {
        var files = new List<BFDictionary<string, string>>();
        foreach (var file in vm.SelectedFileList ?? Enumerable.Empty<FilesDataModel>())
        {
            files.Add(new BFDictionary<string, string> { { "1017", "171" }, { "2370", file.FileName }, { "2368", Convert.ToBase64String(file.FileContent ?? Array.Empty<byte>()) } });
        }
        return files;
    }

    /// <summary>
    /// The same-bank payment as the create and the template requests send it: the source account
    /// (1078), the beneficiary account and name (1058, 1051), amount and currency, notes, and the
    /// immediate or scheduled execution.
    /// </summary>
    private BFDictionary<string, string> CreatePaymentMap()
    {
        var map = new BFDictionary<string, string>();
        var source = vm.AllAccountList.First(i => i["1031"].Equals(vm.TransferFromItemSelected.AccountNumber));
        var beneficiary = vm.BeneficiaryList.First(x => x["1058"].Equals(vm.DomesticBeneficiaryItemSelected.OptionValue));
        map["DEBIT_ACCOUNT_TO_DISPLAY"] = source["1056"];
        map["1078"] = source["1031"];
        map["1079"] = source["1039"];
        map["1754"] = source["1033"];
        map["1064"] = source["1033"];
        map["1448"] = source["1047"];
        map["1058"] = beneficiary["1058"];
        map["1051"] = beneficiary["1051"];
        map["1050"] = beneficiary.GetValueOrDefault("1050") ?? string.Empty;
        map["1077"] = beneficiary["1043"];
        map["CREDIT_ACCOUNT_TO_DISPLAY"] = beneficiary["1058"];
        map["1036"] = vm.Amount.Value.Trim();
        map["1515"] = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value);
        map["1216"] = vm.PaymentCurrency.Value;
        map["1067"] = vm.Notes.Value.Trim();
        map["2305"] = vm.Narration.Value?.Trim() ?? string.Empty;
        map["1071"] = vm.ExchangeRate ?? string.Empty;
        map["1127"] = vm.ContractsNumber.Value ?? string.Empty;
        map["PROMO_CODE"] = vm.PromoCode.Value ?? string.Empty;
        map["1035"] = AppUtility.CurrentDate;
        map["1070"] = AppUtility.CurrentDate;
        // An instruction sent back and edited here (PopulateEditInstructionDetail) is submitted again under its ids.
        map["1439"] = vm.InstructionId ?? string.Empty;
        map["1440"] = vm.AdhocInstructionId ?? string.Empty;
        map["1473"] = vm.InstructionStatus ?? string.Empty;
        map["1063"] = vm.IsRecurringTransfer || vm.IsFutureDated ? "Recurring" : "Immediate";
        map["1304"] = map["1063"];
        map["1309"] = vm.IsRecurringTransfer || vm.IsFutureDated ? "TRUE" : "false";
        if (vm.IsRecurringTransfer || vm.IsFutureDated)
        {
            map["1307"] = vm.IsFutureDated ? "70" : vm.FrequencyItemSelected.OptionValue;
            map["1328"] = Utility.getFrequencyDetails(map["1307"]);
            map["1302"] = Convert.ToString(RecurringControl.StartRecurringDate.Ticks);
            // The start date as the review's receipt reads it (as the own-account form sends it).
            map["2382"] = RecurringControl.StartRecurringDate.ToString("MMM dd,yyyy");
            map["1306"] = vm.IsFutureDated || RecurringControl.IsNoEndVisible ? "0" : Convert.ToString(RecurringControl.EndRecurringDate.Ticks);
            // The end as the review's receipt reads it (1337, 1934), as the own-account form sends it.
            map["1337"] = map["1306"];
            if (!vm.IsFutureDated)
                map["1934"] = RecurringControl.IsNoEndVisible ? BankFlexResx.lbl_Until_Further_Notice : RecurringControl.EndRecurringDate.ToString("MMM dd,yyyy");
        }
        return map;
    }
}
