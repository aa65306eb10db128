/*
 * Sets the list screen's header text from the localized security_tips resource when it is
 * constructed; it does nothing else.
 */
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.securityTips
{
    public class SecurityTipsListViewModel : ViewModelBase
    {
        #region Constructor
        public SecurityTipsListViewModel()
        {
            HeaderText = BankFlexResx.security_tips;                                  
        }
        #endregion
    }
}
