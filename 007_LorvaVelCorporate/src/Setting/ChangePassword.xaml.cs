using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Setting;

/// <summary>
/// Change password (from the settings' "SetPin" row, NavigateToPinChange): the current password and the new one twice,
/// sent as Settings.ChangePassword sends them (1080, 1668, 1669); the bank's refusal is shown on this page.
/// </summary>
public partial class ChangePassword : ContentPage
{
    private readonly ChangePasswordViewModel vm;

    public ChangePassword(ChangePasswordViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    private async void btnChangePassword_Clicked(object sender, EventArgs e)
    {
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new Dictionary<string, string> { ["1017"] = "62", ["1080"] = vm.OldPassword.Value, ["1668"] = vm.NewPassword.Value, ["1669"] = vm.ConfirmPassword.Value }
        };
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var response = await AppUtility.WebServiceManager.NativeMBChangePasswordAsync(request);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Common.Utility.CheckForException(response, this))
        {
            await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(Microsoft.Maui.ApplicationModel.AppInfo.Name, DraraRiaResx.msg_confirm_new_pin, DraraRiaResx.btnOk);
        }
    }
}
