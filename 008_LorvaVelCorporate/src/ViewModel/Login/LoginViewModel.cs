/*
 * Backs a login screen: user name and password holders, lists of login contract entries, and a
 * biometric login button. InitializeSecurityDropdown reads the device's biometric type into shared
 * AppUtility state, sets the button text, image and a supported-type code, then sets
 * IsBiometricButtonVisible. That setter copies the code into CurrentSecurityMechanism and sets
 * IsBiometricButtonEnabled, which picks button colours from the app's Colors resource dictionary.
 * EntryTappedCommand takes a control name from the view and either focuses the matching entry or
 * shows or hides the security-type popup, so ContentPage must be set first. Setters raise their
 * notification on every assignment, changed or not.
 */
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.Login
{
    /// <summary>
    /// Contains Logic
    /// </summary>
    /// 
    public class LoginViewModel : ViewModelBase
    {
        public string LoginLogo { get => _LoginLogo; set { _LoginLogo = value; OnPropertyChanged(nameof(LoginLogo)); } }
        public string HotlineNumber
        {
            get { return _HotlineNumber; }
            set
            {
                _HotlineNumber = value;
                OnPropertyChanged(nameof(HotlineNumber));
            }
        }
        /// <summary>
        /// Kept separately from loginContractUserObs, and nothing here copies one into the other,
        /// so code that fills one must also fill the other if both are bound.
        /// </summary>
        public List<LoginContractModel> LoginContractUser
        {
            get
            {
                return _LoginContractUser;
            }
            set
            {
                _LoginContractUser = value;
                OnPropertyChanged(nameof(LoginContractUser));
            }
        }

        public ObservableCollection<LoginContractModel> loginContractUserObs
        {
            get
            {
                return _loginContractUserObs;
            }
            set
            {
                _loginContractUserObs = value;
                OnPropertyChanged(nameof(loginContractUserObs));
            }
        }

        /// <summary>
        /// Starts as an empty LoginContractModel rather than null, so bindings to its members can
        /// read it before any entry is chosen.
        /// </summary>
        public LoginContractModel LoginContractUserItemSelected
        {
            get
            {
                return _LoginContractUserItemSelected;
            }
            set
            {
                _LoginContractUserItemSelected = value;
                OnPropertyChanged(nameof(LoginContractUserItemSelected));
            }
        }

        /// <summary>
        /// UserName.Value is read by the IsBiometricButtonVisible setter, so UserName must not be
        /// null when that property is set to true.
        /// </summary>
        public PropertyBase UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                _UserName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        public PropertyBase Password
        {
            get
            {
                return _Password;
            }
            set
            {
                _Password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public bool IsPasswordVisible { get => _IsPasswordVisible; set { _IsPasswordVisible = value; OnPropertyChanged(nameof(IsPasswordVisible)); } }
        public string BiometricText { get => _BiometricText; set { _BiometricText = value; OnPropertyChanged(nameof(BiometricText)); } }
        public string CurrentSecurityMechanism { get => _CurrentSecurityMechanism; set { _CurrentSecurityMechanism = value; OnPropertyChanged(nameof(CurrentSecurityMechanism)); } }
        public string SupportedBiometricType { get => _SupportedBiometricType; set { _SupportedBiometricType = value; OnPropertyChanged(nameof(SupportedBiometricType)); } }
        public string BiometricButtonText { get => _BiometricButtonText; set { _BiometricButtonText = value; OnPropertyChanged(nameof(BiometricButtonText)); } }
        /// <summary>
        /// Setting true copies SupportedBiometricType into CurrentSecurityMechanism and enables the
        /// button only when the user name has text. Setting false puts a fixed code into
        /// CurrentSecurityMechanism and leaves the enabled state as it was. The dependent
        /// properties raise their notifications before this one does.
        /// </summary>
        public bool IsBiometricButtonVisible { get => _IsBiometricButtonVisible;
            set {
                _IsBiometricButtonVisible = value;
                if (value)
                {
                    CurrentSecurityMechanism = SupportedBiometricType;
                    // Example: with UserName.Value null or "", the button ends up visible but
                    // disabled, and nothing here enables it when a name is typed later;
                    // IsBiometricButtonEnabled or this property must be set again.
                    if (!string.IsNullOrEmpty(UserName.Value))
                    {
                        IsBiometricButtonEnabled = true;
                    }
                    else
                    {
                        IsBiometricButtonEnabled = false;
                    }
                }
                else
                {
                    CurrentSecurityMechanism="1231";
                }
                OnPropertyChanged(nameof(IsBiometricButtonVisible));
            }
        }

        /// <summary>
        /// Each assignment looks up two colours by key in the Colors merged dictionary and casts
        /// them to Color, so those keys must exist and hold Color values. True gives the lipstick
        /// background with white text; false gives the whiteThree background with grey text.
        /// </summary>
        public bool IsBiometricButtonEnabled
        {
            get => _IsBiometricButtonEnabled;
            set
            {
                _IsBiometricButtonEnabled = value;
                if (value)
                {
                    BiometricButtonBGColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
                    BiometricButtonTextColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["white"];
                }
                else
                {
                    BiometricButtonBGColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["whiteThree"];
                    BiometricButtonTextColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["grey"];
                }
                OnPropertyChanged(nameof(IsBiometricButtonEnabled));
            }
        }

        public Color BiometricButtonBGColor { get => _BiometricButtonBGColor; set { _BiometricButtonBGColor = value; OnPropertyChanged(nameof(BiometricButtonBGColor)); } }
        public Color BiometricButtonTextColor { get => _BiometricButtonTextColor; set { _BiometricButtonTextColor = value; OnPropertyChanged(nameof(BiometricButtonTextColor)); } }
        public string BiometricImage { get => _BiometricImage; set { _BiometricImage = value; OnPropertyChanged(nameof(BiometricImage)); } }
        public ICommand EntryTappedCommand { get; private set; }

        private List<LoginContractModel> _LoginContractUser = new List<LoginContractModel>();

        private ObservableCollection<LoginContractModel> _loginContractUserObs = new ObservableCollection<LoginContractModel>();

        private LoginContractModel _LoginContractUserItemSelected = new LoginContractModel();

        private PropertyBase _UserName = new PropertyBase();
        private PropertyBase _Password = new PropertyBase();

        private bool _IsPasswordVisible = true;

        /// <summary>
        /// These starting colours match the look that IsBiometricButtonEnabled = false sets, so the
        /// button appears disabled before InitializeSecurityDropdown runs. They are read during
        /// construction, so the Colors dictionary must be loaded before the view model is created.
        /// </summary>
        private Color _BiometricButtonBGColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["whiteThree"];
        private Color _BiometricButtonTextColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["grey"];

        public LoginViewModel()
        {
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        private string _LoginLogo;
        private string _HotlineNumber;
        private string _BiometricText;
        private string _CurrentSecurityMechanism;
        private string _SupportedBiometricType;
        private string _BiometricButtonText;
        private bool _IsBiometricButtonVisible;
        private bool _IsBiometricButtonEnabled;
        private string _BiometricImage;

        /// <summary>
        /// Null or empty names are ignored. The popup is looked up first because the ddlSecurity
        /// branch shows it and any other name hides it. The two text branches find the named
        /// wrapper control and then its inner customText entry, make that entry visible, and queue
        /// Focus on the main thread so it runs after the current work.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                var popup = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.PopupDropDown>("SecurityTypePopup");
                if (k == "txtUsername")
                {
                    // A control with this exact name must exist on ContentPage, since its inner
                    // entry is looked up through it.
                    LorvaVel.Corporate.Views.UserControls.EntryItemTextTransparent itemControl = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemTextTransparent>(k);
                    LorvaVel.Corporate.CustomControl.CustomEntryTransparent ce = itemControl.FindByName<CustomControl.CustomEntryTransparent>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                }
                else if (k == "txtPassword")
                {
                    LorvaVel.Corporate.Views.UserControls.EntryItemTextTransparent itemControl = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemTextTransparent>(k);
                    LorvaVel.Corporate.CustomControl.CustomEntryTransparent ce = itemControl.FindByName<CustomControl.CustomEntryTransparent>("customText");
                    if (ce != null)
                    {
                        ce.IsVisible = true;

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            ce.Focus();
                        });
                    }
                }
                else if (k == "ddlSecurity")
                {
                    if (popup != null)
                    {
                        LorvaVel.Shared.AppUtility.AppImpl.HideKeyboard();
                        popup.IsVisible = true;
                    }
                }
                else
                { popup.IsVisible = false; }
            }
        }

        /// <summary>
        /// To Initialize Security Dropdown on Login Return
        /// </summary>
        public void InitializeSecurityDropdown()
        {
            // Stores the device's biometric type in AppUtility.DeviceSupportedBiometricType so
            // other code that reads it sees the same value. Types "7", "8" and "9" each set the
            // button text and image unconditionally, but set SupportedBiometricType only when
            // ApplicableAuthenticationMechanisms, upper-cased, contains the matching token; any
            // other type sets nothing.
            LorvaVel.Shared.AppUtility.DeviceSupportedBiometricType = LorvaVel.Shared.AppUtility.InitialiseBiometricDetails();
            switch (LorvaVel.Shared.AppUtility.DeviceSupportedBiometricType)
            {
                case "7":
                    // Contains does a substring match after ToUpper, so "fp", or a longer token
                    // that holds FP, also counts. SupportedBiometricType is not cleared in this
                    // method, so a value from an earlier call stays when this test fails.
                    if (LorvaVel.Shared.AppUtility.ApplicableAuthenticationMechanisms.ToUpper().Contains("FP"))
                    {
                        SupportedBiometricType = "1332";
                    }
                    BiometricButtonText = LorvaVel.Shared.Resources.DraraRiaResx.login_with_fingerprint;
                    BiometricImage = "!";
                    break;
                case "8":
                    // Example: type "8" with mechanisms "pin,face" upper-cases to "PIN,FACE",
                    // which contains FACE, so SupportedBiometricType becomes "1651"; the button
                    // then becomes visible and CurrentSecurityMechanism becomes "1651".
                    if (LorvaVel.Shared.AppUtility.ApplicableAuthenticationMechanisms.ToUpper().Contains("FACE"))
                    {
                        SupportedBiometricType = "1651";
                    }
                    BiometricButtonText = LorvaVel.Shared.Resources.DraraRiaResx.login_with_faceid;
                    BiometricImage = @"""";
                    break;
                case "9":
                    if (LorvaVel.Shared.AppUtility.ApplicableAuthenticationMechanisms.ToUpper().Contains("BM"))
                    {
                        SupportedBiometricType = "1652";
                    }
                    BiometricButtonText = LorvaVel.Shared.Resources.DraraRiaResx.login_with_biometric;
                    BiometricImage = "!";
                    break;
            }
            IsBiometricButtonVisible = !string.IsNullOrEmpty(SupportedBiometricType);
        }

        public void SetColorForStatusBarOnBlur(string color = "")
        {
            // Android updates both the navigation background and the navigation circle colour, iOS
            // only the background, and any other platform nothing; the default empty string is
            // passed through unchanged.
            if (Device.RuntimePlatform == "Android")
            {
                NavigationBackgroundColor = color;
                NavigationCircleBackgroundColor = color;
            }
            else if (Device.RuntimePlatform == "iOS")
            {
                NavigationBackgroundColor = color;
            }
        }
    }
}
