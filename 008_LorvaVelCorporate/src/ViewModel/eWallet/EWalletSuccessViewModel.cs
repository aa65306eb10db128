/*
 * Only the constructor is defined: it sets HeaderText from the label_ewallet_account_success
 * resource string, and all other state and behaviour come from ViewModelBase.
 */
using LorvaVel.Shared;
using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using System.Windows;
using System.Dynamic;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.EWallet
{
    public class EWalletSuccessViewModel : ViewModelBase
    {
        public EWalletSuccessViewModel()
        {
            HeaderText = DraraRiaResx.label_ewallet_account_success;
        }
    }
}
