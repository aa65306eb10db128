/*
 * Masks the stored email address and customer phone number so that only a set number of trailing
 * characters stay visible, then shows them on a page bound to its view model. Each query
 * application resets the status bar colour, but masking runs only until OnNavigatedTo sets the
 * view model's first-load flag and hides the loader, so values that are already masked are not
 * masked again.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;

namespace LorvaVel.Corporate.Setting;

public partial class ContactDetails : ContentPage, IQueryAttributable
{
	private ContactDetailsViewModel vm;
	public ContactDetails(ContactDetailsViewModel _vm)
	{
		InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
		BindingContext= vm;
	}
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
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
            BankflexUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        // Update StatusBar color dynamically
        try
        {
            // If the colour lookup fails because of a missing dictionary, a missing key or a wrong
            // type, the error is swallowed and the current colour stays.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }
    public void InitializeUIElement()
    {
        vm.EmailAddress.Value = AppUtility.EmailAddress;
        vm.MobileNumber.Value = AppUtility.CustomerPhoneNum;

        int unMaskedEmailCharacters = AppUtility.UnmaskedEmailCharacters;
        int unMaskedMobileCharacters = AppUtility.UnmaskedMobileCharacters;
        if (!string.IsNullOrEmpty(vm.EmailAddress.Value))
        {
            string[] emailPrefixSplit = vm.EmailAddress.Value.Split('@');
            vm.EmailAddress.Value = MaskedString(emailPrefixSplit[0], unMaskedEmailCharacters) + "@" + emailPrefixSplit[1];
        }
        else
        {
            vm.EmailAddress.Value ="-";
        }

        if (!string.IsNullOrEmpty(vm.MobileNumber.Value))
        {
            vm.MobileNumber.Value = MaskedString(vm.MobileNumber.Value, unMaskedMobileCharacters);
        }
        else
        {
            // An empty number shows this fixed placeholder instead of masked digits.
            vm.MobileNumber.Value = "XXXXXX0000";
        }

    }
    /// <summary>
    /// Keeps the last len characters and puts '*' in place of each earlier one, so a 10-digit
    /// number with len 4 gives six stars and then the last four digits. When len is at least the
    /// string's length, the result is an empty string.
    /// </summary>
    public string MaskedString(string str, int len)
    {
        if ((str.Length - len) > 0)
        {
            return string.Concat(Enumerable.Repeat("*", str.Length - len)) + str.Substring(str.Length - len, len);
        }
        return "";
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Tapping the page hides the keyboard only on iOS, and the tap does nothing on other
        // platforms.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            AppUtility.AppImpl.HideKeyboard();
        }
    }
}
