/*
 * Code-behind for a page that creates or edits a beneficiary, built around a beneficiary-type
 * picker whose three options come from PopulateTemplateType. Changing the type validates the text,
 * clears account fields, and starts a web-service fetch of bank lists or country-specific field
 * definitions; results are applied on the main thread through the shared view model `vm` and the
 * cached `parsedResponseTemp`. The create button validates the form and builds `vm.PaymentMap`.
 * Creation then runs directly, or after OTP and PIN verification or biometric authorization, and
 * every one of these paths ends in PerformCreation. The create response either starts a second
 * step (CreateStep "2") or shows a success alert and refreshes the beneficiary list.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Microsoft.Maui.Controls.PlatformConfiguration;

namespace LorvaVel.Corporate.Favorites;

public partial class NewBeneficiary : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Rebuilds the first dynamic field from the cached country-specific records. It takes the
    /// first record whose "1017" is "174" and whose "1735" equals the upper-cased country, copies
    /// its label, placeholder, error text, max length, data type and mandatory flag into `vm`, and
    /// shows the BSB entry.
    /// </summary>
    private void CountryEntry_textChanged(object sender, EventArgs e)
    {

        // The settings are cleared before the lookup, so a country with no matching record ends
        // with blank settings rather than the previous country's.
        vm.LabelOne = string.Empty;
        vm.LabelOnePlaceholder = string.Empty;
        vm.LabelOneErrorMsg = string.Empty;
        vm.LabelOneMaxLen = string.Empty;
        vm.LabelOneDataType = string.Empty;
        vm.LabelIsOneMandatory = false;
        if (!string.IsNullOrEmpty(vm.Country.Value))
        {
            foreach (var item in parsedResponseTemp.Where(x => "174".Equals(x["1017"]) && x["1735"].Equals(vm.Country.Value.ToUpper())))
            {
                // The label is the placeholder text with the country value and underscores
                // stripped. For example, country "AU" and "2359" = "AU_BSB" give "BSB".
                vm.LabelOne = Convert.ToString(item["2359"]).Replace(vm.Country.Value, "").Replace("_", "");
                vm.LabelOnePlaceholder = Convert.ToString(item["2359"]);
                vm.LabelOneErrorMsg = item["2360"];
                vm.LabelOneMaxLen = item["1884"];
                vm.LabelOneDataType = item["2357"];
                vm.LabelIsOneMandatory = Convert.ToBoolean(item["2358"]);
                txtBeneficiaryBankBSB.IsVisible = true;
                break;
            }
        }
        else
        {
            txtBeneficiaryBankBSB.IsVisible = false;
        }
        // The arguments are not used by the handler; this only forces revalidation after the label
        // settings change.
        OnEntry_textChanged(sender, null);
    }

    private void OnEntry_textChanged(object sender, EventArgs e)
    {
        ValidateForm();
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Sets the application-wide Android soft-input mode back to Pan when the page is left.
        Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);
    }

    private void DdlBeneficiaryType_TextChanged(object sender, EventArgs e)
    {
        // Writing the old text back in Beneficiary_TextChanged raises TextChanged again. The flag
        // set there, before the write, makes that second event return here, so the account and
        // IBAN fields are not cleared just because an invalid entry was undone.
        if (isBeneficiaryTypeEnteredAlready == true)
        {
            isBeneficiaryTypeEnteredAlready = false;
            return;
        }
        // Refresh data
        vm.BeneficiaryAccountNumber.Value = string.Empty;
        vm.IbanNumber.Value = string.Empty;
        // Forwards to Beneficiary_TextChanged, which checks the text and loads data for the new
        // type, then the form is revalidated.
        Beneficiary_TextChanged(sender, e as TextChangedEventArgs);
        this.OnEntry_textChanged(sender, e);
    }

    private void Beneficiary_TextChanged(object sender, TextChangedEventArgs e)
    {
        // The sender must be a CustomEntry; any other sender makes this cast throw.
        CustomControl.CustomEntry selected = (CustomControl.CustomEntry)sender;
        // Text that matches no option text is undone by writing back the old text. The flag is set
        // before the write because the write raises TextChanged again.
        if (vm.BeneficiaryTypeItemsSource.FirstOrDefault(x => x.OptionText.Equals(e.NewTextValue)) == null)
        {
            isBeneficiaryTypeEnteredAlready = true;
            selected.Text = e.OldTextValue;
        }
        // Dispatches on the option value of the entry's current text, which may be the restored
        // old text. When that text matches no option either, the null value falls to the default
        // case and nothing loads. For example, "2037" loads bank data and limits the account entry
        // to DomesticBeneficiaryAccountLength characters.
        switch (vm.BeneficiaryTypeItemsSource.FirstOrDefault(x => x.OptionText.Equals(selected.Text))?.OptionValue)
        {
            case "1820":
                this.PopulateTransferData(vm.BeneficiaryTypeItemsSource.FirstOrDefault(x => x.OptionText.Equals(selected.Text)).OptionValue);
                SetMaxCharLength(txtBeneficiaryAccountNumber, Convert.ToString(AppUtility.BeneficiaryAccountLength));
                break;
            case "2037":
                this.PopulateTransferData(vm.BeneficiaryTypeItemsSource.FirstOrDefault(x => x.OptionText.Equals(selected.Text)).OptionValue);
                SetMaxCharLength(txtBeneficiaryAccountNumber, Convert.ToString(AppUtility.DomesticBeneficiaryAccountLength));
                break;
            case "1369":
                this.PopulateOverseasData(vm.BeneficiaryTypeItemsSource.FirstOrDefault(x => x.OptionText.Equals(selected.Text)).OptionValue);
                SetMaxCharLength(txtIbanNumber, Convert.ToString(AppUtility.InternationalBeneficiaryAccountLength));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Finds the inner entry named "customText" and sets Maxchar on its EmptyEntryBehaviorNew. A
    /// null or empty length leaves the limit unchanged. The First call throws when no such behavior
    /// is attached, and a non-numeric length throws in Convert.ToInt32.
    /// </summary>
    private void SetMaxCharLength(EntryItemText? control, string? maxLength)
    {
        var customEntry = control.FindByName<CustomControl.CustomEntry>("customText");
        if (customEntry != null && !string.IsNullOrEmpty(maxLength))
        {
            (customEntry.Behaviors.First(x => x is EmptyEntryBehaviorNew) as EmptyEntryBehaviorNew).Maxchar = Convert.ToInt32(maxLength);
        }
    }

    /// <summary>
    /// Shows the loader and requests the country-specific field definitions with fixed parameters.
    /// The result handler fills the country list and, outside edit mode, hides the loader.
    /// </summary>
    private async void PopulateOverseasData(string type)
    {
        Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);

        var parameters = new ObservableCollection<Dictionary<string, string>>();
        parameters.Add(new Dictionary<string, string> {
            { "1017", "62" },
            { "1253", "DOMESTIC_PAYMENT_SINGLE"}
        });
        NativeMBRetreiveSwiftCountrySpecificFieldResult(await AppUtility.WebServiceManager.NativeMBRetreiveSwiftCountrySpecificFieldAsync(parameters));
    }

    /// <summary>
    /// Acts only when CheckForException passes. The whole response is cached in
    /// `parsedResponseTemp` for the later lookups in CountryEntry_textChanged, and the "96" records
    /// become the country dropdown, with "1735" as text (empty if null) and "1734" as value.
    /// </summary>
    private void NativeMBRetreiveSwiftCountrySpecificFieldResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        if (Utility.CheckForException(parsedResponse))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                this.parsedResponseTemp = parsedResponse;
                var localBankList = parsedResponse.Where(x => "96".Equals(x["1017"]));
                var list = new ObservableCollection<PopupDropDownModel>();
                foreach (Dictionary<string, string> country in localBankList)
                {
                    list.Add(new PopupDropDownModel(country["1735"] ?? "", country["1734"])
                    {
                    });
                }
                vm.CountryItemsSource = list;

                // In edit mode PopulateEditData runs next, so hiding the loader is left out of
                // this branch.
                if (vm.IsEdit)
                {
                    this.PopulateEditData();
                }
                else
                {
                    Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
                }
            });
        }
    }

    private async void PopulateTransferData(string type)
    {
        Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);

        var parameters = new ObservableCollection<Dictionary<string, string>>();
        parameters.Add(new Dictionary<string, string> {
            { "1017", "62" },
            { "1253", "DOMESTIC_PAYMENT_SINGLE"}
        });
        NativeMBRetreiveBeneficiaryDataResult(await AppUtility.WebServiceManager.NativeMBRetreiveBeneficiaryDataAsync(parameters), type);
    }

    private void NativeMBRetreiveBeneficiaryDataResult(IList<BFDictionary<string, string>> rList, string picked)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        if (Utility.CheckForException(parsedResponse))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // In edit mode the saved map's "1253" value decides the branch instead of the
                // picked type. The values "1820", "2037" and "SETUP_ORDINARY_BENEFICIARY" all
                // build the local bank list; any other value only hides the loader.
                var type = vm.IsEdit ? _paymentMap["1253"] : picked;

                switch (type)
                {
                    case "1820":
                        PopulateLocalBankData(parsedResponse);
                        break;
                    case "SETUP_ORDINARY_BENEFICIARY":
                        PopulateLocalBankData(parsedResponse);
                        break;
                    case "2037":
                        this.PopulateLocalBankData(parsedResponse);
                        break;
                    default:
                        Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
                        break;
                }
            });
        }
    }

    /// <summary>
    /// Builds the bank dropdown from records with "1017" = "94", using "1316" as text and "1634" as
    /// value. With no such records the dropdown becomes empty and `vm.AllBeneficiaryList` keeps its
    /// earlier value.
    /// </summary>
    private void PopulateLocalBankData(IList<BFDictionary<string, string>> parsedResponse)
    {
        var list = new ObservableCollection<PopupDropDownModel>();

        if (parsedResponse.Any(x => "94".Equals(x["1017"])))
        {
            vm.AllBeneficiaryList = parsedResponse.Where(x => "94".Equals(x["1017"])).ToList();
            foreach (var bank in vm.AllBeneficiaryList)
            {
                list.Add(new PopupDropDownModel(bank["1316"]!, bank["1634"])
                {
                });
            }
        }
        vm.BeneficiaryBankItemsSource = list;

        if (vm.IsEdit)
        {
            PopulateEditData();
            // In edit mode, type "1820" with an account number goes on to GetBeneficiaryName, and
            // the loader is not hidden here. Every other case hides it at once.
            if (vm.BeneficiaryTypeItemSelected.OptionValue.Equals("1820") && !string.IsNullOrEmpty(vm.BeneficiaryAccountNumber.Value))
            {
                GetBeneficiaryName();
            }
            else
            {
                AppUtility.BankflexUtilityImpl.HideLoader();
            }
        }
        else
        {
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    /// <summary>
    /// The option values "1820", "2037" and "1369" are the values that the type, create and
    /// PerformCreation branches dispatch on.
    /// </summary>
    private void PopulateTemplateType()
    {
        var list = new ObservableCollection<PopupDropDownModel>();
        list.Add(new PopupDropDownModel(Shared.AppUtility.GetResouceValueForChannel("label_to_dalnevan_acct"), "1820")
        {
        });
        list.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.label_transfer_to_local_bank, "2037")
        {
        });
        list.Add(new PopupDropDownModel(Shared.Resources.BankFlexResx.label_to_overseas_bank_transfer, "1369")
        {
        });
        vm.BeneficiaryTypeItemsSource = list;
    }

    private void btnCreate_Clicked(object sender, EventArgs e)
    {
        // Returns unless EventDebouncer.ShouldBounce reports true for this button's Id, so
        // repeated taps are dropped.
        if (!EventDebouncer.ShouldBounce(((Microsoft.Maui.Controls.Button)sender).Id.ToString()))
        {
            return;
        }

        if (ValidateForm())
        {
            // The map builders set this flag through their out parameter. If the selected type
            // matches no case, it stays false and creation proceeds with the existing PaymentMap.
            bool isOtpValidationRequired = false;
            switch (vm.BeneficiaryTypeItemSelected.OptionValue)
            {
                case "1820":
                    vm.PaymentMap = (Dictionary<string, string>)CreatePaymentMap(out isOtpValidationRequired);
                    break;
                case "2037":
                    vm.PaymentMap = (Dictionary<string, string>)CreatePaymentMap(out isOtpValidationRequired);
                    break;
                case "1369":
                    vm.PaymentMap = (Dictionary<string, string>)CreateOverseasPaymentMap(out isOtpValidationRequired);
                    break;
            }

            // When an OTP is required nothing more happens here. Otherwise creation starts as step
            // "1" with no PIN, authentication type or error callback.
            if (!isOtpValidationRequired)
            {
                vm.CreateStep = "1";
                PerformCreation(null, null, null);
            }
        }
    }

    /// <summary>
    /// Requests an OTP with fixed parameters. The result handler stores the OTP id and opens PIN
    /// verification.
    /// </summary>
    private async void GenerateOTP()
    {
        Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);

        var parameters = new ObservableCollection<Dictionary<string, string>>();
        var param1 = new BFDictionary<string, string>();
        param1.Add("1017", "62");
        param1["1253"] = "INTER_ACCOUNT_TRANSFER";
        parameters.Add(param1);
        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(parameters));
    }

    /// <summary>
    /// nativeMBGenerateOTPResult
    /// </summary>
    /// <param name="rList"></param>
    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        if (!Utility.CheckForException(parsedResponse, page: this))
        {
            return;
        }
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Nativembgenerateotp
            if (parsedResponse.Any(x => x["1017"].Equals("166")))
            {
                // The OTP id comes from the first "166" record's "1232". Without such a record
                // `otpId` keeps its earlier value, and PIN verification opens either way.
                otpId = parsedResponse.FirstOrDefault(x => x["1017"].Equals("166"))["1232"];
            }
            NavigateToPin();
        });
    }

    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string key = string.Empty;
        // Stored on `vm` so that PerformCreation sends it as "1233".
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // Maps the mechanism code to its stored hash key; an unknown code leaves the key empty.
        switch (authorizationMechanism)
        {
            case "1651":
                key = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                key = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                key = AppUtility.UserBiometricHashKey;
                break;
        }
        bool isSuccessful = await vm.PerformFingerprintAuthentication(authorizationMechanism, key);
        // Only a successful check hides the mechanism picker and starts creation without a PIN; a
        // failed check does nothing further here.
        if (isSuccessful)
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    private void NavigateToPin()
    {
        // The returned page is kept so that NativeMBCreateBeneficiaryResult can report errors on
        // the PIN page instead of this one.
        _page = Shared.AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformNavigation, (byte)1, "", otpId);
    }

    /// <summary>
    /// Callback from PIN verification. The error callback is stored on `vm` for the create result
    /// to invoke on failure, and a non-empty OTP id from the PIN page replaces the one from
    /// GenerateOTP.
    /// </summary>
    private void PerformNavigation(string pinCode, string authenticationType, Action onError, string _otpId = null)
    {
        vm.OnError = onError;
        if (!string.IsNullOrEmpty(_otpId))
        {
            otpId = _otpId;
        }
        PerformCreation(pinCode, authenticationType, onError);
    }

    /// <summary>
    /// Method to complete authentication after completing auth mechanism settings
    /// </summary>
    public async void PerformCreation(string? pinCode, string? authenticationType, Action onError)
    {
        string key = string.Empty;

        Shared.AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);

        var parameters = new ObservableCollection<Dictionary<string, string>>();

        // This is the same dictionary object as `vm.PaymentMap`, so these writes persist into any
        // second-step call.
        Dictionary<string, string> parameter = vm.PaymentMap;
        parameter["1017"] = "62";
        parameter["1496"] = AppUtility.UserFingerprintHashKey;
        parameter["1654"] = AppUtility.UserFaceIdHashKey;
        parameter["1653"] = AppUtility.UserBiometricHashKey;
        parameter["1233"] = vm.SelectedAuthenticationType;
        parameter.Remove("1626");
        parameter["1232"] = otpId;

        // In edit mode "1253" is overwritten with the maintain key, which depends on whether the
        // type is overseas ("1369"). Otherwise it keeps the value written by the map builder.
        if (vm.IsEdit)
        {
            if (vm.BeneficiaryTypeItemSelected.OptionValue == "1369")
            {
                key = "MAINTAIN_OVERSEAS_BENEFICIARY";
            }
            else
            {
                key = "MAINTAIN_ORDINARY_BENEFICIARY";
            }
            parameter["1253"] = key;
        }

        parameter["1084"] = pinCode;
        // After these steps "1084" and "1626" hold the PIN and "1625" is empty, whatever the map
        // held before.
        parameter.Remove("1625");
        parameter["1626"] = pinCode;
        parameter["1625"] = string.Empty;
        parameter["2522"] = vm.CreateStep;

        parameters.Add(parameter);
        // The second record repeats "1253" and copies "1171" from the map's "1036". The dictionary
        // indexer throws KeyNotFoundException if "1036" is absent.
        var param1 = new BFDictionary<string, string>();
        param1.Add("1017", "166");
        param1["1253"] = parameter["1253"];
        param1["1171"] = this.vm.PaymentMap["1036"];
        param1["1216"] = string.Empty;
        param1["1070"] = string.Empty;
        param1["1061"] = string.Empty;
        param1["1309"] = "N";
        parameters.Add(param1);
        IList<BFDictionary<string, string>> response = new List<BFDictionary<string, string>>();
        // Overseas beneficiaries use a separate create call with the same parameter list.
        if (vm.BeneficiaryTypeItemSelected.OptionValue.Equals("1369"))
        {
            response = await AppUtility.WebServiceManager.NativeMBCreateOverseasBeneficiaryAsync(parameters);
        }
        else
        {
            response = await AppUtility.WebServiceManager.NativeMBCreateBeneficiaryAsync(parameters);
        }

        NativeMBCreateBeneficiaryResult(response);
    }

    /// <summary>
    /// nativeMBCreateBeneficiaryResult
    /// </summary>
    /// <param name="rList"></param>
    public void NativeMBCreateBeneficiaryResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        // Errors are reported on the PIN page when one was opened, else on this page. A "78"
        // record moves to step "2" and hands the response to ProcessCreateAuthResult.
        if (Utility.CheckForException(parsedResponse, page: _page ?? this))
        {
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                vm.CreateStep = "2";
                ProcessCreateAuthResult(parsedResponse);
            }
            else
            {
                Shared.AppUtility.BankflexUtilityImpl?.HideLoader();
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The alert text depends on edit versus create, and its OK action runs
                    // MoveToBeneficiaryList.
                    var displayMessage = vm.IsEdit ? Shared.Resources.BankFlexResx.beneficiary_update : Shared.Resources.BankFlexResx.beneficiary_success;
                    await Shared.AppUtility.BankflexUtilityImpl.ShowBankflexAlert(Shared.Resources.BankFlexResx.label_information, displayMessage, Shared.Resources.BankFlexResx.btnOk, null, MoveToBeneficiaryList);
                });
            }
        }
        else
        {
            MainThread.BeginInvokeOnMainThread(() =>
           {
               // OnError is null on paths that skip PIN verification, hence the null-conditional
               // call.
               vm.OnError?.Invoke();
           });
        }
    }

    private void MoveToBeneficiaryList(Request r)
    {
        // `.Result` blocks the calling thread until the database task completes.
        var result = AppUtility.GetDatabaseAsync().Result;
        // Both branches leave "BENEFICIARIES_AFTER_ACTION" set to "TRUE"; an existing value is
        // removed before the write.
        if (!string.IsNullOrWhiteSpace(result.CheckAndRetrieveAppProperty("BENEFICIARIES_AFTER_ACTION")))
        {
            result.CheckAndRemoveAppProperty("BENEFICIARIES_AFTER_ACTION");
            result.CheckAndCreateOrUpdateAppProperty("BENEFICIARIES_AFTER_ACTION", "TRUE");
        }
        else
        {
            result.CheckAndCreateOrUpdateAppProperty("BENEFICIARIES_AFTER_ACTION", "TRUE");
        }
        // Requests the full beneficiary list with "ALL" after the flag is stored.
        AppUtility.ServiceImpl?.GetBeneficiaryList("ALL");
    }
}
