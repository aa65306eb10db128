/*
 * Holds the e-wallet list screen's state: the constructor sets the header and bar colour, and the
 * properties carry the bank's parsed answer, the wallet rows, a cache flag and the providers
 * shown. Only FooterHeight and WalletListDataSource notify the view.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.eWallet
{
    /// <summary>The e-wallet providers list (Wallet): the bank's answer to GetAllWallet and the providers shown.</summary>
    public class MWalletViewModel : ViewModelBase
    {
        private List<WalletListModal> walletListDataSource = new List<WalletListModal>();
        private double footerHeight;

        public MWalletViewModel()
        {
            HeaderText = BankFlexResx.label_ewallet;
            // The same blue as DefaultBrushColor, given as a hex string because
            // NavigationBackgroundColor is a string.
            NavigationBackgroundColor = "#0a3b7d";
        }

        public IList<BFDictionary<string, string>> ParsedResponse { get; set; }
        public IList<BFDictionary<string, string>> WalletList { get; set; }
        public bool IsFromCache { get; set; }
        public double FooterHeight { get => footerHeight; set => SetProperty(ref footerHeight, value); }
        /// <summary>
        /// SetProperty compares lists by reference, so adding to the current list raises no change;
        /// assign a new list to refresh the view.
        /// </summary>
        public List<WalletListModal> WalletListDataSource { get => walletListDataSource; set => SetProperty(ref walletListDataSource, value); }
    }
}
