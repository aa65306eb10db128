/*
 * Backs a personalization screen. The constructor sets the header text, the navigation colour and
 * a logout command, and two privilege collections are exposed for binding with change
 * notification. Logout asks for confirmation on the main thread. On yes, it waits on the app
 * database task and then hands PerformNavigations to the PIN verification flow as the callback
 * that goes home. IsNotImplementedAlertsEnabled writes its new value into the app property store
 * on every set before it raises the change notice.
 */
using System;
using System.Runtime.CompilerServices;
using LorvaVel.Shared;
using System.Windows.Input;
using LorvaVel.Shared.Resources;
using System.Collections.Generic;

using LorvaVel.Corporate.Common;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared.Data;
using system = System;
namespace LorvaVel.Corporate.ViewModel.Personalization
{
    public class PersonalizationViewModel : ViewModelBase
    {
        #region CONSTRUCTORS
        public PersonalizationViewModel()
        {
            HeaderText = BankFlexResx.label_personalization;
            NavigationBackgroundColor = "#0a3b7d";
            LogoutCommand = new Command(Logout);
        }
        #endregion

        #region AVAILABLE PROPERTIES
        public ICommand LogoutCommand { get; private set; }

        /// <summary>
        /// The privilege list is offered in two forms. The observable one lets a bound list react
        /// to adds and removes. Replacing either whole collection raises a property change so
        /// bindings pick up the new instance.
        /// </summary>
        private ObservableCollection<BoxImageModel> _itemCollectionOfPrivileges = new ObservableCollection<BoxImageModel>();
        public ObservableCollection<BoxImageModel> ItemCollectionOfPrivileges
        {
            get { return _itemCollectionOfPrivileges; }
            set { _itemCollectionOfPrivileges = value; OnPropertyChanged("ItemCollectionOfPrivileges"); }
        }

        private List<BoxImageModel> _ListCollectionOfPrivileges = new List<BoxImageModel>();
        public List<BoxImageModel> ListCollectionOfPrivileges
        {
            get { return _ListCollectionOfPrivileges; }
            set { _ListCollectionOfPrivileges = value; OnPropertyChanged("ListCollectionOfPrivileges"); }
        }

        #endregion

        #region AVAILABLE METHODS

        private void Logout()
        {
            // The alert is shown from the main thread because it touches UI, and the dialog result
            // decides whether logout proceeds. Answering no leaves everything as it was.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (await ((Page)LorvaVel.Shared.AppUtility.AppShell).DisplayAlert(AppUtility.GetResouceValueForChannel("main_application_label_name"), BankFlexResx.logout_message,
                    BankFlexResx.label_yes, BankFlexResx.label_no))
                {
                    // Blocks on the database task and discards the result, so the database has
                    // been obtained before PIN verification is started.
                    _ = AppUtility.GetDatabaseAsync().Result;
                    // The null-conditional call skips the navigation entirely when no utility
                    // implementation is set, and PerformNavigations is what the PIN flow calls
                    // back.
                    AppUtility.BankflexUtilityImpl?.NavigateToPinVerification(PerformNavigations, 1, "","Logout");
                }
            });
        }


        /// <summary>
        /// Ignores the otp, the authentication type and the error action, and always goes home.
        /// </summary>
        private void PerformNavigations(string otp, string authenticationType, Action onError)
        {
            GoToHome();
        }
        #endregion

        #region UNAVAILABLE PROPERTIES

        bool _IsNotImplementedAlertsEnabled;
        public bool IsNotImplementedAlertsEnabled
        {
            get
            {
                return _IsNotImplementedAlertsEnabled;
            }
            set
            {
                _IsNotImplementedAlertsEnabled = value;
                // Every set blocks on the database task and writes the flag under the same key as
                // the string "true" or "false". This happens even when the value has not changed,
                // so the stored value always follows the last assignment.
                var database = (AppUtility.GetDatabaseAsync().Result);
                if (value)
                {
                    database.CheckAndCreateOrUpdateAppProperty("IsNotImplementedAlertsEnabled", "true", "IsNotImplementedAlertsEnabled");
                }
                else
                {
                    database.CheckAndCreateOrUpdateAppProperty("IsNotImplementedAlertsEnabled", "false", "IsNotImplementedAlertsEnabled");
                }

                OnPropertyChanged("IsNotImplementedAlertsEnabled");
            }
        }

        bool _isMessageDisplayed;
        public bool isMessageDisplayed
        {
            get { return _isMessageDisplayed; }
            set
            {
                _isMessageDisplayed = value;
                OnPropertyChanged("isMessageDisplayed");
            }
        }
        #endregion

        /// <summary>Shows an alert over the given page, or over the shell when there is none.</summary>
        public Task DisplayAlert(ContentPage page, string title, string message, string cancel)
        {
            return (page ?? (Page)AppUtility.AppShell).DisplayAlert(title, message, cancel);
        }
    }
}
