using LorvaVel.Corporate.CustomControl;
using Microsoft.Maui;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
#if ANDROID
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Microsoft.Maui.Controls.Maps;
#endif
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using System.Windows;
using System.Dynamic;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.Graphics;


namespace LorvaVel.Corporate.ViewModel.EWallet
{
    public class EWalletSecretQuestionViewModal : ViewModelBase
    {

        public EWalletSecretQuestionViewModal()
        {
            HeaderText = DraraRiaResx.label_secret_question;
        }


    }
}
