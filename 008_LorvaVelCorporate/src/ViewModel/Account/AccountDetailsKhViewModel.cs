/*
 * Carries the account-details header and navigation colours, plus an account number string that
 * notifies bound views on every change.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Account
{
    public class AccountDetailsKhViewModel : ViewModelBase
    {
        /// <summary>
        /// Read once at construction from the stored app property "AccountNumber". It blocks on
        /// .Result and stays null when the database lookup itself returns null.
        /// </summary>
        private string _AccountNumberText = AppUtility.GetDatabaseAsync("_AccountNumberText", 19).Result?.CheckAndRetrieveAppProperty("AccountNumber", "_AccountNumberText", 19);

        public AccountDetailsKhViewModel()
        {
            HeaderText = BankFlexResx.label_account_details;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }

        public string AccountNumberText
        {
            get { return _AccountNumberText; }
            set
            {
                _AccountNumberText = value;
                OnPropertyChanged("AccountNumberText");
            }
        }
    }
}
