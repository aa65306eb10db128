using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.DepositAccount;

/// <summary>
/// The members OpenDeposit's pieces call and none declares: the form's start (the product's
/// currency rule), its lists, its check, the request the creation sends, the authorisation step
/// and the back press. Written after FDSavingsNew, the same form's sibling.
/// </summary>
public partial class OpenDeposit
{
    /// <summary>The deposit's currency is picked on the form when the product offers any; otherwise the source account's is used.</summary>
    private void SetDepositFields()
    {
        validateCurrency = vm.CurrencyList.Count > 0;
        vm.Amount.Value = string.Empty;
    }

    /// <summary>The accounts that may fund the deposit (the main one chosen) and the product's currencies.</summary>
    private void Populate()
    {
        vm.DepositItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList, DraraRiaResx.label_main_small_case, DraraRiaResx.label_account_small_case);
        var main = vm.FromAccountList.FirstOrDefault(x => x.IsMainAccount);
        if (main != null)
            vm.DepositFromItemSelected = vm.DepositItemsSource.First(x => x.AccountNumber.Equals(main.AccountNumber));
        vm.PaymentCurrencyItemsSource.Clear();
        foreach (var currency in vm.CurrencyList)
            vm.PaymentCurrencyItemsSource.Add(new PopupDropDownModel(currency["1043"], currency["1043"]));
    }

    public void AmountUnfocused()
    {
        ValidateForm();
    }

    private bool ValidateForm()
    {
        vm.DepositFrom.IsNotValid = string.IsNullOrEmpty(vm.DepositFrom.Value);
        vm.PaymentCurrency.IsNotValid = validateCurrency && string.IsNullOrEmpty(vm.PaymentCurrency.Value);
        vm.Amount.IsNotValid = string.IsNullOrEmpty(vm.Amount.Value) || vm.Amount.Value == ".";
        vm.IsButtonEnable = !vm.DepositFrom.IsNotValid && !vm.PaymentCurrency.IsNotValid && !vm.Amount.IsNotValid;
        return vm.IsButtonEnable;
    }

    /// <summary>The source account's fields of the request; PerformCreation adds the product, amount, currency and authorisation.</summary>
    private BFDictionary<string, string> createPaymentMap()
    {
        var account = vm.AllAccountList.First(x => x["1031"].Equals(vm.DepositFromItemSelected.AccountNumber));
        return new BFDictionary<string, string>
        {
            ["1078"] = account["1031"],
            ["1079"] = account["1039"],
            ["1444"] = "OPEN_DEPOSIT_ACCOUNT",
            ["1171"] = vm.Amount.Value,
            ["1070"] = AppUtility.CurrentDate,
            ["1063"] = "Immediate",
            ["1554"] = vm.Hash,
        };
    }

    private async void GetAuthorisationMechanism()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var request = new BFDictionary<string, string>
        {
            ["1017"] = "62",
            ["1253"] = "OPEN_DEPOSIT_ACCOUNT",
            ["1171"] = vm.Amount.Value,
            ["1216"] = validateCurrency ? vm.PaymentCurrency.Value : vm.DepositFromItemSelected.Currency,
            ["1070"] = AppUtility.CurrentDate,
            ["1789"] = vm.CurrentProduct["1822"],
        };
        NativeMBGetAuthorisationMechanismResult(await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(new ObservableCollection<Dictionary<string, string>> { request }));
    }

    /// <summary>PIN alone opens the PIN page; otherwise the choice of mechanisms is shown.</summary>
    private void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<string, string>> rList)
    {
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(rList, this) || !rList.Any(x => "78".Equals(x["1017"])))
        {
            vm.IsInputTransparent = false;
            return;
        }
        var authDB = rList.First(x => "78".Equals(x["1017"]));
        var mechanisms = authDB["1237"].Split(';');
        if (mechanisms.Length == 1 && mechanisms[0].Equals("PIN"))
        {
            PerformPinAuthorisation("1827");
            return;
        }
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
            authorisationMechanism.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            authorisationMechanism.BlurImage = true;
            authorisationMechanism.CurrentAuthorisationMechanism = string.IsNullOrWhiteSpace(vm.CurrentAuthorisationMechanism) && mechanisms.Contains("PIN") ? "1827" : vm.CurrentAuthorisationMechanism;
            authorisationMechanism.AuthorisationBundle = authDB;
            authorisationMechanism.IsVisible = true;
        });
    }

    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        isPinSelected = true;
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        var key = authorizationMechanism switch { "1651" => AppUtility.UserFaceIdHashKey, "1652" => AppUtility.UserBiometricHashKey, _ => AppUtility.UserFingerprintHashKey };
        if (await vm.PerformFingerprintAuthentication(authorizationMechanism, key))
        {
            authorisationMechanism.IsVisible = false;
            await PerformCreation(null, null, null);
        }
    }

    private void AuthorisationMechanism_LayoutChanged(object sender, EventArgs e)
    {
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        vm.IsInputTransparent = false;
    }

    private void ProcessBackPress()
    {
        Navigation.PopAsync();
    }

    /// <summary>A promotion code the bank knows for the product marks the form as promoted.</summary>
    private void NativeMBGetPromotionCodeDetailsResult(IList<BFDictionary<string, string>> rList)
    {
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        vm.IsPromoCode = Utility.CheckForException(rList, this);
    }
}
