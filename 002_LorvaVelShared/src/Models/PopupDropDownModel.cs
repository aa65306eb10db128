using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// One option of a pop-up drop-down: the text shown, the value kept, and for account options
    /// the account number, currency and holder. IsVisible marks the selected option and raises
    /// PropertyChanged. The model also travels as the event argument of the drop-down's selection.
    /// </summary>
    public class PopupDropDownModel : EventArgs, INotifyPropertyChanged
    {
        public string OptionText { get; set; } = string.Empty;
        public string OptionValue { get; set; } = string.Empty;
        public string OptionCurrency { get; set; } = string.Empty;
        public string OptionIdentifier { get; set; }
        public string AccountNumber { get; set; } = string.Empty;
        public string Currency { get; set; } = string.Empty;
        public string AccountNumberForDisplay { get; set; } = string.Empty;
        public string AccountHolderName { get; set; } = string.Empty;
        public string MaidenName { get; set; } = string.Empty;
        public string SwiftBic { get; set; }
        public string SelectedKey { get; set; }
        public string DropDownText { get; set; }
        public object DropDownValue { get; set; }
        public object ObjDataValue { get; set; }

        /// <summary>The whole back-end row the option was made from, when a caller keeps it.</summary>
        public BFDictionary<string, string> SelectedItems { get; set; }

        private bool _isVisible;
        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public PopupDropDownModel()
        {
        }

        public PopupDropDownModel(string optionText, string optionValue)
        {
            OptionText = optionText;
            OptionValue = optionValue;
        }

        /// <summary>
        /// An account option: text (holder name), value, the "currency amount" text, then the
        /// account number (stored without spaces), its currency, display form and holder name.
        /// </summary>
        public PopupDropDownModel(string optionText, string optionValue, string optionCurrency, string accountNumber = null, string currency = null, string accountNumberForDisplay = "", string accountHolderName = "")
        {
            OptionText = optionText;
            OptionValue = optionValue;
            OptionCurrency = optionCurrency;
            AccountNumber = !string.IsNullOrEmpty(accountNumber) ? accountNumber.Replace(" ", "") : string.Empty;
            Currency = currency;
            AccountNumberForDisplay = accountNumberForDisplay;
            AccountHolderName = accountHolderName;
        }

        /// <summary>
        /// The option for one back-end row. An account row (1031 account number, 1033 currency,
        /// 1297 account name, 1584 balance) shows its name and keeps its number; any other row
        /// (billers) shows 1125 (name) and keeps 1126 (id). The row itself is kept in
        /// SelectedItems.
        /// </summary>
        public static PopupDropDownModel GetObj(BFDictionary<string, string> row)
        {
            string Field(string key) => row != null && row.TryGetValue(key, out var value) && value != null ? value : string.Empty;

            string accountNumber = Field("1031");
            if (string.IsNullOrEmpty(accountNumber))
            {
                return new PopupDropDownModel(Field("1125"), Field("1126")) { SelectedItems = row };
            }
            string currency = Field("1033");
            return new PopupDropDownModel(Field("1297"), accountNumber, (currency + " " + Field("1584")).Trim(), accountNumber, currency, accountNumber, Field("1297"))
            {
                SelectedItems = row
            };
        }
    }
}
