/*
 * Row data for choosing an account: display text, an optional number, currency symbol, currency
 * and currency name. Only IsRadioCheckedVisible raises PropertyChanged, so a list can move the
 * selected mark between rows after binding; the other properties are plain auto-properties.
 */
namespace LorvaVel.Corporate.Models
{
    public class InstantAccountModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Used by the IsRadioCheckedVisible setter, which passes its name explicitly.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public string BodyContent { get; set; }

        public bool isNumberVisible { get; set; }

        public string Number { get; set; }

        public string CurrencySymbol { get; set; }

        public string Currency { get; set; }

        public string CurrencyName { get; set; }

        private bool _IsRadioCheckedVisible;

        public bool IsRadioCheckedVisible
        {
            get { return _IsRadioCheckedVisible; }
            set
            {
                _IsRadioCheckedVisible = value;
                OnPropertyChanged("IsRadioCheckedVisible");
            }
        }

    }
}
