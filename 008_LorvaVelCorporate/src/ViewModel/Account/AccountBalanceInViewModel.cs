/*
 * Sets the account-details header text and paints the navigation bar, its circle and outline, and
 * its text in dark blue and white.
 */
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Account
{
    public class AccountBalanceInViewModel : ViewModelBase
    {
        public AccountBalanceInViewModel()
        {
            HeaderText = BankFlexResx.label_account_details;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }
    }
}
