/*
 * Sets HeaderText from the label_ewallet resource string when built; all other members come from
 * ViewModelBase.
 */
using LorvaVel.Shared.Resources;
using LorvaVel.Shared;
using LorvaVel.Corporate.CustomControl;

using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System.Windows;

using LorvaVel.Corporate.Models;

using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.EWallet
{
    public class EWalletReviewViewModel : ViewModelBase
    {
        public EWalletReviewViewModel()
        {
            HeaderText = DraraRiaResx.label_ewallet;
        }
    }
}
