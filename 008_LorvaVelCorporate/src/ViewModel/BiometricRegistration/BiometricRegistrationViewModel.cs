/*
 * Holds the state for a first-time biometric registration screen: the user name and password as
 * PropertyBase wrappers, a cif value, the biometric kind, and the text and icon shown for it. The
 * constructor hides the back, settings, favourite and three-dot header items, sets a navigation
 * circle colour and a fixed header text, and wires EntryTappedCommand. Each bindable property
 * stores its value and raises a change notification under its own name; BiometricAuthType is a
 * plain auto-property and raises none.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.SessionManager;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.BiometricRegistration
{
    public class BiometricRegistrationViewModel : ViewModelBase
    {
        /// <summary>The biometric kind being registered (BiometricType as a byte).</summary>
        public byte BiometricAuthType { get; set; }
        public BiometricRegistrationViewModel()
        {
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
            isBackVisible = false;
            IsSettingIconVisible = false;
            IsFavouriteIconVisible = false;
            Is3DotsVisible = false;
            NavigationCircleBackgroundColor = "#00000000";
            // The header text is a literal string, not taken from the localized resources as the
            // bill payment view models do.
            HeaderText = "First Time Biometric Registration";
        }
              public ICommand EntryTappedCommand { get; private set; }

        private async void ProcessKeyTapped(string k)
        {
        }
        /// <summary>
        /// The credential fields are created as empty PropertyBase instances so a bound entry can
        /// write their Value straight away.
        /// </summary>
        PropertyBase _UserName = new PropertyBase();
        public PropertyBase UserName
        {
            get { return _UserName; }
            set
            {
                _UserName = value;
                OnPropertyChanged("UserName");
            }
        }


        string _cif = string.Empty;
        public string cif
        {
            get { return _cif; }
            set
            {
                _cif = value;
                OnPropertyChanged("cif");
            }
        }

        PropertyBase _Password = new PropertyBase();
        public PropertyBase Password
        {
            get { return _Password; }
            set
            {
                _Password = value;
                OnPropertyChanged("Password");
            }
        }
        /// <summary>
        /// BiometricText and BiometricIcon start null, unlike cif, which starts empty, so bindings
        /// show nothing until they are assigned.
        /// </summary>
        private string _BiometricText;
        public string BiometricText
        {
            get => _BiometricText;
            set
            {
                _BiometricText = value;
                OnPropertyChanged("BiometricText");
            }
        }
        private string _BiometricIcon;
        public string BiometricIcon
        {
            get => _BiometricIcon;
            set
            {
                _BiometricIcon = value;
                OnPropertyChanged("BiometricIcon");
            }
        }
    }
}
