/*
 * Drives the fixed-deposit creation form from choosing a source account to asking for
 * authorisation. Populate fills the account drop-down and preselects the main account, then calls
 * OnTextChange. OnTextChange reloads deposit terms whenever the source currency changes and
 * re-checks the form. getInterestFees asks the back end for interest, tax and dates for the
 * current inputs, fills the view model and builds the hash string. Button_Clicked validates the
 * form, requests the allowed authorisation mechanisms, and either goes straight to the PIN step or
 * shows the authorisation popup. The view model, termsCurrency and the retrieval flag carry state
 * between these steps.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.FixedDeposit;

/// <summary>
/// The members FDNewForm01's pieces call and the tree lacks: the source-account list, the form's
/// checks, the interest and fees of the chosen deposit, and the authorisation step that leads to
/// PerformCreation (FDNewForm01.Creation). Written after FDSavingsNew, the same form for a savings account.
/// </summary>
public partial class FDNewForm01
{
    /// <summary>
    /// Remembers the currency whose terms were last requested. It starts empty, so the first
    /// non-empty currency always triggers a load.
    /// </summary>
    string termsCurrency = string.Empty;

    /// <summary>Fills the source-account drop-down, preselects the main account and loads its currency's terms.</summary>
    private void Populate()
    {
        vm.DepositItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList, DraraRiaResx.label_main_small_case, DraraRiaResx.label_account_small_case);
        // Uses the main account if there is one, otherwise the first account. First throws on an
        // empty list, so this needs at least one source account.
        var main = vm.FromAccountList.FirstOrDefault(x => x.IsMainAccount) ?? vm.FromAccountList.First();
        // The drop-down item is found by account number. First throws if no item carries that
        // number.
        vm.DepositFromItemSelected = vm.DepositItemsSource.First(x => x.AccountNumber.Equals(main.AccountNumber));
        // Decimal places are set from the selected account's currency before any amount is
        // checked.
        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.DepositFromItemSelected.Currency);
        // Called with null arguments so the initial selection loads its terms and validates the
        // form once.
        OnTextChange(this, null);
    }

    /// <summary>A source account in another currency brings that currency's terms; then the form is checked.</summary>
    private void OnTextChange(object sender, TextChangedEventArgs e)
    {
        // Example: strCurrency "USD" with termsCurrency "" loads the USD terms. A later call still
        // on "USD" skips the load. Switching to "EUR" clears the terms and requests EUR terms.
        if (!string.IsNullOrEmpty(vm.strCurrency) && !vm.strCurrency.Equals(termsCurrency))
        {
            termsCurrency = vm.strCurrency;
            // The old currency's terms are cleared before the new request so they cannot stay
            // selectable.
            vm.DepositTerms.Clear();
            ReteiveDepositTermAndInterestRate();
        }
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>The amount is required and, once the terms are known, within the product's limits (MinBal to MaxBal).</summary>
    private void ValidateAmount()
    {
        var amount = AppUtility.TryCastToDecimal(vm.Amount.Value);
        // A MaxBal of 0 means no limits are known yet, so only a positive amount is required. With
        // MinBal 1000 and MaxBal 50000, an amount of 500 or 60000 is invalid. A lone "." is always
        // invalid.
        vm.Amount.IsNotValid = string.IsNullOrEmpty(vm.Amount.Value) || vm.Amount.Value == "." || amount <= 0
            || (vm.MaxBal > 0 && (amount < vm.MinBal || amount > vm.MaxBal));
    }

    private bool ValidateForm()
    {
        vm.DepositFrom.IsNotValid = string.IsNullOrEmpty(vm.DepositFrom.Value);
        // Amount limits are not checked here. This reads Amount.IsNotValid, which ValidateAmount
        // must have set beforehand.
        vm.IsButtonEnable = !vm.DepositFrom.IsNotValid && !string.IsNullOrEmpty(vm.DepositTerm.Value) && !string.IsNullOrEmpty(vm.MaturityOpt.Value)
            && !string.IsNullOrEmpty(vm.Amount.Value) && !vm.Amount.IsNotValid;
        return vm.IsButtonEnable;
    }

    /// <summary>Interest to maturity, tax and maturity date of the deposit as chosen (with the promotion code once its bonus is known).</summary>
    private async void getInterestFees(bool withPromotion)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // Set while the request is pending and cleared after the await, whatever the response.
        isFeeInterestRateBeingRetrieved = true;
        // Maturity option 1 is sent as "1", option 2 as "2", and any other choice as "3". The
        // promotion code is sent only when withPromotion is true.
        var request = new BFDictionary<string, string>
        {
            ["1017"] = "62",
            ["1036"] = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value),
            ["1043"] = vm.strCurrency,
            ["1078"] = vm.AccntNumberFrom.Value,
            ["1569"] = vm.Tenure,
            ["1571"] = vm.MaturityOpt.Value.Equals(BankFlexResx.maturity_option_1) ? "1" : vm.MaturityOpt.Value.Equals(BankFlexResx.maturity_option_2) ? "2" : "3",
            ["1253"] = "OPEN_FIXED_DEPOSIT",
            ["1789"] = AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString(),
            ["PROMO_CODE"] = withPromotion ? vm.PromoCode.Value : string.Empty,
        };
        var rsList = await AppUtility.WebServiceManager.NativeMBGetFeeAndInterestRateForFixedDepositCreateAsync(new ObservableCollection<Dictionary<string, string>> { request });
        isFeeInterestRateBeingRetrieved = false;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // Only the row tagged "110" is read. Without it, the displayed fees stay as they were, but
        // the form is still re-checked below.
        if (Utility.CheckForException(rsList, this) && rsList.FirstOrDefault(x => "110".Equals(x["1017"])) is { } fees)
        {
            vm.IntAmount.Value = fees["1539"];
            vm.WithHTax.Value = fees["1811"];
            vm.IntRate.Value = fees["1290"];
            // Example: interest 120.50 and tax 12.05 give 108.45 after tax. With an amount of
            // 10000, maturity is 10108.45. Both are written with the invariant culture.
            var interestAfterTax = AppUtility.TryCastToDecimal(fees["1539"]) - AppUtility.TryCastToDecimal(fees["1811"]);
            vm.IntAfterTax.Value = interestAfterTax.ToString(CultureInfo.InvariantCulture);
            vm.TotalATax.Value = vm.IntAfterTax.Value;
            vm.MatureAmount.Value = (AppUtility.TryCastToDecimal(vm.Amount.Value) + interestAfterTax).ToString(CultureInfo.InvariantCulture);
            vm.TotalAmount = vm.MatureAmount.Value;
            // "1828" and "1570" must be eight-digit year-month-day strings, or ParseExact throws.
            // They are shown in the "MMM dd, yyyy" form.
            vm.DepositDate.Value = DateTime.ParseExact(fees["1828"], "yyyyMMdd", CultureInfo.InvariantCulture).ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
            vm.MatureDate.Value = DateTime.ParseExact(fees["1570"], "yyyyMMdd", CultureInfo.InvariantCulture).ToString("MMM dd, yyyy", CultureInfo.InvariantCulture);
            vm.IntAmountToDisplay = AppUtility.ConvertAmountToCurrencySpecific(vm.IntAmount.Value, vm.strCurrency);
            vm.TenureToDisplay = vm.Tenure;
            // A new bundle is built on each successful call so the hash holds only the current
            // values. Its entries are joined with '¶' into vm.Hash.
            HashBundle = new Com.DraraRia.Platform.DataExchange.DataBundle("FIXED_DEPOSIT");
            HashBundle.Add("TAX_RATE", vm.SelectedRate.ToString());
            HashBundle.Add("CURRENCY", vm.strCurrency);
            HashBundle.Add("MATURITY_AMOUNT", vm.TotalATax.Value);
            HashBundle.Add("CUSTOMER_ID", "");
            HashBundle.Add("TENURE", vm.Tenure);
            HashBundle.Add("INTEREST_RATE", vm.IntRate.Value);
            HashBundle.Add("AMOUNT", vm.Amount.Value);
            vm.Hash = HashBundle.ToString('¶');
        }
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>The continue button: a valid form asks the bank how the user may approve it.</summary>
    private async void Button_Clicked(object sender, EventArgs e)
    {
        _page = null;
        // ValidateAmount must run first, because ValidateForm relies on the Amount.IsNotValid flag
        // it sets.
        ValidateAmount();
        if (!ValidateForm())
        {
            return;
        }
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var request = new BFDictionary<string, string>
        {
            ["1017"] = "62",
            ["1253"] = "OPEN_FIXED_DEPOSIT",
            ["1171"] = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value),
            ["1216"] = vm.strCurrency,
            ["1070"] = AppUtility.CurrentDate,
            ["1061"] = string.Empty,
            ["1309"] = "Y",
            ["1789"] = AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString(),
        };
        var rsList = await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(rsList, this) && rsList.FirstOrDefault(x => "78".Equals(x["1017"])) is { } authDB)
        {
            // "1237" is a semicolon-separated list. Example: "PIN" alone calls
            // PerformDigiPassAuthorisation with "1827", while "PIN;FINGERPRINT" opens the popup
            // instead.
            var mechanisms = authDB["1237"].Split(';');
            // PIN alone goes straight to the PIN pad; otherwise the user chooses on the popup.
            if (mechanisms.Length == 1 && mechanisms[0].Equals("PIN"))
            {
                PerformDigiPassAuthorisation("1827");
                return;
            }
            // The screen is captured before the popup is shown and becomes its blurred background.
            var capturedScreen = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
            authorisationMechanism.ImgBAr = capturedScreen;
            authorisationMechanism.BlurImage = true;
            // If the view model has no current mechanism yet and PIN is offered, PIN ("1827") is
            // preselected. Otherwise the view model's choice is kept.
            authorisationMechanism.CurrentAuthorisationMechanism = string.IsNullOrWhiteSpace(vm.CurrentAuthorisationMechanism) && mechanisms.Contains("PIN") ? "1827" : vm.CurrentAuthorisationMechanism;
            authorisationMechanism.AuthorisationBundle = authDB;
            authorisationMechanism.IsVisible = true;
        }
    }

    private void AuthorisationMechanism_LayoutChanged(object sender, EventArgs e)
    {
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        // Once the popup is gone, the page accepts input again.
        vm.IsInputTransparent = false;
    }
}
