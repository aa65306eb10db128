/*
 * Only the constructor is defined, setting HeaderText from the label_ewallet_account_opening
 * resource string; every other member is inherited from ViewModelBase.
 */
using LorvaVel.Shared;

using Microsoft.Maui;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using System.Windows;
using System.Dynamic;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.EWallet
{
    public class EWalletViewModel : ViewModelBase
    {
        public EWalletViewModel()
        {
            HeaderText = DraraRiaResx.label_ewallet_account_opening;
        }
    }
}
