/*
 * Sets up a view model for this screen on construction: fixed navigation colours, the
 * completion-screen flag, and a header from the localized label_DevicePhone resource.
 */
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.SecurityTips
{
    public class DevicePhoneViewModel : ViewModelBase
    {
        #region Constructor
        public DevicePhoneViewModel()
        {
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#FFFFFF";
            IsCompletionScreen = true;
            HeaderText = BankFlexResx.label_DevicePhone;
        }
        #endregion
    }
}
