/*
 * Code-behind for a page that gathers a new fixed deposit: source account, currency, amount,
 * tenure, maturity option and promo code, all held in the view model vm. On appearing it hides
 * empty inner entries, attaches input behaviors and wires text-changed handlers, and each field
 * change ends in ValidateForm. When amount, term and source all have values, validation asks the
 * web service for interest and fees, and the reply fills vm's figures and a hash bundle. The
 * submit button validates again, fetches the allowed authorisation mechanisms, then either goes
 * straight to PIN entry or shows the authorisation overlay.
 */
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.FixedDepositSavings;
using LorvaVel.Corporate.Views.FixedDepositSavings;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Platform.DataExchange;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;

namespace LorvaVel.Corporate.Views.FixedDepositSavings;

public partial class FDSavingsNew : ContentPage
{
    /// <summary>
    /// Sets up the inner entries and handlers each time the page is shown, and loads accounts on
    /// the first pass.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // FindByName returns null when the control has no element of that name, and the pattern
        // match then skips the block. The entry stays hidden until the selected option has text.
        if(ddlDepositfrom.FindByName<CustomEntry>("customDropdown") is CustomEntry dpFrom)
        {
            if (string.IsNullOrEmpty(vm.DepositFromItemSelected.OptionText))
                dpFrom.IsVisible = false;
            dpFrom.Behaviors.Add(new EmptyEntryBehaviorNew());
        }

        if (ddlTransferCurrency.FindByName<CustomEntry>("customDropdown") is CustomEntry trCurr)
        {
            if (string.IsNullOrEmpty(vm.CurrencyItemSelected.OptionText))
                trCurr.IsVisible = false;
            trCurr.Behaviors.Add(new EmptyEntryBehaviorNew());
        }

        if(AmountEntry.FindByName<CustomEntry>("customAmount") is CustomEntry amt)
        {
            if (string.IsNullOrEmpty(vm.Amount.Value))
                amt.IsVisible = false;
            AmountWithDecimalPlacesBehaviorNew abehavior = new AmountWithDecimalPlacesBehaviorNew();
            amt.Behaviors.Add(abehavior);
        }

        if(PromoCode.FindByName<CustomEntry>("customText") is CustomEntry promo)
        {
            if (string.IsNullOrEmpty(vm.PromoCode.Value))
                promo.IsVisible = false;
            promo.Behaviors.Add(new EmptyEntryBehaviorNew());
        }

