/*
 * Sets up the page for a transfer between the user's own accounts. ApplyQueryAttributes copies the
 * navigation parameters into the view model and private fields. While vm.IsLoadedFirstTime is
 * false it then calls InitializeUIElement, which reads the parsed response records by their "1017"
 * value to build account balances, contract-rate options, fee and limit settings, attaches input
 * behaviours, wires change handlers and runs the Populate steps. OnNavigatedTo sets that flag, so
 * later query deliveries only restore the status bar colour.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Models.ValidationModel;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferBetweenYourAccount : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    private BetweenYourAccountViewModel vm;
    private BFDictionary<string, string>? paymentMap;
    private IList<BFDictionary<string, string>>? contractExchangeRateDB;
    /// <summary>
    /// Number of days past the next working date that the recurring dates may reach; 0 leaves the
    /// maximum date unset.
    /// </summary>
    private int maxDays = 0;
    /// <summary>
    /// Currency code shown after the service limit amount, taken from the "1192" value of the first
    /// record of type "52".
    /// </summary>
    private string baseCurrency = string.Empty;
    private string tempName = string.Empty;
    private string TemplateName = string.Empty;
    string favType = string.Empty;
    /// <summary>
    /// Set from the "2024" value of records of type "42"; when there are several, the last one
    /// decides.
    /// </summary>
    private bool feeIndicator;
    private BFDictionary<string, string>? TransBundle;
    private bool isCommissionBeingRetrieved = false;
    internal bool isAmountBeingEdited = false;
    private ValidatableObject<string> _amount = new ValidatableObject<string>();
    private IList<BFDictionary<string, string>>? EditInstructionData;
    private IList<FavoriteListModel>? favList;

    /// <summary>
    /// The view model is injected and given a reference to this page before it becomes the binding
    /// context.
    /// </summary>
    public TransferBetweenYourAccount(BetweenYourAccountViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.ContentPage = this;
        vm.RemoveSafeAreaInset(this);
        BindingContext = vm;
    }

    /// <summary>
    /// Each parameter is read only when its key is present and its value has the expected type, so
    /// the casts after the checks do not yield null. Parameters arriving after the first load are
    /// ignored.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    vm.ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }

                if (query.ContainsKey("199") && query["199"] is IList<BFDictionary<string, string>>)
                {
                    vm.editInstructionData = query["199"] as IList<BFDictionary<string, string>>;
                }

                // A transfer to repeat, as TransactionDetails and the result pop-up hand it (RepeatinterAccountTransfer).
                if (query.ContainsKey("138") && query["138"] is BFDictionary<string, string>)
                {
                    TransBundle = query["138"] as BFDictionary<string, string>;
                }

                // A favourite opened from the favourites list (PushOpenIATTransfer's "20") fills the form.
                if (query.ContainsKey("20") && query["20"] is IList<FavoriteListModel>)
                {
                    favList = query["20"] as IList<FavoriteListModel>;
                }

                // The template's name (PushOpenIATTransfer's "23": a favourite's name, or NewFavourite's
                // "Template,<name>"), which "Create template" saves it under.
                if (query.ContainsKey("23") && query["23"] is string name)
                {
                    // The name is the text after the first comma: "Template,Rent" gives "Rent".
                    // Without a comma IndexOf returns -1, so Substring(0) keeps the whole string.
                    TemplateName = name.Substring(name.IndexOf(',') + 1);
                }
            }

            InitializeUIElement();
        }

        // Runs on every call, including those after the first load.
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // The flag is raised only here, so the one-time setup and the loader hide happen on the
        // first navigation only.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl?.HideLoader("TransferBetweenYourAccount OnNavigatedTo", "OnNavigatedTo", 78);
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure in this lookup is swallowed: a missing dictionary or key, or a value
            // that is not a Color. The status bar then keeps its current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }

    /// <summary>
    /// Because this is async void, callers cannot await it. When the balance fetch yields,
    /// ApplyQueryAttributes returns before the rest of the setup has run. vm.ParsedResponse must be
    /// set, because Any throws on a null source.
    /// </summary>
    public async void InitializeUIElement()
    {
        vm.PaymentPurposeRequiredErrorMsg = AppUtility.GetResouceValueForChannel("payment_purpose_required_error_msg");
        EditInstructionData = vm.editInstructionData;

        vm.ShowCurrency = false;
        vm.NavigationAction = ProcessBack;

        vm.isShowRate = false;

        vm.IsFeeVisible = false;

        if (vm.ParsedResponse.Any(x => "44".Equals(x["1017"])))
        {
            if (AppUtility.AccountBalanceResponseList == null)
            {
                // The balance fetch is awaited, so on a first visit the loop below sees the
                // fetched balances before adding the accounts of type "44" to AllAccountList.
                await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(null, null, null);
            }

            foreach (var account in vm.ParsedResponse.Where(x => "44".Equals(x["1017"])))
            {
                // An account is listed only if a balance record matches it on "1031", "1039" and
                // "1033". It is copied so the response record stays unchanged, and its "1584"
                // value is taken from the first matching balance record. Accounts with no match
                // are left out.
                if ((AppUtility.AccountBalanceResponseList is not null) &&
                    AppUtility.AccountBalanceResponseList.Any(x =>
                        "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) &&
                        account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"])))
                {
                    var tempAccount = new BFDictionary<string, string>(account);
                    tempAccount["1584"] = AppUtility.AccountBalanceResponseList.First(x =>
                            "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) &&
                            account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]))["1584"];
                    vm.AllAccountList.Add(tempAccount);
                }
            }
        }


        var itemsSource = new ObservableCollection<PopupDropDownModel>();
        // Each record of type "165" with a non-empty "1127" becomes a dropdown option. The
        // option's text joins the contract number, the available amount, the currency pair, the
        // rate for one unit and the validity; its value is the "1127" number.
        if (vm.ParsedResponse.Any(x => "165".Equals(x["1017"]) && !string.IsNullOrEmpty(x["1127"])))
        {
            vm.AllContractDBList = vm.ParsedResponse.Where(x => "165".Equals(x["1017"]) && !string.IsNullOrEmpty(x["1127"])).ToList();
            if (vm.AllContractDBList != null && vm.AllContractDBList.Count > 0)
            {
                foreach (var contractItem in vm.AllContractDBList)
                {
                    var amountStr = DraraRiaResx.available_amount + " : " + AppUtility.ConvertAmountToCurrencySpecific(contractItem["1045"], contractItem["2374"]);
                    var convertingRateStr = contractItem["2373"] + " to " + contractItem["2374"];
                    var exchangeRateStr = $"{AppUtility.ConvertAmountToCurrencySpecific("1", contractItem["1591"])} = {contractItem["1071"]} {contractItem["1592"]}";
                    var validUntilStr = DraraRiaResx.valid_until + " : " + contractItem["2376"];
                    itemsSource.Add(new PopupDropDownModel($"{contractItem["1127"]}, {amountStr}, {convertingRateStr}, {exchangeRateStr}, {validUntilStr}", contractItem["1127"]));
                }
            }
        }

        // The indicative-rate option is appended last, and only when at least one contract exists.
        // Otherwise the contract picker is turned off and its item source is left unset.
        if (itemsSource.Count > 0)
        {
            itemsSource.Add(new PopupDropDownModel(DraraRiaResx.standard_indicative_rate, "Indicative"));
            vm.ContractNumberItemsSource = itemsSource;
        }
        else
        {
            vm.HasContractNumber = false;
        }


        baseCurrency = string.Empty;
        if (vm.ParsedResponse.Any(x => "6".Equals(x["1017"])))
        {
            foreach (var serviceLimitData in vm.ParsedResponse.Where(x => "6".Equals(x["1017"])))
            {
                // When several records of type "6" exist, the last one decides the flag.
                vm.IsDailyLimitApplicable = serviceLimitData.ContainsKey("1635") && "Y".Equals(serviceLimitData["1635"]);
            }
        }

        if (vm.ParsedResponse.Any(x => "42".Equals(x["1017"])))
        {
            foreach (var feeData in vm.ParsedResponse.Where(x => "42".Equals(x["1017"])))
            {
                feeIndicator = !string.IsNullOrEmpty(Convert.ToString(feeData["2024"])) && Convert.ToString(feeData["2024"]).Equals("Y");
            }
        }

        if (vm.ParsedResponse.Any(x => "52".Equals(x["1017"])))
        {
            var txnlimit = vm.ParsedResponse.FirstOrDefault(x => "52".Equals(x["1017"]));
            if (txnlimit is not null)
            {
                baseCurrency = Convert.ToString(txnlimit["1192"]);
                // For example, a "2487" value of "30" gives 30, while a missing or empty value
                // gives 0. A non-numeric value makes Convert.ToInt32 throw a FormatException.
                maxDays = txnlimit.ContainsKey("2487") && !string.IsNullOrEmpty(txnlimit["2487"])
                    ? Convert.ToInt32(txnlimit["2487"])
                    : 0;
            }
        }

        if (vm.ParsedResponse.Any(x => "6".Equals(x["1017"])))
        {
            foreach (var serviceLimitData in vm.ParsedResponse.Where(x => "6".Equals(x["1017"])))
            {
                vm.IsDailyLimitApplicable = serviceLimitData.ContainsKey("1635") && "Y".Equals(serviceLimitData["1635"]);
            }
        }

        if (vm.IsDailyLimitApplicable)
        {
            if (vm.ParsedResponse.Any(x => "84".Equals(x["1017"])))
            {
                foreach (var txnlimit in vm.ParsedResponse.Where(x => "84".Equals(x["1017"])))
                {
                    // "{0:N}" adds group separators and two decimals in the current culture. For
                    // example, 50000 with "USD" gives "50,000.00 USD" under en-US. When there are
                    // several records of type "84", the last one wins.
                    vm.ServiceLimit = string.Format("{0:N}", AppUtility.TryCastToDecimal(txnlimit["1310"])) + " " + baseCurrency;
                }
            }
        }
        else
        {
            vm.IsDailyLimitApplicable = false;
        }

        vm.IsDailyLimitApplicable = true;
        vm.IsFavouriteIconVisible = true;

        // Each lookup finds the inner control by its XAML name. If the name is not found, the step
        // is skipped. The From and To entries stay hidden until an option has been chosen.
        var bindingContext = ddlTransferFrom.FindByName<CustomControl.CustomEntry>("customDropdown");
        if (bindingContext != null)
        {
            if (string.IsNullOrEmpty(vm.TransferFromItemSelected.OptionText))
            {
                bindingContext.IsVisible = false;
            }

            bindingContext.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }

        bindingContext = ddlTransferTo.FindByName<CustomControl.CustomEntry>("customDropdown");
        if (bindingContext != null)
        {
            if (string.IsNullOrEmpty(vm.TransferToItemSelected.OptionText))
            {
                bindingContext.IsVisible = false;
            }

            bindingContext.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }

        bindingContext = ddlContractNumber.FindByName<CustomControl.CustomEntry>("customDropdown");
        if (bindingContext != null)
        {
            bindingContext.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }

        bindingContext = txtDebitAmount.FindByName<CustomControl.CustomEntry>("customAmount");
        if (bindingContext != null)
        {
            var cc = new Behaviors.AmountWithDecimalPlacesBehaviorNew();
            bindingContext.Behaviors.Add(cc);
        }

        bindingContext = ddlCurrency.FindByName<CustomControl.CustomEntry>("customDropdown");
        if (bindingContext != null)
        {
            bindingContext.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());
        }

        var bindingContext2 = txtTransferPurpose.FindByName<CustomControl.CustomEditor>("customText");
        if (bindingContext2 != null)
        {
            bindingContext2.Behaviors.Add(new Behaviors.EmptyEditorBehavior());
            bindingContext2.Behaviors.Add(new Behaviors.AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior() { AllowedSpecialSymbols = AppUtility.AllowedPurposeSpecialSymbols });
        }

        bindingContext2 = txtNarration.FindByName<CustomControl.CustomEditor>("customText");
        if (bindingContext2 is not null)
        {
            bindingContext2.Behaviors.Add(new Behaviors.EmptyEditorBehavior());
            bindingContext2.Behaviors.Add(new Behaviors.AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior() { AllowedSpecialSymbols = AppUtility.AllowedPurposeSpecialSymbols });
        }

        // The change handlers are attached before OnTextChange(null, null), so that first
        // validation pass runs with the initial values. Because the handlers are added here, this
        // method must run only once per page; a second run would subscribe each handler twice.
        Populate(vm.ParsedResponse);
        PopulateRecurring();
        vm.IsFromTemplate = false;
        vm.IsFromTransfer = true;
        BindingContext = vm;
        ddlTransferFrom.textChanged += DdlEntry_textChanged;
        ddlTransferTo.textChanged += DdlEntry_textChanged;
        txtTransferPurpose.textChanged += NoteEntry_textChanged;
        ddlCurrency.textChanged += DdlCurrency_textChanged;
        ddlContractNumber.textChanged += Contract_textChanged;
        OnTextChange(null, null);
        RecurringControl.ValidationInvoke += NoteEntry_textChanged;
        RecurringControl.DateValidationInvoke += DateEntry_textChanged;
        PopulateEditInstructionDetail();
        PopulateForRepeat();
        PopulateRecurringDates();
        // favList is set only by the "20" query parameter, so the template values are applied
        // after the repeat and edit data.
        if (favList != null)
        {
            PopulateFromTemplate(vm.ParsedResponse, favList);
        }
    }

    /// <summary>
    /// Shows the notes-mandatory message when the notes field is left empty.
    /// </summary>
    private void TxtTransferPurpose_unfocused(object? sender, EventArgs e)
    {
        vm.ShowNotesMandatoryMsg = string.IsNullOrEmpty(vm.Notes.Value);
    }

    private void PopulateRecurringDates()
    {
        // The parse result is ignored. If NextWorkingDate is not in yyyyMMdd form, nextWorkingDate
        // stays DateTime.MinValue and the dates below are counted from there.
        DateTime.TryParseExact(AppUtility.NextWorkingDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None,
             out var nextWorkingDate);

        // Recurring
        if (EditInstructionData == null)
        {
            // The defaults are applied only for a new instruction. When editing an instruction,
            // the recurring dates are left as they were. The start, minimum and end dates all
            // become the next working date plus one day.
            RecurringControl.StartRecurringDate = nextWorkingDate.AddDays(1);
            if (maxDays > 0)
            {
                // For example, with maxDays 30 the latest allowed date is the next working date
                // plus 30 days. With 0, no maximum is set.
                RecurringControl.MaximumDateValue = nextWorkingDate.AddDays(maxDays);
            }

            RecurringControl.MinimumDateValue = nextWorkingDate.AddDays(1);
            RecurringControl.EndRecurringDate = nextWorkingDate.AddDays(1);
        }
    }
}
