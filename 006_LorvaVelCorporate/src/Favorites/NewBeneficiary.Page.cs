using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Favorites;

/// <summary>
/// What NewBeneficiary.xaml.cs calls and no piece of this app holds (the other pieces are other
/// apps' code): the constructor and query, the form check, the request maps of a local or
/// overseas beneficiary, the edit fill, and the step that follows the back end's approval methods.
/// </summary>
public partial class NewBeneficiary
{
    private NewBeneficiaryViewModel vm;
    private IList<BFDictionary<string, string>> parsedResponseTemp = new List<BFDictionary<string, string>>();
    private Dictionary<string, string> _paymentMap;
    internal string otpId = string.Empty;
    internal ContentPage _page;
    private bool isBeneficiaryTypeEnteredAlready;

    public NewBeneficiary(NewBeneficiaryViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
        // SetMaxCharLength sets the limit on the entries' EmptyEntryBehaviorNew.
        foreach (var field in new[] { txtBeneficiaryAccountNumber, txtIbanNumber })
            field.FindByName<CustomControl.CustomEntry>("customText")?.Behaviors.Add(new EmptyEntryBehaviorNew());
        PopulateTemplateType();
    }

    /// <summary>"153": the beneficiary to edit (PaymentTemplate's edit, MaintainAuthorization).</summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            if (query != null && query.TryGetValue("153", out var map) && map is Dictionary<string, string> edit && edit.Count > 0)
            {
                _paymentMap = edit;
                vm.IsEdit = true;
                var type = edit.GetValueOrDefault("1253");
                var option = type is "MAINTAIN_OVERSEAS_BENEFICIARY" or "SETUP_OVERSEAS_BENEFICIARY" ? "1369" : "1820";
                vm.BeneficiaryTypeItemSelected = vm.BeneficiaryTypeItemsSource.First(x => x.OptionValue == option);
            }
        }
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    private static bool Required(PropertyBase field)
    {
        field.IsNotValid = string.IsNullOrWhiteSpace(field.Value);
        return !field.IsNotValid;
    }

    /// <summary>The fields the chosen type needs are filled; each empty one is marked.</summary>
    private bool ValidateForm()
    {
        bool valid = vm.IsTypeSelected;
        vm.BeneficiaryType.IsNotValid = !vm.IsTypeSelected;
        if (vm.IsLocalTypeSelected)
        {
            valid &= Required(vm.BeneficiaryAccountNumber);
            valid &= Required(vm.BeneficiaryName);
            if (vm.IsLocalBankType)
                valid &= Required(vm.BeneficiaryBank);
        }
        else if (vm.IsOverseasTypeSelected)
        {
            valid &= Required(vm.IbanNumber);
            valid &= Required(vm.OverseasBeneficiaryName);
            valid &= Required(vm.Country);
            valid &= Required(vm.BankSwift);
            if (vm.LabelIsOneMandatory)
                valid &= Required(vm.BeneficiaryBankBSB);
        }
        vm.IsButtonEnable = valid;
        return valid;
    }

    /// <summary>A local beneficiary: this bank's account (1820) or another local bank's (2037).</summary>
    private Dictionary<string, string> CreatePaymentMap(out bool isOtpValidationRequired)
    {
        // The OTP or PIN is asked after the back end answers the approval methods (step 1).
        isOtpValidationRequired = false;
        var bank = vm.IsLocalBankType ? vm.BeneficiaryBankItemSelected : null;
        return new Dictionary<string, string>
        {
            ["1253"] = "SETUP_ORDINARY_BENEFICIARY",
            // The instruction being edited (the approvals' edit of one sent back), submitted again under its id.
            ["1439"] = _paymentMap?.GetValueOrDefault("1439") ?? string.Empty,
            ["1284"] = vm.IsLocalBankType ? "DOMESTIC_PAYMENT_SINGLE" : "TRANSFER_TO_SAME_BANK",
            ["1058"] = vm.BeneficiaryAccountNumber.Value ?? string.Empty,
            ["1051"] = vm.BeneficiaryName.Value ?? string.Empty,
            ["1634"] = bank?.OptionValue ?? string.Empty,
            ["1316"] = bank?.OptionText ?? string.Empty,
            ["2356"] = vm.IsLocalBankType ? string.Empty : AppUtility.BankBranchBIC ?? string.Empty,
            ["1675"] = vm.EmailAddress.Value ?? string.Empty,
            ["1067"] = vm.ForReference.Value ?? string.Empty,
            ["1036"] = string.Empty,
        };
    }

    /// <summary>An overseas beneficiary (1369): IBAN or account, name, address, country, SWIFT/BIC.</summary>
    private Dictionary<string, string> CreateOverseasPaymentMap(out bool isOtpValidationRequired)
    {
        isOtpValidationRequired = false;
        return new Dictionary<string, string>
        {
            ["1253"] = "SETUP_OVERSEAS_BENEFICIARY",
            // The instruction being edited (the approvals' edit of one sent back), submitted again under its id.
            ["1439"] = _paymentMap?.GetValueOrDefault("1439") ?? string.Empty,
            ["1284"] = "INTERNATIONAL_PAYMENTS",
            ["1058"] = vm.IbanNumber.Value ?? string.Empty,
            ["1051"] = vm.OverseasBeneficiaryName.Value ?? string.Empty,
            ["1386"] = vm.OverseasAddress.Value ?? string.Empty,
            ["1360"] = vm.CountryItemSelected?.OptionValue ?? string.Empty,
            ["1735"] = vm.Country.Value ?? string.Empty,
            // A SWIFT pick sends its BIC and its bank; an edit keeps the BIC it was handed.
            ["1460"] = vm.BankSwiftItemSelected?.SelectedItems != null ? vm.BankSwiftItemSelected.OptionValue : vm.BankSwift.Value ?? string.Empty,
            ["1459"] = vm.BankSwiftItemSelected?.SelectedItems?.GetValueOrDefault("1316") ?? vm.BeneficiaryBankName ?? string.Empty,
            ["1363"] = vm.BeneficiaryBankBSB.Value ?? string.Empty,
            ["1675"] = vm.EmailAddress.Value ?? string.Empty,
            ["1067"] = vm.ForReference.Value ?? string.Empty,
            ["1036"] = string.Empty,
        };
    }

    /// <summary>The beneficiary being edited, back into the form.</summary>
    private void PopulateEditData()
    {
        string Get(string k) => _paymentMap?.GetValueOrDefault(k) ?? string.Empty;
        if (vm.IsOverseasTypeSelected)
        {
            vm.IbanNumber.Value = Get("1058");
            vm.OverseasBeneficiaryName.Value = Get("1051");
            vm.OverseasAddress.Value = Get("1386");
            vm.BankSwift.Value = Get("1460");
        }
        else
        {
            // The approvals' edit (MaintainAuthorization.CreateBeneficiaryMap) hands the account under 1031.
            vm.BeneficiaryAccountNumber.Value = Get("1058") != "" ? Get("1058") : Get("1031");
            vm.BeneficiaryName.Value = Get("1051");
        }
        vm.EmailAddress.Value = Get("1675");
        vm.ForReference.Value = Get("1067");
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    /// <summary>The name this bank holds for the account being edited (own-bank beneficiaries).</summary>
    private async void GetBeneficiaryName()
    {
        var request = new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>
        {
            new Dictionary<string, string> { { "1017", "62" }, { "1031", vm.BeneficiaryAccountNumber.Value ?? string.Empty } }
        };
        var rows = await AppUtility.WebServiceManager.NativeMBGetBeneficiaryNameAsync(request);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var row = rows.FirstOrDefault(r => r.ContainsKey("1051"));
        if (row != null && Common.Utility.CheckForException(rows))
            vm.BeneficiaryName.Value = row["1051"];
    }

    /// <summary>
    /// Step 1 answered the approval methods ("78", 1237 e.g. "OTP;PIN"): an OTP is sent and its
    /// page asks for it, else the PIN page opens; the factor then goes with step 2 (PerformCreation).
    /// </summary>
    private void ProcessCreateAuthResult(IList<BFDictionary<string, string>> parsedResponse)
    {
        var authDB = parsedResponse.First(x => x["1017"].Equals("78"));
        var authMechs = authDB.GetValueOrDefault("1237", string.Empty).Split(';');
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (authMechs.Contains("OTP"))
        {
            vm.SelectedAuthenticationType = "1230";
            GenerateOTP();
        }
        else
        {
            vm.SelectedAuthenticationType = "1827";
            MainThread.BeginInvokeOnMainThread(NavigateToPin);
        }
    }
}
