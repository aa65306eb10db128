/*
 * Builds the loan review from the application handed in under query key "2". It reads the amount,
 * currency, tenure and annual rate, works out an equal monthly instalment and a repayment
 * schedule, and fills the view model and the list. Confirming fetches the authorisation methods on
 * offer, and the one chosen comes back through Authorise. For OTP, Authorise first requests a
 * code, then opens the pad with Apply as its callback. Apply sends the whole application plus the
 * code and shows the bank's message on the popup, while otpId and SelectedAuthenticationType carry
 * state from Authorise to Apply.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Loan;

/// <summary>
/// What the review of a loan application needs and no piece holds: its view model, the application LoanForm02
/// hands on ("2") with its repayment schedule (monthly instalments at the rate asked), and the confirm: the
/// approval methods the bank offers, the PIN or OTP on the pad, then NativeMBPerformApplyForLoanAsync; the bank's
/// answer shows on the LoanApplied popup.
/// </summary>
public partial class ReviewLoan
{
    /// <summary>
    /// The constructor below replaces this instance with the one it is given.
    /// </summary>
    private readonly ReviewLoanViewModel vm = new ReviewLoanViewModel();
    /// <summary>
    /// Authorise sets this from the OTP response and Apply sends it; when the response has no
    /// matching row it keeps its earlier value.
    /// </summary>
    private string otpId = string.Empty;

    public ReviewLoan(ReviewLoanViewModel _vm) : this()
    {
        vm = _vm;
        vm.ContentPage = this;
        BindingContext = vm;
        // The PIN choice and the OTP choice both end in Authorise, which tells them apart by the
        // mechanism code.
        authorisationMechanism.PerformPinInvoke += Authorise;
        authorisationMechanism.PerformOTPInvoke += Authorise;
    }

    private void InitializeUIElement(Dictionary<string, object> query)
    {
        // With no query, or no BFDictionary under "2", the page keeps its empty fields.
        if (query == null || !query.TryGetValue("2", out var map) || map is not BFDictionary<string, string> application)
        {
            return;
        }
        vm.MappedData = application;
        var currency = application["1043"];
        string Amount(decimal value) => AppUtility.ConvertAmountToCurrencySpecific(value.ToString(System.Globalization.CultureInfo.InvariantCulture), currency);
        var principal = AppUtility.TryCastToDecimal(application["1036"]);
        // Tenure in years becomes months, so 2 with unit YEAR gives 24; any other unit counts as
        // months, and the cast drops any fraction.
        var months = (int)AppUtility.TryCastToDecimal(application["1636"]) * ("YEAR".Equals(application["2352"]) ? 12 : 1);
        // Turns the annual percent into a monthly fraction: 12 (% p.a.) / 1200 = 0.01.
        var rate = AppUtility.TryCastToDecimal(application["1290"]) / 1200m;
        // Annuity payment rounded to cents: 1000 at 0.01 over 12 months gives
        // 1000*0.01/(1-1.01^-12) ≈ 88.85; at a zero rate it is principal divided by months.
        var instalment = rate == 0 ? Math.Round(principal / months, 2) : Math.Round(principal * rate / (1 - (decimal)Math.Pow((double)(1 + rate), -months)), 2);
        var balance = principal;
        var totalInterest = 0m;
        var schedule = new List<transaction>();
        for (var month = 1; month <= months; month++)
        {
            var interest = Math.Round(balance * rate, 2);
            // The last month repays whatever balance is left, so rounding differences from earlier
            // rows end in a zero balance.
            var repaid = month == months ? balance : instalment - interest;
            balance -= repaid;
            totalInterest += interest;
            schedule.Add(new transaction
            {
                Paymentdate = DateTime.Today.AddMonths(month).ToString("MMM dd, yyyy", AppUtility.DEVICE_CULTURE),
                Principal = Amount(repaid), Interest = Amount(interest), Payment = Amount(repaid + interest), Balance = Amount(balance), Currency = currency,
            });
        }
        vm.emiList = schedule;
        emilist.ItemsSource = schedule;
        vm.txtMonthlyEMI = Amount(instalment);
        vm.txtLoanAmount = Amount(principal);
        vm.txtLoanCurrency = currency;
        vm.txtInterest = application["1290"] + " % p.a.";
        vm.txtTotalInterest = Amount(totalInterest);
        vm.txtTotalPayment = Amount(principal + totalInterest);
        // With no months the schedule is empty, and both dates stay empty.
        vm.txtStartDate = schedule.FirstOrDefault()?.Paymentdate ?? string.Empty;
        vm.txtPayOffDate = schedule.LastOrDefault()?.Paymentdate ?? string.Empty;
    }

    private async Task ConfirmApplication()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new Dictionary<string, string>
        {
            ["1017"] = "62", ["1253"] = "APPLY_FOR_LOAN", ["1171"] = vm.MappedData["1036"], ["1216"] = vm.MappedData["1043"],
        };
        var rows = await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // The authorisation popup appears only when the response passes the exception check and
        // holds a row of type "78".
        if (Utility.CheckForException(rows, this) && rows.FirstOrDefault(x => "78".Equals(x["1017"])) is { } authDB)
        {
            // The PIN, when offered, is the popup's default, as on the other forms.
            authorisationMechanism.CurrentAuthorisationMechanism = authDB["1237"].Split(';').Contains("PIN") ? "1827" : string.Empty;
            authorisationMechanism.AuthorisationBundle = authDB;
            authorisationMechanism.IsVisible = true;
        }
    }

    /// <summary>The PIN (1827) opens the pad; the OTP (1230) is sent first and the pad asks for it.</summary>
    private async void Authorise(string mechanism)
    {
        authorisationMechanism.IsVisible = false;
        // Apply sends this value as the chosen method.
        vm.SelectedAuthenticationType = mechanism;
        if ("1230".Equals(mechanism))
        {
            var request = new Dictionary<string, string> { ["1017"] = "62", ["1253"] = "APPLY_FOR_LOAN" };
            var rows = await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(new ObservableCollection<Dictionary<string, string>> { request });
            // If the OTP could not be generated, the pad is not opened.
            if (!Utility.CheckForException(rows, this))
            {
                return;
            }
            otpId = rows.FirstOrDefault(x => "166".Equals(x["1017"]))?["1232"] ?? otpId;
        }
        // Apply runs when the user submits the pad; on the PIN path otpId is empty unless an
        // earlier OTP set it.
        AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(Apply, 1, "", otpId);
    }

    private async void Apply(string code, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // Copies the whole application and adds the authorisation fields; the entered code goes
        // under both "1084" and "1626".
        var request = new Dictionary<string, string>(vm.MappedData)
        {
            ["1017"] = "62", ["2522"] = "2", ["1233"] = vm.SelectedAuthenticationType, ["1232"] = otpId, ["1084"] = code, ["1626"] = code,
        };
        var rows = await AppUtility.WebServiceManager.NativeMBPerformApplyForLoanAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(rows))
        {
            // Lets the pad react to the failure, and the page stays on the pad.
            onError?.Invoke();
            return;
        }
        // Back from the pad to the review, where the popup tells what the bank did with the application.
        await Navigation.PopAsync();
        loanPopUp.Message = rows.FirstOrDefault(x => x.ContainsKey("1062"))?["1062"] ?? string.Empty;
        // Hides the confirm button so the applied loan is not sent again from the review.
        vm.IsButtonVisible = false;
        vm.IsPopUp = true;
    }
}
