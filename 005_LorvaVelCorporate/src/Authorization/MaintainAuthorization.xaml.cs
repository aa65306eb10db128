using System.Collections.ObjectModel;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
//using LorvaVel.Corporate.Common.Resources.Style; // namespace not in this program
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
//using LorvaVel.Shared.Android; // namespace not in this program
using static LorvaVel.Shared.AppUtility;
//using LorvaVel.Shared.Cache; // namespace not in this program
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
//using LorvaVel.Shared.Util; // namespace not in this program
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
//using BFUtil = LorvaVel.Shared.AppUtility.BankflexUtilityImpl; // BankflexUtilityImpl is a property of AppUtility, named in full below

namespace LorvaVel.Corporate.Authorization;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    MaintainAuthorizationViewModel vm;
    internal ContentPage _page;

    private bool isTransactionRunning;
    BFDictionary<string, string> OtherDB;
    BFDictionary<string, string> FinancialDB;
    IList<BFDictionary<string, string>> InstructionData;
    bool IsLazyFilterInvoked = false;
    bool IsFilterApplied = false;
    IList<BFDictionary<string, string>> DestinationBankDB;
    IList<BFDictionary<string, string>> EmployeePayrollDB;
    IList<BFDictionary<string, string>> supportingDocs;
    int MerchantId;

    IList<BFDictionary<string, string>> applicableAccountDB, billerDB, billerFieldDB, billerValidationDB;
    IList<BFDictionary<string, string>> serviceLimitDB, dailyLimitDB, responseDB;
    BFDictionary<string, string> configurationDB;
    BFDictionary<string, string> priviledgeDB;
    BFDictionary<string, string> billerCategoryDB;
    IList<BFDictionary<string, string>> parsedResponse;
    Action OnError;
    bool isFromRemoveInstruction;
    public string[] billerCategoriesNotRequireTemplate;
    internal string otpId = string.Empty;
    public string ReturnBankBranch { get; set; } = "N";
    string MerchantCategoryId = string.Empty;
    IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList = new List<BillPaymentMerchantFieldValidationListModel>();
    IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();
    int _lastItemIndex = 0;
    int pageId = 1;
    public MaintainAuthorization(MaintainAuthorizationViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
            {
                parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
            }
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }

    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
    public void InitializeUIElement()
    {
        this.Title = Shared.Resources.BankFlexResx.lblAuthorisation;
        authorizationAlertPopUp.ButtonClickedInvoke += RefreshAuthorisationList;
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
        vm.AllInstructionsBundle = parsedResponse;
        vm.NavigationAction = ProcessBackNavigation;
        PopulateServiceType();
        PopulateTransactionStatus();
        PopulateInstructionStatus();
        vm.AllUnfilteredInstructionsBundle = parsedResponse;
        vm.AllInstructionsBundle = parsedResponse;
        PopulateData((parsedResponse != null && parsedResponse.Count > 30) ? parsedResponse.Take(30).ToList() : parsedResponse);

        var privilege = AppUtility.Privileges.Where(x => x.Value.Equals("Y")).ToList();

        foreach (var item in privilege)
        {
            if (item.Key.Equals("2458"))
            {
                toggleInst.IsVisible = true;
                break;
            }

        }

        var serviceTypeBehavior = ddlServiceType.FindByName<CustomEntry>("customDropdown");
        serviceTypeBehavior?.Behaviors.Add(new EmptyEntryBehaviorNew());

        var instructionStatusBehavior = ddlInstructionStatus.FindByName<CustomEntry>("customDropdown");
        instructionStatusBehavior?.Behaviors.Add(new EmptyEntryBehaviorNew());

        var transactionStatusBehavior = ddlTransactionStatus.FindByName<CustomEntry>("customDropdown");
        transactionStatusBehavior?.Behaviors.Add(new EmptyEntryBehaviorNew());

        ddlServiceType.textChanged += DdlServiceType_TextChanged;
        ddlInstructionStatus.textChanged += DdlInstructionStatus_TextChanged;
        ddlTransactionStatus.textChanged += DdlTransactiontatus_TextChanged;
        PopupRevertDeclinePopup.NotifySubmit += PopupRevertSubmit_Notify;
        PopupRevertDeclinePopup.NotifyCancel += PopupRevertDeclinePopup_NotifyCancel;
        vm.GetFinancialInstructionDetails += GetFinancialInstructionDetailss;

    }

    private void GetFinancialInstructionDetailss(object sender, EventArgs e)
    {
        GetFinancialInstructionDetails();
    }

    protected override bool OnBackButtonPressed()
    {
        return true;
    }
    private void ProcessBackNavigation()
    {
        var dbService = AppUtility.GetDatabaseAsync().Result;
        if (!string.IsNullOrEmpty(dbService.CheckAndRetrieveAppProperty("AUTHORIZATIONLIST_AFTER_ACTION")) &&
            Convert.ToBoolean(dbService.CheckAndRetrieveAppProperty("AUTHORIZATIONLIST_AFTER_ACTION")))
        {
            dbService.CheckAndRemoveAppProperty("AUTHORIZATIONLIST_AFTER_ACTION");
            AppUtility.ServiceImpl?.CallAccountService(null, true);
            return;
        }
        vm.goBack();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        ResetInstructionSelection();
        vm.SetButtonStyle();
#if ANDROID
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(), Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
#endif
    }
    private void DdlServiceType_TextChanged(object sender, EventArgs e)
    {
        if (sender is CustomEntry)
        {
            var selectedText = ((CustomEntry)sender).Text;

            if (!string.IsNullOrEmpty(selectedText))
            {
                vm.SelectedServiceType = string.Empty;
                if (vm.ServiceTypeItemSource.Any(x => x.OptionText.Equals(selectedText)))
                {
                    vm.SelectedServiceType = vm.ServiceTypeItemSource.FirstOrDefault(x => x.OptionText.Equals(selectedText)).OptionValue;
                }
                ResetInstructionSelection();
                bool isDateFrom;
                var filteredData = ApplyFilter(out isDateFrom);
                if (!isDateFrom)
                {
                    RetreiveAuthorizationList(null, null);
                }
                else
                {
                    InvokeInstructionFilter(filteredData);
                }
            }
        }
    }
    private void DdlInstructionStatus_TextChanged(object sender, EventArgs e)
    {
        if (sender is CustomEntry)
        {
            var selectedText = ((CustomEntry)sender).Text;
            if (!string.IsNullOrEmpty(selectedText))
            {
                vm.SelectedInstructionStatus = string.Empty;
                if (vm.InstructionStatusItemSource.Any(x => x.OptionText.Equals(selectedText)))
                {
                    vm.SelectedInstructionStatus = vm.InstructionStatusItemSource.FirstOrDefault(x => x.OptionText.Equals(selectedText)).OptionValue;
                }
                ResetInstructionSelection();
                bool isDateFrom;
                var filteredData = ApplyFilter(out isDateFrom);
                if (!isDateFrom)
                {
                    RetreiveAuthorizationList(null, null);
                }
                else
                {
                    InvokeInstructionFilter(filteredData);
                }
            }
        }
    }

    private void DdlTransactiontatus_TextChanged(object sender, EventArgs e)
    {
        if (sender is CustomEntry)
        {
            var selectedText = ((CustomEntry)sender).Text;

            if (!string.IsNullOrEmpty(selectedText))
            {
                vm.SelectedTransactionStatus = string.Empty;
                if (vm.TransactionStatusItemSource.Any(x => x.OptionText.Equals(selectedText)))
                {
                    vm.SelectedTransactionStatus = vm.TransactionStatusItemSource.FirstOrDefault(x => x.OptionText.Equals(selectedText)).OptionValue;
                }
                ResetInstructionSelection();
                bool isDateFrom;
                var filteredData = ApplyFilter(out isDateFrom);
                if (!isDateFrom)
                {
                    RetreiveAuthorizationList(null, null);
                }
                else
                {
                    InvokeInstructionFilter(filteredData);
                }
            }
        }
    }

    private void ResetInstructionSelection()
    {
        if (vm.AuthorisationIntructionList.Any(x => x.IsSelected))
        {
            foreach (var item in vm.AuthorisationIntructionList.Where(x => x.IsSelected))
            {
                item.IsSelected = false;
                item.SelectedItemColor = "#FFFFFF";
            }
        }
        vm.SetButtonStyle();
    }
    private void PopulateServiceType()
    {
        ObservableCollection<PopupDropDownModel> lstDropSource = new ObservableCollection<PopupDropDownModel>();
        if (!string.IsNullOrEmpty(AppUtility.AuthorizationTypes))
        {
            var types = AppUtility.AuthorizationTypes.Split(",");
            var separator = ",";
            lstDropSource.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.label_all, "ALL"));
            for (int index = 0; index < types.Length; index++)
            {
                var authName = Common.Utility.GetResource(types[index].Trim());
                var authValues = string.Empty;
                switch (types[index].Trim())
                {
                    case "AUTHORISATION_TYPE_TRANSFERS":
                        authValues = $"INTER_ACCOUNT_TRANSFER{separator}TRANSFER_TO_SAME_BANK{separator}DOMESTIC_PAYMENT_SINGLE{separator}DOMESTIC_PAYMENT_BULK{separator}DOMESTIC_PAYMENT_BULK_SI{separator}INTERNATIONAL_PAYMENT_BULK{separator}INTERNATIONAL_PAYMENT_BULK_SI{separator}INTERNATIONAL_PAYMENTS{separator}EDIT_INTER_ACCOUNT_TRANSFER_SI{separator}DELETE_INTER_ACCOUNT_TRANSFER_SI{separator}EDIT_DOMESTIC_PAYMENT_SINGLE_SI{separator}DELETE_DOMESTIC_PAYMENT_SINGLE_SI{separator}EDIT_TRANSFER_TO_SAME_BANK_SI{separator}DELETE_TRANSFER_TO_SAME_BANK_SI{separator}EDIT_DOMESTIC_PAYMENT_BULK_SI{separator}DELETE_DOMESTIC_PAYMENT_BULK_SI{separator}EDIT_INTERNATIONAL_PAYMENT_BULK_SI{separator}DELETE_INTERNATIONAL_PAYMENT_BULK_SI{separator}EDIT_INTERNATIONAL_TRANSFER_SI{separator}DELETE_INTERNATIONAL_TRANSFER_SI";
                        break;
                    case "AUTHORISATION_TYPE_PAYMENTS":
                        authValues = $"PAYMENT{separator}EDIT_BILL_PAYMENT_SI{separator}DELETE_BILL_PAYMENT_SI";
                        break;
                    case "AUTHORISATION_TYPE_PAYROLL":
                        authValues = $"PAYROLL{separator}EDIT_PAYROLL_SI{separator}DELETE_PAYROLL_SI";
                        break;
                    case "AUTHORISATION_TYPE_TRADE_FINANCE":
                        authValues = $"OPEN_LETTER_OF_CREDIT{separator}AMEND_LETTER_OF_CREDIT{separator}CLOSE_LETTER_OF_CREDIT{separator}REQUEST_BANK_GUARANTEE{separator}AMEND_LETTER_OF_GUARANTEE{separator}CLOSE_LETTER_OF_GUARANTEE";
                        break;
                    case "AUTHORISATION_TYPE_OTHERS":
                        authValues = $"OPEN_FIXED_DEPOSIT{separator}STOP_CHEQUE_REQUEST{separator}CHEQUE_BOOK_REQUEST{separator}CARD_SETTING{separator}SETUP_OVERSEAS_BENEFICIARY{separator}SETUP_ORDINARY_BENEFICIARY{separator}MAINTAIN_OVERSEAS_BENEFICIARY{separator}MAINTAIN_ORDINARY_BENEFICIARY{separator}DELETE_OVERSEAS_BENEFICIARY{separator}DELETE_DOMESTIC_BENEFICIARY{separator}APPLY_FOR_LOAN";
                        break;
                    default:
                        break;
                }
                if (!string.IsNullOrEmpty(authValues) && !types[index].Trim().Equals("AUTHORISATION_TYPE_TRADE_FINANCE"))
                {
                    lstDropSource.Add(new PopupDropDownModel(authName, authValues));
                }
            }
        }
        vm.ServiceTypeItemSource = lstDropSource;
        vm.ServiceTypeItemSelected = vm.ServiceTypeItemSource.FirstOrDefault(x => x.OptionValue.Equals("ALL"));
    }

    private void PopulateTransactionStatus()
    {
        ObservableCollection<PopupDropDownModel> lstDropSource = new ObservableCollection<PopupDropDownModel>();
        lstDropSource.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.label_all_status, "ALL"));
        lstDropSource.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.instructionstatus_inprocess, "InProcess"));
        lstDropSource.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.instructionstatus_processed, "Processed"));
        lstDropSource.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.instructionstatus_rejected, "Rejected"));
        lstDropSource.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.instructionstatus_scheduled, "Scheduled"));
        lstDropSource.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.instructionstatus_partialProcessed, "PartialProcessed"));
        vm.TransactionStatusItemSource = lstDropSource;
        vm.TransactionStatusItemSelected = vm.TransactionStatusItemSource.FirstOrDefault(x => x.OptionValue.Equals("ALL"));
    }
}
