/*
 * Backs a test page whose EntryTappedCommand receives a control name. For the debit amount
 * control, it shows the inner amount entry, clears the stroke of its enclosing Border, and focuses
 * the entry on the main thread.
 */
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Models;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.Login
{
    /// <summary>
    /// Contains Logic
    /// </summary>
    /// 
    public class TestPageViewModel : ViewModelBase
    {
        public ICommand EntryTappedCommand { get; private set; }

        public TestPageViewModel()
        {
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                // Any other name, and a null or empty one, does nothing.
                if (k == "txtDebitAmount")
                {
                    // A control named txtDebitAmount must exist on ContentPage, with an inner
                    // entry named customAmount.
                    LorvaVel.Corporate.Views.UserControls.EntryItemAmount itemControl = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>(k);
                    LorvaVel.Corporate.CustomControl.FormattedAmountEntry ce = itemControl.FindByName<CustomControl.FormattedAmountEntry>("customAmount");
                    var formBorder = itemControl.FindByName<Label>("lblCurrencySymbol");
                    if (ce != null)
                    {
                        ce.IsVisible = true;
                        // Depends on the page layout: the entry's fourth ancestor must be the
                        // Border whose stroke is made transparent when the entry is tapped.
                        var container = ce.Parent.Parent.Parent.Parent as Border;
                        var lblSymbol = (Label)((StackLayout)ce.Parent.Parent as StackLayout).Children[0];
                        container.Stroke = Colors.Transparent;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                }
            }
        }
    }

}
