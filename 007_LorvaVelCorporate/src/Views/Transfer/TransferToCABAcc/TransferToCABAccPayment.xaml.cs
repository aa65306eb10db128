/*
 * Builds the payment form for a transfer to a CAB account from the records in vm.ParsedResponse,
 * sorting them by their "1017" field into accounts, beneficiaries, currencies, contracts, fee and
 * limit settings. It then wires popup and text events, attaches input behaviors to the inner entry
 * controls, and prefills from a repeated transfer or a chosen beneficiary. InitializeUIElement
 * does this work, and its order matters: the balance fetch is awaited before accounts are listed,
 * and the from-account list decides whether the form is built or the zero-balance view is shown.
 * The recurring, document, edit-detail and date sections are filled at the end in both cases.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

public partial class Payment
{
    /// <summary>
    /// Only null or empty text raises the mandatory message, so a note of just spaces counts as
    /// filled.
    /// </summary>
    private void TxtNote_unfocused(object sender, EventArgs e)
    {
        vm.ShowNotesMandatoryMsg = string.IsNullOrEmpty(vm.Notes.Value);
    }

    /// <summary>
    /// Because this method is async void, a caller resumes at the first await that does not finish
    /// at once, so all setup after the balance fetch may run after the caller has moved on.
    /// </summary>
    public async void InitializeUIElement()
    {
        vm.PaymentPurposeRequiredErrorMsg = AppUtility.GetResouceValueForChannel("payment_purpose_required_error_msg");
        EditInstructionData = vm.EditInstructionData;
        // Both a null list and an empty list leave the form clickable; only one or more edit
        // instructions lock it.
        if (EditInstructionData!=null && EditInstructionData.Count >0)
        {
            vm.IsNotClickable = true;
        }
        else
        {
            vm.IsNotClickable = false;
        }

        vm.NavigationAction = ProcessBackPress;

        vm.CommertialExchangeRates = vm.CommertialExchangeRate;

        // Changing the source account, the contract or the currency recalculates the fee; each
        // call to this method adds these handlers again.
        TransferFromPopUp.SelectedItemChange += GetTransferFeeAmount;
        ContractNumberPopup.SelectedItemChange += GetTransferFeeAmount;
        CurrencyPopup.SelectedItemChange += GetTransferFeeAmount;
        txtNote.textChanged += NoteEntry_textChanged;

        if (vm.ParsedResponse.Any(
                x => "44".Equals(x["1017"])))
        {
            // The balance fetch is awaited, so on a first visit the loop below sees the fetched
            // balances before adding the accounts to AllAccountList.
            if (AppUtility.AccountBalanceResponseList == null)
            {
                await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(null, null, null, null);
            }

            foreach (var account in vm.ParsedResponse.Where(
                         x => "44".Equals(x["1017"])))
            {
                // An account is listed only when a balance record matches it on "1031", "1039" and
                // "1033". Accounts with no match are left out, and so are all accounts if the
                // fetch leaves the list null.
                if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(
                        x => "44".Equals(x["1017"]) &&
                             account["1031"].Equals(x["1031"]) &&
                             account["1039"].Equals(x["1039"]) &&
                             account["1033"].Equals(x["1033"])))
                {
                    var accountWithBalance = new BFDictionary<string, string>(account);
                    // The Any check above guarantees that First finds a record, and field "1584"
                    // is taken from the first match.
                    accountWithBalance["1584"] = AppUtility.AccountBalanceResponseList.First(
                        x => "44".Equals(x["1017"]) &&
                             account["1031"].Equals(x["1031"]) &&
                             account["1039"].Equals(x["1039"]) &&
                             account["1033"].Equals(x["1033"])
                    )["1584"];
                    vm.AllAccountList.Add(accountWithBalance);
                }
            }
        }

        if (vm.ParsedResponse.Any(x =>
                "142".Equals(x["1017"])))
        {
            // When no such records exist, EquivalentDataBundle keeps whatever value it had before.
            vm.EquivalentDataBundle = vm.ParsedResponse.Where(x =>
                "142".Equals(x["1017"])).ToList();
        }

        // The whole form setup below depends on this list; when it is null or empty, the else
        // branch shows the zero-balance view instead.
        vm.FromAccountList = AppUtility.CreateFromAccountDropDownModel(vm.ParsedResponse);

        vm.DomesticBeneficiaryItemsSource.Clear();

        if (vm.FromAccountList != null && vm.FromAccountList.Count > 0)
        {
            vm.DomesticBeneficiaryItemsSource.Clear();

            vm.PaymentCurrencyItemsSource.Clear();

            if (vm.ParsedResponse.Any(x =>
                    "47".Equals(x["1017"])))
            {
                ObservableCollection<PopupDropDownModel> populateBeneficiaryList =
                    new ObservableCollection<PopupDropDownModel>();

                // Beneficiaries must match the branch BIC in "1460" and have "1105" exactly
                // "ACTIVE"; any other records of this kind are dropped.
                vm.BeneficiaryList = vm.ParsedResponse.Where(x =>
                    "47".Equals(x["1017"]) && AppUtility.BankBranchBIC.Equals(x["1460"]) && x["1105"].Equals("ACTIVE")).ToList();

                foreach (var beneficiary in vm.BeneficiaryList as IEnumerable<Dictionary<string, string>>)
                {
                    // The label joins three fields with " - " and the value is "1058", so fields
                    // "A", "B" and "C" give the label "A - B - C" with value "C". The same object
                    // goes into both lists.
                    PopupDropDownModel bobj = new PopupDropDownModel(
                        $"{beneficiary["1051"]} - {beneficiary["1055"]} - {beneficiary["1058"]}",
                        beneficiary["1058"])
                    {
                        Currency = beneficiary["1043"]
                    };
                    vm.OriginalBeneficiaryList.Add(bobj);
                    populateBeneficiaryList.Add(bobj);
                }

                vm.DomesticBeneficiaryItemsSource = populateBeneficiaryList;
            }

            if (vm.ParsedResponse.Any(
                    x => "93".Equals(x["1017"])))
            {
                var populateCurrencyList =
                    new ObservableCollection<PopupDropDownModel>();
                foreach (var currency in vm.ParsedResponse.Where(
                             x => "93".Equals(x["1017"])))
                {
                    // Each currency code becomes two separate objects that use the code as both
                    // label and value.
                    vm.OriginalTransferCurrency.Add(new PopupDropDownModel(
                        currency["1043"],
                        currency["1043"]));
                    populateCurrencyList.Add(new PopupDropDownModel(
                        currency["1043"],
                        currency["1043"]));
                }

                vm.PaymentCurrencyItemsSource = populateCurrencyList;
            }

            if (vm.ParsedResponse.Any(x =>
                    "42".Equals(x["1017"])))
            {
                foreach (var indicator in vm.ParsedResponse.Where(
                             x => "42".Equals(x["1017"])))
                {
                    // Every matching record overwrites feeIndicator, so the last one decides; it
                    // is true only when "2024" is exactly "Y".
                    feeIndicator = !string.IsNullOrEmpty(Convert.ToString(indicator["2024"])) && Convert.ToString(
                        indicator["2024"]).Equals("Y");
                }
            }

            var contractModel = new ObservableCollection<PopupDropDownModel>();
            if (vm.ParsedResponse.Any(x =>
                    "165".Equals(x["1017"]) && !string.IsNullOrEmpty(x["1127"])))
            {
                vm.AllContractDBList =
                    vm.ParsedResponse.Where(x => "165".Equals(x["1017"])
                                                 && !string.IsNullOrEmpty(x["1127"])).ToList();
                if (vm.AllContractDBList != null && vm.AllContractDBList.Count > 0)
                {
                    foreach (var cbAcc in vm.AllContractDBList as IEnumerable<BFDictionary<string, string>>)
                    {
                        // The label is built in this order: contract "1127", available amount
                        // formatted for currency "2374", the pair "2373 to 2374", the deal rate "1
                        // unit = rate currency", and the validity. For example, "2373"="USD" and
                        // "2374"="EUR" give "USD to EUR".
                        var cBalance = BankFlexResx.available_amount + " : " +
                                       AppUtility.ConvertAmountToCurrencySpecific(cbAcc["1045"],
                                           cbAcc["2374"], false, true);

                        var currCurrency = cbAcc["2373"] + " to " + cbAcc["2374"];

                        var dealRate = $"{AppUtility.ConvertAmountToCurrencySpecific("1", cbAcc["1591"], false, true)} = {cbAcc["1071"]} {cbAcc["1592"]}";

                        var validity = BankFlexResx.valid_until + " : " +
                                       cbAcc["2376"];

                        contractModel.Add(
                            new PopupDropDownModel($"{cbAcc["1127"]}, {cBalance}, {currCurrency}, {dealRate}, {validity}",
                                cbAcc["1127"]));
                    }
                }
            }

            if (contractModel.Count > 0)
            {
                // The indicative option goes last and is added only when at least one contract
                // exists; with no contracts, ContractNumberItemsSource is left unchanged.
                contractModel.Add(new PopupDropDownModel(BankFlexResx.standard_indicative_rate, "Indicative"));
                vm.ContractNumberItemsSource = contractModel;
            }

            if (vm.ParsedResponse.Any(
                    x => "6".Equals(x["1017"])))
            {
                foreach (var limit in vm.ParsedResponse.Where(
                             x => "6".Equals(x["1017"])))
                {
                    // The last record wins, and a missing "1635" key counts as not applicable.
                    vm.IsDailyLimitApplicable = limit.ContainsKey("1635")
                                                && "Y".Equals(
                                                    limit["1635"]);
                }
            }

            // baseCurrency is reset so that, with no limit records, the service limit text carries
            // no currency from an earlier run.
            baseCurrency = string.Empty;

            if (vm.ParsedResponse.Any(x =>
                    "52".Equals(x["1017"])))
            {
                foreach (var transferLimit in vm.ParsedResponse.Where(
                             x => "52".Equals(x["1017"])))
                {
                    // A missing or empty "2488" gives 0 days; a value that is not numeric makes
                    // Convert.ToInt32 throw.
                    maxDays = transferLimit.ContainsKey("2488") && !string.IsNullOrEmpty(transferLimit["2488"]) ? Convert.ToInt32(transferLimit["2488"]) : 0;
                    baseCurrency = Convert.ToString(transferLimit["1192"]);
                    maxUploadDocumentSize =
                        Convert.ToString(transferLimit["2372"]);
                    documentSupportedFileFormat =
                        Convert.ToString(transferLimit["2371"]);
                    // The note length falls back to 160 characters when "2525" is empty.
                    txtNote.InputMaxchar = !string.IsNullOrEmpty(transferLimit["2525"]) ? Convert.ToInt32(transferLimit["2525"]) : 160;
                    documentValidationAmount =
                        Convert.ToString(transferLimit["2369"]);
                }
            }

            if (vm.IsDailyLimitApplicable)
            {
                if (vm.ParsedResponse.Any(
                        x => "84".Equals(x["1017"])))
                {
                    foreach (var limit in vm.ParsedResponse.Where(
                                 x => "84".Equals(x["1017"])))
                        vm.ServiceLimit = $"{AppUtility.TryCastToDecimal(limit["1310"]):N}" + " " + baseCurrency;
                }
                else
                {
                    // The daily limit is only shown when limit records also exist.
                    vm.IsDailyLimitApplicable = false;
                }
            }
            else
            {
                vm.IsDailyLimitApplicable = false;
            }

            vm.IsFavouriteIconVisible = true;
            Populate();
            if (BindingContext != null)
            {
                // An existing BindingContext takes over vm, and vm is then set back as the
                // context.
                vm = BindingContext as TransferToCABAccPaymentViewModel;
            }

            BindingContext = vm;


            // Behaviors are attached to inner controls found by name, and any control that is not
            // found is skipped through the null-conditional.
            var accountDropdownCustomEntry = ddlTransferFrom.FindByName<CustomEntry>("customDropdown");
            accountDropdownCustomEntry?.Behaviors.Add(new EmptyEntryBehaviorNew());

            var customCurrencyEntry = ddlCurrency.FindByName<CustomEntry>("customDropdown");
            customCurrencyEntry?.Behaviors.Add(new EmptyEntryBehaviorNew());

            var contractCustomEntry = ddlContractNumber.FindByName<CustomEntry>("customDropdown");
            contractCustomEntry?.Behaviors.Add(new EmptyEntryBehaviorNew());

            var currencyCustomEditor = txtNarration.FindByName<CustomEditor>("customText");
            currencyCustomEditor?.Behaviors.Add(new EmptyEditorBehavior());
            // The narration and note editors share the same allowed set of special symbols.
            currencyCustomEditor?.Behaviors.Add(
                new AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior()
                {
                    AllowedSpecialSymbols = AppUtility.AllowedPurposeSpecialSymbols
                });

            var customAmount = txtAmount.FindByName<CustomEntry>("customAmount");
            if (customAmount != null)
            {
                AmountWithDecimalPlacesBehaviorNew amountWithDecimalPlacesBehaviorNew = new AmountWithDecimalPlacesBehaviorNew();
                customAmount.Behaviors.Add(amountWithDecimalPlacesBehaviorNew);
            }

            var customTextEditor = txtNote.FindByName<CustomEditor>("customText");
            customTextEditor?.Behaviors.Add(new EmptyEditorBehavior());
            customTextEditor?.Behaviors.Add(
                new AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior()
                {
                    AllowedSpecialSymbols = AppUtility.AllowedPurposeSpecialSymbols
                });

            ddlTransferFrom.textChanged += DdlFrom_textChanged;
            txtNote.textChanged += NoteEntry_textChanged;
            ddlContractNumber.textChanged += Contract_textChanged;
            // The recurring control reuses the note handler for its general validation and has its
            // own handler for dates.
            RecurringControl.ValidationInvoke += NoteEntry_textChanged;
            RecurringControl.DateValidationInvoke += DateEntry_textChanged;


            // Repeat data is applied before beneficiary data, so when both are present the
            // beneficiary values are written last.
            if (vm.TransBundle != null)
            {
                PopulateForRepeat();
            }

            if (vm.BeneficiaryData != null)
            {
                PopulateFromBeneficiary(vm.BeneficiaryData);
            }

            // These flags mark the flow as a direct transfer rather than a template.
            vm.IsFromTemplate = false;
            vm.IsFromTransfer = true;
        }
        else
        {
            Utility.ShowZeroBalanceAccount(this);
        }

        // These four steps run whether or not any from-accounts were found.
        PopulateRecurring();
        PopulateSupportingDocument();
        PopulateEditInstructionDetail();
        PopulateRecurringDates();
    }

    private void Contract_textChanged(object sender, EventArgs e)
    {
        // Contract text changes go through the shared OnTextChange handler with null event
        // arguments.
        OnTextChange(sender, null);
    }
}
