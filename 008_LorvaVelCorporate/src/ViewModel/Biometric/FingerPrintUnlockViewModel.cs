/*
 * Holds the text, image and radio check state for a biometric unlock screen. Every property setter
 * stores its value and then calls OnPropertyChanged with the property's name string. The one
 * command, RadioImageTapped, takes a string parameter that it ignores and flips IsRadioChecked, so
 * each tap toggles the state and sends the change through the setter.
 */
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.Biometric
{
    public class FingerPrintUnlockViewModel : ViewModelCommon
    {
        public FingerPrintUnlockViewModel()
        {           
            // The command is built in the constructor, so it exists before any view binds to it;
            // its string argument reaches RadioKeyTapped but is not used there.
            RadioImageTapped = new Command<string>(RadioKeyTapped);
        }

        public ICommand RadioImageTapped { get; private set; }

        private string _HeaderText;
        private string _BiometricImage;
        private string _UseBiometricButtonLabel;
        private string _UseWithoutBiometricButtonLabel;
        /// <summary>
        /// Starts false as the bool default, so the first tap sets it true.
        /// </summary>
        private bool _IsRadioChecked;

        private void RadioKeyTapped(string k)
        {
            // Going through the property rather than the field makes the change notification fire;
            // two taps bring it back to its starting value.
            IsRadioChecked = !IsRadioChecked;
        }

        public string HeaderText
        {
            get
            {
                return _HeaderText;
            }
            set
            {
                _HeaderText = value;
                // The string must match the property name exactly, or listeners keyed on that name
                // would miss the change; the other setters follow the same rule.
                OnPropertyChanged("HeaderText");
            }
        }

        public string BiometricImage
        {
            get
            {
                return _BiometricImage;
            }
            set
            {
                _BiometricImage = value;
                OnPropertyChanged("BiometricImage");
            }
        }

        public string UseBiometricButtonLabel
        {
            get
            {
                return _UseBiometricButtonLabel;
            }
            set
            {
                _UseBiometricButtonLabel = value;
                OnPropertyChanged("UseBiometricButtonLabel");
            }
        }

        public string UseWithoutBiometricButtonLabel
        {
            get
            {
                return _UseWithoutBiometricButtonLabel;
            }
            set
            {
                _UseWithoutBiometricButtonLabel = value;
                OnPropertyChanged("UseWithoutBiometricButtonLabel");
            }
        }

        public bool IsRadioChecked
        {
            get
            {
                return _IsRadioChecked;
            }
            set
            {
                _IsRadioChecked = value;
                OnPropertyChanged("IsRadioChecked");
            }
        }      
    }
}
