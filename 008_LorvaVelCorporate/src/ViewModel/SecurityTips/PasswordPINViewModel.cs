/*
 * Sets the header text from the localized label_PasswordPIN resource on construction; all other
 * behaviour comes from ViewModelBase.
 */
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.SecurityTips
{
    public class PasswordPINViewModel : ViewModelBase
    {
        #region Constructor
        public PasswordPINViewModel()
        {
            HeaderText = BankFlexResx.label_PasswordPIN;
        }
        #endregion
    }
}
