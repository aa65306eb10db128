/*
 * Backs the transfer type menu. The constructor sets the localised header and the navigation bar
 * colour, and reads the same-bank transfer label through the channel-specific resource lookup.
 * GoToMore hands navigation back to the More menu.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer
{
    public class TransferListViewModel : ViewModelBase
    {
        string _SelectedTransfer;

        /// <summary>
        /// Starts as an empty list, so a binding reads zero rates rather than null until a caller
        /// assigns one.
        /// </summary>
        IList<BFDictionary<string, string>> _CommertialExchangeRates = new List<BFDictionary<string, string>>();

        /// <summary>
        /// Starts empty and is filled by the constructor from the key
        /// label_to_any_dalnevan_acct_transfer.
        /// </summary>
        string _SameBankTransferLabel = "";
        string _SameBankTransferIcon = IconFont.dalnevan_same_bank_transfer;

        public TransferListViewModel()
        {
            this.HeaderText = BankFlexResx.SCHEDULE_PAYMENT_TYPE_Transfer;
            // Colour given as a hex string in #RRGGBB form.
            this.NavigationBackgroundColor = "#0a3b7d";
            HeaderText = BankFlexResx.SCHEDULE_PAYMENT_TYPE_Transfer;
            SameBankTransferLabel = AppUtility.GetResouceValueForChannel("label_to_any_dalnevan_acct_transfer");
            SameBankTransferIcon = IconFont.dalnevan_same_bank_transfer;
        }

        public IList<BFDictionary<string, string>> CommertialExchangeRates
        {
            get { return _CommertialExchangeRates; }
            set
            {
                _CommertialExchangeRates = value;
                OnPropertyChanged("CommertialExchangeRates");
            }
        }

		public string SelectedTransfer
		{
			get => _SelectedTransfer;
			set
			{
				_SelectedTransfer = value;
				OnPropertyChanged("SelectedTransfer");
			}
		}


        public string SameBankTransferLabel
        {
            get { return _SameBankTransferLabel; }
            set
            {
                _SameBankTransferLabel = value;
                OnPropertyChanged("SameBankTransferLabel");
            }
        }

        /// <summary>Back to the More menu the transfer menu was opened from.</summary>
        public void GoToMore()
        {
            // The null-conditional call means nothing happens when no utility implementation is
            // registered.
            AppUtility.BankflexUtilityImpl?.PushOpenMore();
        }

        /// <summary>
        /// Already set from the field initialiser, and the constructor assigns the same icon again,
        /// which also raises the notification.
        /// </summary>
        public string SameBankTransferIcon
        {
            get { return _SameBankTransferIcon; }
            set
            {
                _SameBankTransferIcon = value;
                OnPropertyChanged("SameBankTransferIcon");
            }
        }

    }
}
