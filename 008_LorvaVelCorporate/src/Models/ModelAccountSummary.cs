/*
 * Display data for one account card in an account summary list. It holds the account's identity,
 * amounts and currency as strings, colors for the bar and text, and a set of flags that show or
 * hide each option in the card's menu. None of the properties raise change notifications, so
 * values must be in place before a view binds to them.
 */
using Color = Microsoft.Maui.Graphics.Color;
using Style = Microsoft.Maui.Controls.Style;
namespace LorvaVel.Corporate.Models
{
    public class ModelAccountSummary
    {
        /// <summary>
        /// The flags from here through isAccountQrOptionVisble each control one menu option
        /// independently; nothing here keeps them consistent with IsMainAccount or IsAccountHidden.
        /// </summary>
        public bool MoreOptionVisible { get; set; }

        public Color LeftBarColor { get; set; }

        public bool isMainAccountOptionVisible { get; set; }

        public bool isHiddenAccountOptionVisble { get; set; }

        public bool isMenuVisble { get; set; }

        public bool isAccountStatementOptionVisble { get; set; }

        public bool isLoanScheduleOptionVisible { get; set; }

        public bool isLoanOperationOptionVisible { get; set; }

        public bool isAccountOperationOptionVisible { get; set; }

        public bool isMuteNotificationOptionVisble { get; set; }

        public bool isAccountQrOptionVisble { get; set; }

        public string AccountType { get; set; }

        public string AccountTypeDisplayName { get; set; }

        public string AccountName { get; set; }

        public string AccountNumber { get; set; }

        public string BankCode { get; set; }

        public string Amount { get; set; }

        public string balance { get; set; }

        public string AmountColor { get; set; }

        public string TextForeColor { get; set; }

        public string AvailableLimit { get; set; }

        public string Currency { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// A string, not the MAUI Style type that the alias at the top names.
        /// </summary>
        public string Style { get; set; }

        public bool IsMainAccount { get; set; }

        public bool IsAccountHidden { get; set; }

        public bool isBalanceVisible { get; set; }

        public bool isNotificationMuted { get; set; }

        public string AccountNumberforDisplay { get; set; }

        public string ProductName { get; set; }

        public string ProductType { get; set; }

        public string NotificationFontIcon { get; set; }

        public string NotificationFontIconColor { get; set; }

        public bool overdraftIndicator { get; set; }

        public string BlockedBalance { get; set; }

        public string BlockedCurrency { get; set; }
    }
}