        // Accounts are requested only while isInitialized is false, so later appearances keep the
        // lists already loaded.
        if (isInitialized == false)
        {
            RetrieveAllAccountsForProduct();
        }
        // Removing each handler before adding it leaves one subscription per event however often
        // the page appears. Without this, a return to the page would run each handler once more
        // per text change.
        PromoCode.textChanged -= PromoCode_TextChanged;
        ddlDepositfrom.textChanged -= DdlFrom_TextChanged;
        ddlTransferCurrency.textChanged -= Entry_textChanged;
        PromoCode.textChanged += PromoCode_TextChanged;
        ddlDepositfrom.textChanged += DdlFrom_TextChanged;
        ddlTransferCurrency.textChanged += Entry_textChanged;
        // Resize lets the soft keyboard shrink the window instead of covering the lower fields.
        // The setting is app-wide, so OnDisappearing puts back Pan for other pages.
        Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Pan);
    }

    /// <summary>
    /// Focus loss on the amount runs the full validation, which can in turn start the fee request.
    /// </summary>
    public void AmountUnfocused()
    {
        ValidateForm();
    }

    private void PromoCode_TextChanged(object sender, EventArgs e)
    {
        // Removes any character that is not an ASCII letter, digit or whitespace; for example
        // "AB-12 c!" becomes "AB12 c", whose 6 characters are under 15, so it is flagged invalid.
        // An empty promo code leaves IsNotValid as it was, so the field is optional.
        Regex r = new Regex("[^a-zA-Z0-9\\s]");
        if(!string.IsNullOrEmpty(vm.PromoCode.Value))
        {
            if (r.IsMatch(vm.PromoCode.Value))
            {
                vm.PromoCode.Value = r.Replace(vm.PromoCode.Value.ToString(), string.Empty);
            }
            if (vm.PromoCode.Value.Length < 15)
            {
                vm.PromoCode.IsNotValid = true;
                return;
            }
            vm.PromoCode.IsNotValid = false;
        }
    }

    /// <summary>
    /// A new source account can change the currency and so the decimal places, which is why the
    /// amount is cleared and DecimalPlacesRequired is recomputed from the selected account's
    /// currency before validation.
    /// </summary>
    private void DdlFrom_TextChanged(object sender, EventArgs e)
    {
        vm.Amount.Value = string.Empty;
        // The unfocus is queued on the main thread, and only when the event did not come from the
        // amount entry itself.
        if (!(sender is FormattedAmountEntry))
        {
            if (AmountEntry.FindByName<CustomEntry>("customAmount") is CustomEntry customAmount)
            {
                Device.BeginInvokeOnMainThread(() => customAmount.Unfocus());
            }
        }
        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.DepositFromItemSelected.Currency);
        OnTextChange(sender, null);
    }

    /// <summary>
    /// Same path as DdlFrom_TextChanged, but the amount and decimal places are kept.
    /// </summary>
    private void Control_TextChanged(object sender, EventArgs e)
    {
        if (!(sender is FormattedAmountEntry))
        {
            if (AmountEntry.FindByName<CustomEntry>("customAmount") is CustomEntry customAmount)
            {
                Device.BeginInvokeOnMainThread(() => customAmount.Unfocus());
            }
        }
        OnTextChange(sender, null);
    }

    private void Entry_textChanged(object sender, EventArgs e)
    {
        OnTextChange(sender, null);
    }

    /// <summary>
    /// Both arguments are ignored; every text path ends in ValidateForm.
    /// </summary>
    private void OnTextChange(object sender, TextChangedEventArgs e)
    {
        ValidateForm();
    }

    /// <summary>
    /// A lone "." counts as empty, so it marks the amount invalid with a blank message. A non-empty
    /// amount is valid, and it requests fees only when the term and source also have values.
    /// </summary>
    public void ValidateAmount()
    {
        if (!string.IsNullOrEmpty(vm.Amount.Value) && vm.Amount.Value != ".")
        {
            vm.Amount.IsNotValid = false;
            if (!string.IsNullOrEmpty(vm.Amount.Value) && !string.IsNullOrEmpty(vm.DepositTerm.Value) && !string.IsNullOrEmpty(vm.DepositFrom.Value) && !string.IsNullOrEmpty(vm.Amount.Value))
            {
                getInterestFees();
            }
        }
        else
        {
            vm.Amount.IsNotValid = true;
            vm.Amount.ValidationMessage = "";
        }
    }

    /// <summary>
    /// Shows the loader and sends one dictionary. Tenure gets an "M" suffix ("12" gives "12M"). The
    /// maturity code is "1" for the first option text, "2" for the second and "3" for any other
    /// value. AccntNumberFrom must match an entry of AllAccountList, because First throws
    /// otherwise.
    /// </summary>
    public async void getInterestFees()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestMessage = [];
        BFDictionary<string, string> requestDic = [];
        requestDic["1017"] = "62";
        requestDic["1036"] = vm.Amount.Value;
        requestDic["1754"] = vm.TransferCurrency.Value;
        BFDictionary<string, string> tenureDict = [];
        tenureDict = vm.AllAccountList.Where(i => i["1031"].Equals(vm.AccntNumberFrom.Value)).First();
        requestDic["1078"] = vm.AccntNumberFrom.Value;
        requestDic["1569"] = vm.Tenure + "M";
        requestDic["1571"] = vm.MaturityOpt.Value.Equals(DraraRiaResx.maturity_option_1) ? "1" : vm.MaturityOpt.Value.Equals(DraraRiaResx.maturity_option_2) ? "2" : "3";
        requestDic["1253"] = "OPEN_FIXED_DEPOSIT";
        requestMessage.Add(requestDic);
        // The awaited reply goes to the result handler, which hides the loader on both branches.
        NativeMBGetFeeAndInterestRateForFixedDepositCreateResult(await AppUtility.WebServiceManager.NativeMBGetFeeAndInterestRateForFixedDepositCreateAsync(requestMessage));
    }

    /// <summary>
    /// Proceeds only when CheckForException accepts the reply. It then takes the one entry whose
    /// "1017" is "110"; SingleOrDefault gives null when there is none and throws when there are
    /// several. With no such entry, the interest and tax fields keep their earlier values.
    /// </summary>
    private void NativeMBGetFeeAndInterestRateForFixedDepositCreateResult(IList<BFDictionary<string, string>> rList)
    {
        var response = rList;
        if (Common.Utility.CheckForException(response, this))
        {
            feesDB = (response.Where(x => "110".Equals(x["1017"]))).ToList().SingleOrDefault();
            if(feesDB is not null)
            {
                vm.IntAmount.Value = feesDB["1539"];
                vm.Fees = feesDB["1213"];
                vm.WithHTax.Value = feesDB["1811"];
                vm.IntAfterTax.Value = feesDB["1213"];
                vm.TotalATax.Value = feesDB["1213"];
                vm.VatApplied = feesDB["1478"];
                // Dates arrive as yyyyMMdd and are shown as "MMM dd, yyyy". A blank deposit date
                // becomes empty, while the maturity date is always parsed, so a blank value there
                // throws FormatException.
                vm.DepositDate.Value = !string.IsNullOrEmpty(feesDB["1828"]) ? DateTime.ParseExact(feesDB["1828"], "yyyyMMdd", null).ToString("MMM dd, yyyy") : string.Empty;
                vm.MatureDate.Value = DateTime.ParseExact(feesDB["1570"], "yyyyMMdd", null).ToString("MMM dd, yyyy");
            }

            // The maturity amount is the amount rounded to 2 places, midpoint away from zero, plus
            // the interest. For example, 1000.125 rounds to 1000.13, and with interest 50 the
            // result is "1050.13". Convert uses the current culture.
            var transferAmount = Math.Round(Convert.ToDouble(vm.Amount.Value), 2, MidpointRounding.AwayFromZero);
            double calRate = Convert.ToInt32(vm.Tenure) / 12d;
            var intAmt =  Convert.ToDouble(vm.IntAmount.Value);
            vm.MatureAmount.Value = Convert.ToString(transferAmount + Convert.ToDouble(vm.IntAmount.Value));
            vm.strIntAmount = AppUtility.ConvertAmountToCurrencySpecific(vm.IntAmount.Value, vm.strCurrency);
            vm.strWithHTax = AppUtility.ConvertAmountToCurrencySpecific(vm.WithHTax.Value, vm.strCurrency);
            vm.strTotalATax = AppUtility.ConvertAmountToCurrencySpecific(vm.TotalATax.Value, vm.strCurrency);

            // The old bundle is cleared and replaced by a fresh "FIXED_DEPOSIT" bundle. CURRENCY
            // takes the first three characters of TransferCurrency, so a shorter value throws. The
            // bundle is serialised with '¶' into vm.Hash.
            HashBundle.Clear();
            HashBundle = new DataBundle("FIXED_DEPOSIT");
            HashBundle.Add("TAX_RATE", vm.SelectedRate.ToString());
            HashBundle.Add("CURRENCY", vm.TransferCurrency.Value.Substring(0, 3));
            HashBundle.Add("MATURITY_AMOUNT", vm.TotalATax.Value);
            HashBundle.Add("CUSTOMER_ID", "");
            HashBundle.Add("TENURE", vm.Tenure);
            HashBundle.Add("INTEREST_RATE", vm.IntRate.Value);
            HashBundle.Add("AMOUNT", vm.Amount.Value);
            vm.Hash = HashBundle.ToString('¶');

            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    /// <summary>
    /// ClassId on the tapped Frame selects the popup. Each case captures the screen as the popup's
    /// background, dims it with the black-with-opacity colour, shows the popup and sets the
    /// view-model flag. Any sender that is not a Frame closes the deposit popup instead.
    /// </summary>
    private async void btnOpenPopup_Clicked(object sender, EventArgs e)
    {
        if (sender is Frame frame)
        {
            var classid = frame.ClassId;
            switch (classid)
            {
                case "MaturityOption":
                    var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        MaturityPopUp.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                        MaturityPopUp.ImgBAr = img;
                        MaturityPopUp.IsVisible = true;
                        vm.IsMaturityPopUpOpen = true;
                    break;
                case "DepositFromDropDown":
                    var img1 = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        DepositPopUp.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                        DepositPopUp.ImgBAr = img1;
                        DepositPopUp.IsVisible = true;
                        vm.IsDepositPopUpOpen = true;
                    break;
                case "DepositTermDropDown":
                    var img2 = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        DepositTermPopUp.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                        DepositTermPopUp.ImgBAr = img2;
                        DepositTermPopUp.IsVisible = true;
                        vm.IsDepositPopUpOpen = true;
                    break;

            }
        }
        else
        {
            vm.IsPopUpDropDownOpen = false;
            DepositPopUp.IsVisible = false;
        }
    }

    /// <summary>
    /// Rebuilds the source-account dropdown and preselects the main account when there is one.
    /// DepositFromItemSelected must be non-null by the decimal-places step, since its Currency is
    /// read there.
    /// </summary>
    private void Populate()
    {
        vm.DepositItemsSource.Clear();
        vm.DepositItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList, DraraRiaResx.label_main_small_case, DraraRiaResx.label_account_small_case);

        if (vm.FromAccountList.Any(x => x.IsMainAccount.Equals(true)))
        {
            var accntNumber = vm.FromAccountList.Where(x => x.IsMainAccount.Equals(true)).FirstOrDefault().AccountNumber;
            vm.DepositFromItemSelected = vm.DepositItemsSource.Where(x => x.AccountNumber.Equals(accntNumber)).FirstOrDefault();
        }

        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.DepositFromItemSelected.Currency);
        int number_of_accounts = 0;
        vm.PaymentCurrencyItemsSource.Clear();
        // Each currency entry's "1043" value serves as both the text and the value of a dropdown
        // item.
        foreach (BFDictionary<string, string> currencyDB in vm.CurrencyList)
        {
            string accCurrency = currencyDB["1043"].ToString();
            vm.PaymentCurrencyItemsSource.Add(new PopupDropDownModel(accCurrency, accCurrency));
            number_of_accounts++;
        }

        // The count is of currencies, not accounts: the list is 176 high for exactly two items and
        // 232 for any other count, including zero.
        vm.CurrenyHeight = number_of_accounts == 2 ? 176 : 232;
    }


    /// <summary>
    /// _page is reset before validating, and only a valid form asks for the authorisation
    /// mechanisms.
    /// </summary>
    private void Button_Clicked(object sender, EventArgs e)
    {
        _page = null;
        if (ValidateForm())
        {
            GetAuthorisationMechanism();
        }
    }

    /// <summary>
    /// Requests the allowed authorisation mechanisms for the amount and payment currency. The
    /// product id comes from the Styles resource dictionary, and First again needs a matching
    /// account.
    /// </summary>
    private async void GetAuthorisationMechanism()
    {
        ObservableCollection<Dictionary<string, string>> nativeMBGetAuthorisationMechanismInputs = [];
        BFDictionary<string, string> nativeMBGetAuthorisationMechanismDictionary = [];
        nativeMBGetAuthorisationMechanismDictionary.Add("1017", "62");
        nativeMBGetAuthorisationMechanismDictionary["1253"] = "OPEN_DEPOSIT_ACCOUNT";
        nativeMBGetAuthorisationMechanismDictionary["1171"] = vm.Amount.Value;
        BFDictionary<string, string> tenureDb = vm.AllAccountList.Where(i => i["1031"].Equals(vm.AccntNumberFrom.Value)).First();
        nativeMBGetAuthorisationMechanismDictionary["1216"] = vm.PaymentCurrency.Value;
        nativeMBGetAuthorisationMechanismDictionary["1070"] = AppUtility.CurrentDate;
        nativeMBGetAuthorisationMechanismDictionary["1061"] = string.Empty;
        nativeMBGetAuthorisationMechanismDictionary["1309"] = "Y";
        nativeMBGetAuthorisationMechanismDictionary["1789"] = AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString();
        
        nativeMBGetAuthorisationMechanismInputs.Add(nativeMBGetAuthorisationMechanismDictionary);
        NativeMBGetAuthorisationMechanismResult(await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(nativeMBGetAuthorisationMechanismInputs));
    }

    /// <summary>
    /// Looks for the reply entry whose "1017" is "78" and splits its "1237" value on ';'. If no
    /// such entry exists, nothing further happens. If the exception check fails, input is
    /// re-enabled through IsInputTransparent.
    /// </summary>
    public void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<string, string>> rList)
    {
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        var response = rList;
        if (Common.Utility.CheckForException(response, this))
        {
            if (response.Any(x => x["1017"].Equals("78")))
            {
                BFDictionary<string, string> authDB = response.First(x => x["1017"].Equals("78"));
                var authorisationMechanisms = authDB["1237"].Split(';');
                // A list holding only "PIN" skips the overlay and goes straight to PIN entry with
                // "1827".
                if (authorisationMechanisms.Count() == 1 && authorisationMechanisms[0].Equals("PIN"))
                {
                    PerformPinAuthorisation("1827");
                    return;
                }
                else
                {
                    string currentAuthMech = vm.CurrentAuthorisationMechanism;
                    var DB = AppUtility.GetDatabaseAsync(nameof(NativeMBGetAuthorisationMechanismResult)).Result;
                    // When no mechanism is chosen yet, "1332" is picked if FP is offered and a
                    // fingerprint hash is stored for the lower-cased logon key. Otherwise "1827"
                    // is picked if PIN is offered, and in any other case the current value stays,
                    // even when it is empty.
                    if (string.IsNullOrWhiteSpace(currentAuthMech) && authorisationMechanisms.Contains("FP") && !string.IsNullOrEmpty(DB.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower(), nameof(NativeMBGetAuthorisationMechanismResult))))
                    {
                        currentAuthMech = "1332";
                    }
                    else if (string.IsNullOrWhiteSpace(currentAuthMech) && authorisationMechanisms.Contains("PIN"))
                    {
                        currentAuthMech = "1827";
                    }
                    // The overlay is shown on the main thread with a blurred screen capture, the
                    // chosen mechanism and the whole "78" entry as its bundle.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        AppUtility.DrarariaUtilityImpl?.HideLoader();
                        var capturedScreen = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                        authorisationMechanism.ImgBAr = capturedScreen;
                        authorisationMechanism.BlurImage = true;
                        authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                        authorisationMechanism.AuthorisationBundle = authDB;
                        authorisationMechanism.IsVisible = true;
                    });
                    return;
                }
            }
        }
        else
        {
            vm.IsInputTransparent = false;
        }
    }

    private void AuthorisationMechanism_LayoutChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Marks PIN as selected and stores the mechanism code, or empty for a blank one, before
    /// navigating to PIN entry.
    /// </summary>
    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        isPinSelected = true;

        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        NavigateToPin();
    }

    /// <summary>
    /// ValidateAmount runs first so Amount.IsNotValid is current before the button state is
    /// computed. The button is enabled, and true returned, only when source, amount and payment
    /// currency are all valid. Each call can also start a fee request through ValidateAmount.
    /// </summary>
    private bool ValidateForm()
    {
        ValidateAmount();
        vm.DepositFrom.IsNotValid = (string.IsNullOrEmpty(vm.DepositFrom.Value));
        vm.PaymentCurrency.IsNotValid = (string.IsNullOrEmpty(vm.PaymentCurrency.Value));
        vm.IsButtonEnable = !vm.DepositFrom.IsNotValid && !vm.Amount.IsNotValid && !vm.PaymentCurrency.IsNotValid;
        return vm.IsButtonEnable;
    }
}
