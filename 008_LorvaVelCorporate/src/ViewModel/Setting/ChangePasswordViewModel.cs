/*
 * Backs the change-password view with three PropertyBase holders for the old, new and confirmation
 * passwords, plus a command that reveals and focuses a named text entry. The view passes a control
 * name as the command parameter, and ProcessKeyTapped looks that name up in the inherited
 * ContentPage, so ContentPage must be set before the command can run.
 */
using System;
using System.Windows.Input;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.Setting
{
    public class ChangePasswordViewModel : ViewModelBase
    {
        /// <summary>
        /// Each of the three holders starts as a new PropertyBase, so the view has an object to
        /// bind to at once. Assigning a new holder replaces the old one and raises the change
        /// notification.
        /// </summary>
        PropertyBase _oldPassword = new PropertyBase();

        public PropertyBase OldPassword
        {
            get { return _oldPassword; }
            set
            {
                _oldPassword = value;
                OnPropertyChanged(nameof(OldPassword));
            }
        }

        PropertyBase _newPassword = new PropertyBase();

        public PropertyBase NewPassword
        {
            get { return _newPassword; }
            set
            {
                _newPassword = value;
                OnPropertyChanged(nameof(NewPassword));
            }
        }

        PropertyBase _confirmPassword = new PropertyBase();

        public PropertyBase ConfirmPassword
        {
            get { return _confirmPassword; }
            set
            {
                _confirmPassword = value;
                OnPropertyChanged(nameof(ConfirmPassword));
            }
        }

        /// <summary>
        /// Created in the constructor as a Command&lt;string&gt;. A null or empty parameter does
        /// nothing.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        public ChangePasswordViewModel()
        {
            HeaderText = DraraRiaResx.label_change_password;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }


        /// <summary>
        /// Finds the EntryItemText named k on the page, then the CustomEntry named "customText"
        /// inside it, makes that entry visible and gives it focus.
        /// </summary>
        private void ProcessKeyTapped(string k)
        {
            if (!String.IsNullOrEmpty(k))
            {
                EntryItemText entryItemTextViewControl = ContentPage.FindByName<EntryItemText>(k);
                CustomEntry customNickNameEntry = entryItemTextViewControl.FindByName<CustomEntry>("customText");
                if (customNickNameEntry != null)
                {
                    customNickNameEntry.IsVisible = true;
                    // Focus is called through MainThread so that it runs on the UI thread,
                    // whichever thread executes the command.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {

                        { customNickNameEntry.Focus(); }
                    });
                }
            }
        }
    }
}
