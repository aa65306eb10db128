/*
 * Backs an activation page that takes an account number, a customer number and a phone number. The
 * page sets the header, navigation colours and a completion-screen flag, and adds a top margin on
 * notched iOS devices. Its tap command takes a field name, finds that EntryItemText on
 * ContentPage, makes the inner "customText" CustomEntry visible and focuses it. ContentPage must
 * be assigned before any tap, because every lookup goes through it.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using LorvaVel.Shared;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.ViewModel.Activate;

public class AccountCIDViewModel : ViewModelBase
{
    public string AccountNumberValue = "0000111122223";
    public string PhoneNumberValue = "0970000000";

    public AccountCIDViewModel()
    {
        EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        NavigationBackgroundColor = "#0a3b7d";
        NavigationTextColor = "#FFFFFF";

        // Set before HeaderText and the margin; the base class decides what this flag changes.
        IsCompletionScreen = true;

        HeaderText = AppUtility.GetResouceValueForChannel("label_activate_app");
        // On notched iOS devices, Thickness(0,30,0,0) pushes the content 30 units down from the
        // top.
        if(AppUtility.CurrentDevicePlatform.Equals("iOS") && AppUtility.IsiOSNotchDevice)
        {
            this.PostLogonDefaultThemeMargin = new Thickness(0,30,0,0);
        }
    }

    public ContentPage ContentPage { get; set; }

    public ICommand EntryTappedCommand { get; private set; }

    /// <summary>
    /// There is no await in this method, so it runs straight through. A null or empty key, or any
    /// name other than the three handled here, does nothing.
    /// </summary>
    private async void ProcessKeyTapped(string k)
    {
        if (!string.IsNullOrEmpty(k))
        {
            if (k == "txtAccountNo")
            {
                // The outer control is found by the tapped name, then the editable entry inside it
                // by the fixed name "customText".
                var txtAccountNo = ContentPage.FindByName<EntryItemText>(k);
                var ceTxtAccountNo = txtAccountNo.FindByName<CustomEntry>("customText");
                if (ceTxtAccountNo != null)
                {
                    ceTxtAccountNo.IsVisible = true;
                    // Focus goes through the main thread and runs after the entry has been made
                    // visible, since a hidden entry cannot take focus.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                     ceTxtAccountNo.Focus();
                    });
                }
            }
            else if (k == "txtCifNumber")
            {
                var txtCifNumber = ContentPage.FindByName<EntryItemText>(k);
                var ceCifNumber = txtCifNumber.FindByName<CustomEntry>("customText");
                if (ceCifNumber != null)
                {
                    ceCifNumber.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {

                        ceCifNumber.Focus();

                    });
                }

            }
            else if (k == "txtPhoneNumber")
            {
                var txtPhoneNumber = ContentPage.FindByName<EntryItemText>(k);
                var cePhoneNumber = txtPhoneNumber.FindByName<CustomEntry>("customText");
                if (cePhoneNumber != null)
                {
                    cePhoneNumber.IsVisible = true;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {

                        cePhoneNumber.Focus();

                    });
                }

            }
        }
    }

    #region

    /// <summary>
    /// Starts as the string "2"; the setter accepts any string and notifies the view.
    /// </summary>
    private string _activationmode = Convert.ToString(2);

    public string ActivateMode
    {
        get { return _activationmode; }
        set
        {
            _activationmode = value;
            OnPropertyChanged("ActivateMode");
        }
    }

    /// <summary>
    /// Each field is a PropertyBase starting as a new instance; account and phone also have a
    /// separate non-display counterpart, but the customer number does not.
    /// </summary>
    private PropertyBase _AccountNumber = new PropertyBase();

    public PropertyBase AccountNumber
    {
        get { return _AccountNumber; }
        set
        {
            _AccountNumber = value;
            OnPropertyChanged("AccountNumber");
        }
    }
    private PropertyBase _CifNumber = new PropertyBase();

    public PropertyBase CifNumber
    {
        get { return _CifNumber; }
        set
        {
            _CifNumber = value;
            OnPropertyChanged("CifNumber");
        }
    }

    private PropertyBase _PhoneNumber = new PropertyBase();

    public PropertyBase PhoneNumber
    {
        get { return _PhoneNumber; }
        set
        {
            _PhoneNumber = value;
            OnPropertyChanged("PhoneNumber");
        }
    }

    private PropertyBase _PhoneNumberNonDisplay = new PropertyBase();

    public PropertyBase PhoneNumberNonDisplay
    {
        get { return _PhoneNumberNonDisplay; }
        set
        {
            _PhoneNumberNonDisplay = value;
            OnPropertyChanged("PhoneNumberNonDisplay");
        }
    }
    private PropertyBase _AccountNumberNonDisplay = new PropertyBase();

    public PropertyBase AccountNumberNonDisplay
    {
        get { return _AccountNumberNonDisplay; }
        set
        {
            _AccountNumberNonDisplay = value;
            OnPropertyChanged("AccountNumberNonDisplay");
        }
    }
    #endregion
}
