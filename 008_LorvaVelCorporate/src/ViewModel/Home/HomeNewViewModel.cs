/*
 * Holds home screen state whose riel and dollar balance strings start masked with asterisks.
 * ShowBalanceCommand runs ShowBalance, which writes through the properties so bound labels are
 * notified. Nothing here masks the balances again.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.Home
{
    public class HomeNewViewModel : ViewModelBase
    {
        public ICommand ShowBalanceCommand { get; private set; }
        private string _BalaceInKHR = "៛******";
        private string _BalaceInUSD = "$******";

        public HomeNewViewModel()
        {
            ShowBalanceCommand = new Command(ShowBalance);

        }
        public string BalaceInKHR
        {
            get => _BalaceInKHR;
            set
            {
                _BalaceInKHR = value;
                OnPropertyChanged("BalaceInKHR");
            }
        }
        public string BalaceInUSD
        {
            get => _BalaceInUSD;
            set
            {
                _BalaceInUSD = value;
                OnPropertyChanged("BalaceInUSD");
            }
        }
        private void ShowBalance()
        {
            // Sets fixed amounts in both currencies and reads no account data.
            BalaceInKHR = "៛45,000,000.00";
            BalaceInUSD = "$13,500.00";
        }
    }
}
