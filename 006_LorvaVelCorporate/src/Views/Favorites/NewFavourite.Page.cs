/*
 * Holds the shared state and entry steps of a page that makes a favourite in one of two ways.
 * ApplyQueryAttributes picks the way by query key "33". With a non-empty instruction type under
 * that key, a finished transaction fills the form and the method stops there. Without it, the page
 * is opened from the list: it records the constructor and favourite types and any template, then
 * calls Populate in PAYMENT or TRANSFER mode. Tapping the same-bank transfer needs a favourite
 * name first, then ProcessRequestFromCacheIfAvailable prepares that screen from the local cache or
 * from the back end.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Favorites;

/// <summary>
/// What the NewFavourite pieces of this app call and none of them holds (the other pieces are
/// other apps' code or repeat the constructor): the constructor and query, the page's state, the
/// biller request, the transfer-screen step and the code lists the pieces compare against.
/// </summary>
public partial class NewFavourite
{
    /// <summary>The instruction types the pieces name (as sent in "1253"/"1149").</summary>
    private static class InstructionTypes
    {
        public const string INTER_ACCOUNT_TRANSFER = "INTER_ACCOUNT_TRANSFER";
        public const string TRANSFER_TO_SAME_BANK = "TRANSFER_TO_SAME_BANK";
        public const string LOCAL_BANK_TRANSFER = "LOCAL_BANK_TRANSFER";
        public const string DOMESTIC_PAYMENT_SINGLE = "DOMESTIC_PAYMENT_SINGLE";
        public const string INTERNATIONAL_PAYMENTS = "INTERNATIONAL_PAYMENTS";
        public const string PHILLIPINES_TRANSFER = "PHILLIPINES_TRANSFER";
        public const string TRANSFER_LOCAL_WALLET = "TRANSFER_LOCAL_WALLET";
    }

    /// <summary>The page's two modes ("1284" of its requests).</summary>
    private static class LorvaVelConstants
    {
        /// <summary>
        /// The page's two modes alias shared constants. ApplyQueryAttributes compares the query's
        /// mode with PAYMENT and falls back to TRANSFER when the mode is null or empty.
        /// </summary>
        public const string PAYMENT = AppConstants.PAYMENT;
        public const string TRANSFER = BFConstant.TRANSFER;
    }

    /// <summary>The biller's invoice validation ("1881") and user-amount ("1880") codes.</summary>
    private static class BFInputEntityClass
    {
        /// <summary>
        /// Each member has an explicit number, so reordering the members does not change their
        /// values.
        /// </summary>
        public enum InvoiceValidation { MaataFees = 4, CRTS = 5, CommissonAndFee = 6 }
        public enum UserAmountAllowed { Never = 0 }
    }

    private enum InvoiceServiceValidationEnum { BillPaymentInquiry, NoAmount }

    private readonly NewFavouriteViewModel vm;
    private IList<FavoriteListModel> favlist;
    private BFDictionary<string, string> tabData;
    private BFDictionary<string, string> instructions;
    /// <summary>
    /// Both start empty. The save path sets InstructionType and TransferType to the query's type.
    /// The list path sets InstructionType only in PAYMENT mode.
    /// </summary>
    private string InstructionType = string.Empty;
    private string TransferType = string.Empty;
    private string AdhocInstructionId = string.Empty;
    /// <summary>
    /// Stays "N" unless a domestic payment finds no cached bank-branch data, in which case it
    /// becomes "Y".
    /// </summary>
    private string ReturnBankBranch = "N";
    /// <summary>
    /// Each opening path sets one of these flags: FromSave on the save path, fromListPage on the
    /// list path.
    /// </summary>
    private bool FromSave;
    private bool fromListPage;
    private int flagScan;
    private string[] categoriesWithDirectInvoiceNumber;
    private string[] billerCategoriesNotRequireTemplate;
    private bool hasCallStarted, isbillerinfo, isBillPaymentPageCall;
    private bool isInvoiceServiceCalled, isInvoiceBeingRetrieved, isInvoiceValid, isCommissionBeingRetrieved, isCommissionCalled, feeIndicator, IsCreditCard;
    private string invalidInvoiceMessage = string.Empty, UserAmtAllowed = string.Empty, scanType = string.Empty, baseCurrency = string.Empty;
    private BFDictionary<string, string> biller, emaResponseDB, configurationDB;
    /// <summary>
    /// These lists start empty rather than null, so code can enumerate them before any response
    /// arrives.
    /// </summary>
    private IList<BFDictionary<string, string>> parsedResponse = new List<BFDictionary<string, string>>();
    private IList<BFDictionary<string, string>> billerDB, billerFieldDB, billerValidationDB, dailyLimitDB, serviceLimitDB;
    private List<BFDictionary<string, string>> applicableAccountDB;
    private IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();
    private IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList = new List<BillPaymentMerchantFieldValidationListModel>();

    /// <summary>
    /// The view model gets this page as ContentPage before the page binds to it.
    /// </summary>
    public NewFavourite(NewFavouriteViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    /// <summary>
    /// "16" mode, "21" favourite type, "20" a template to edit, "6" constructor type (PushOpenNewFavourite,
    /// FavoritesList, PaymentTemplate); "67" tabular data, "72" amount, "33" instruction type and "34" its
    /// data (PushOpenFavourite: saving a finished transaction).
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The loader is hidden before either path runs.
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // Only a non-empty string under "33" selects the save path. A missing key, an empty string
        // or a value of another type falls through to the list path.
        if (query.TryGetValue("33", out var type) && type is string instructionType && !string.IsNullOrEmpty(instructionType))
        {
            FromSave = true;
            InstructionType = TransferType = instructionType;
            // Value returns null for a missing key, and the as-casts also give null on a wrong
            // type. So tabData and instructions may each be null.
            tabData = Value(query, "67") as BFDictionary<string, string>;
            instructions = Value(query, "34") as BFDictionary<string, string>;
            // The finished transfer fills the form (its kind, accounts, amount, note); only the name is asked.
            if (instructions != null)
            {
                // The label_type entry of tabData wins. When tabData or that entry is missing, the
                // instruction type itself is shown.
                vm.TransferType.Value = tabData?.GetValueOrDefault(BankFlexResx.label_type) ?? instructionType;
                vm.PayFrom.Value = instructions.GetValueOrDefault("1078") ?? string.Empty;
                vm.AccountNumber.Value = instructions.GetValueOrDefault("1058") ?? string.Empty;
                vm.DebitAmount.Value = Value(query, "72") as string ?? string.Empty;
                vm.Notes.Value = instructions.GetValueOrDefault("1067") ?? string.Empty;
            }
            // Returning here skips the list setup: fromListPage stays false and Populate is not
            // called.
            return;
        }
        fromListPage = true;
        if (query.TryGetValue("6", out var constructorType))
            vm.ConstructorType = Convert.ToString(constructorType);
        if (query.TryGetValue("21", out var favType))
            vm.FavType = Convert.ToString(favType);
        // favlist is null when no template came under "20".
        favlist = Value(query, "20") as IList<FavoriteListModel>;
        var mode = Value(query, "16") as string;
        if (mode == LorvaVelConstants.PAYMENT)
            InstructionType = LorvaVelConstants.PAYMENT;
        // With mode "PAYMENT", InstructionType becomes PAYMENT and Populate gets PAYMENT. With no
        // mode, Populate gets TRANSFER and InstructionType stays as it was.
        Populate(string.IsNullOrEmpty(mode) ? LorvaVelConstants.TRANSFER : mode);
    }

    private static object Value(IDictionary<string, object> query, string key) => query.TryGetValue(key, out var value) ? value : null;

    /// <summary>
    /// Changes to this entry are handled as changes to the debit amount.
    /// </summary>
    private void Entry_textChanged(object sender, EventArgs e) => TxtDebitAmount_textChanged(sender, e);

    private void TxtPhoneNumber_Unfocused(object sender, FocusEventArgs e)
    {
        // Number details are fetched only when a top-up number has been entered.
        if (!string.IsNullOrEmpty(vm.TopupNumber.Value))
            GetNumberDetails();
    }

    private void TapCABAccounts_Tapped()
    {
        // An empty favourite name marks the field invalid and stops before any request is made.
        if (string.IsNullOrEmpty(txtFavouriteName.InputText))
        {
            vm.FavouriteName.IsNotValid = true;
            return;
        }
        ProcessRequestFromCacheIfAvailable(InstructionTypes.TRANSFER_TO_SAME_BANK);
    }

    /// <summary>The transfer screen's data from the local cache when it is there and fresh, else from the back end.</summary>
    private void ProcessRequestFromCacheIfAvailable(string serviceName)
    {
        // For a domestic payment, "Y" asks for bank branches only when the local cache does not
        // already hold them.
        if (InstructionTypes.DOMESTIC_PAYMENT_SINGLE.Equals(serviceName))
            ReturnBankBranch = Utility.AppLocalCacheExists("LOCAL_BANK_BRANCH_CACHED_DATA") ? "N" : "Y";
        if (AppUtility.IsCustomerDataLoadedInLocalDB)
        {
            var results = Utility.PrepareTransferScreenFromCache(serviceName, this);
            // The cache is used only if it returns a row tagged "154" whose "2164" equals
            // bool.FalseString ("False"). A missing row, any other value, or unloaded customer
            // data falls through to the back-end preparation below.
            var cached = results.FirstOrDefault(x => "154".Equals(x["1017"]));
            if (cached != null && bool.FalseString.Equals(cached["2164"]))
            {
                MoveToRespectiveScreen(results, serviceName);
                return;
            }
        }
        // Three service names have their own preparation. Any other name, including
        // INTER_ACCOUNT_TRANSFER, goes to the inter-account screen.
        switch (serviceName)
        {
            case InstructionTypes.TRANSFER_TO_SAME_BANK: PrepareTransferToCABScreen(); break;
            case InstructionTypes.DOMESTIC_PAYMENT_SINGLE: PrepareDomesticTransferScreen(); break;
            case InstructionTypes.TRANSFER_LOCAL_WALLET: GetAllWallet(); break;
            default: PrepareTransferToIATScreen(); break;
        }
    }
}
