/*
 * Bindable holder for one form field: its value, a display name, validation state and whether it
 * is enabled. Every setter stores the new value and raises PropertyChanged with the property's
 * name, even when the value has not changed, so a bound entry and its error text follow each
 * assignment.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.Models
{
	public class PropertyBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Starts as an empty string, so Value is never null until something assigns null to it.
        /// </summary>
        private string _value = string.Empty;
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }

        /// <summary>The name shown for the value (an account's nick name next to its number).</summary>
        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private string _validationMessage;
        public string ValidationMessage
        {
            get { return _validationMessage; }
            set
            {
                _validationMessage = value;
                OnPropertyChanged("ValidationMessage");
            }
        }

        /// <summary>
        /// Starts false, and ValidationMessage starts null; nothing here derives either from Value,
        /// so they change only when assigned.
        /// </summary>
        private bool _isNotValid = false;
        public bool IsNotValid
        {
            get { return _isNotValid; }
            set
            {
                _isNotValid = value;
                OnPropertyChanged("IsNotValid");
            }
        }

        /// <summary>
        /// A string with no default, unlike the bool IsNotValid.
        /// </summary>
        private string _isValidate;
        public string IsValidate
        {
            get { return _isValidate; }
            set
            {
                _isValidate = value;
                OnPropertyChanged("IsValidate");
            }
        }

        /// <summary>
        /// Fields start enabled.
        /// </summary>
        private bool _isEnabled = true;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
    }
}
