/*
 * Supports a loan operations screen: a header, the loan facts shown above the list, an
 * empty-result flag, an error message and a collection of transaction groups.
 * OperationalLoanTransactionModel is a group that is itself a List of LoanTransactionModel,
 * carrying a Heading and an Order; this is the shape that grouped list views enumerate.
 * LoanTransactionModel is one transaction row.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CommunityToolkit.Maui;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared.Resources;




namespace LorvaVel.Corporate.ViewModel.Loan
{
    public class LoanTransactionsViewModel : ViewModelBase
    {
        public LoanTransactionsViewModel()
        {
			HeaderText = BankFlexResx.label_loan_operation;
			NavigationBackgroundColor = "#0a3b7d";
        }

		/// <summary>
		/// These backing fields are public; assigning them directly skips the change notification.
		/// </summary>
		public bool _IsLoanTransactionResultEmpty;
		public string _ErrorMessage;
		private string _LoanAccountNumber;
		private string _Principal;
		private string _LoanNickName;
		private string _TotalPaidAmount;
		private string _MaturityDate;
		private string _SettlementAccountNumber;
		/// <summary>
		/// Initialised empty, so the list binds to an empty collection rather than null. Adding a
		/// group notifies through ObservableCollection, and replacing the collection notifies
		/// through ListItemCollection.
		/// </summary>
		private ObservableCollection<OperationalLoanTransactionModel> _ListItemCollection = new ObservableCollection<OperationalLoanTransactionModel>();
		public bool IsLoanTransactionResultEmpty
		{
			get { return _IsLoanTransactionResultEmpty; }
			set
			{
				_IsLoanTransactionResultEmpty = value;
				OnPropertyChanged("IsLoanTransactionResultEmpty");
			}
		}
		public string ErrorMessage
		{
			get { return _ErrorMessage; }
			set
			{
				_ErrorMessage = value;
				OnPropertyChanged("ErrorMessage");
			}
		}
		public string LoanAccountNumber
		{
			get { return _LoanAccountNumber; }
			set
			{
				_LoanAccountNumber = value;
				OnPropertyChanged("LoanAccountNumber");
			}
		}
		public string Principal
		{
			get { return _Principal; }
			set
			{
				_Principal = value;
				OnPropertyChanged("Principal");
			}
		}
		public string LoanNickName
		{
			get { return _LoanNickName; }
			set
			{
				_LoanNickName = value;
				OnPropertyChanged("LoanNickName");
			}
		}
		public string TotalPaidAmount
		{
			get { return _TotalPaidAmount; }
			set
			{
				_TotalPaidAmount = value;
				OnPropertyChanged("TotalPaidAmount");
			}
		}
		public string MaturityDate
		{
			get { return _MaturityDate; }
			set
			{
				_MaturityDate = value;
				OnPropertyChanged("MaturityDate");
			}
		}
		public string SettlementAccountNumber
		{
			get { return _SettlementAccountNumber; }
			set
			{
				_SettlementAccountNumber = value;
				OnPropertyChanged("SettlementAccountNumber");
			}
		}
		public ObservableCollection<OperationalLoanTransactionModel> ListItemCollection
		{
			get { return _ListItemCollection; }
			set
			{
				_ListItemCollection = value;
				OnPropertyChanged("ListItemCollection");
			}
		}
	}


	/// <summary>
	/// Items added to the group itself, through its List base, are separate from TransactionList.
	/// Filling one leaves the other unchanged, and TransactionList starts null.
	/// </summary>
	public class OperationalLoanTransactionModel : List<LoanTransactionModel>
    {
        public string Heading { get; set; }
        /// <summary>
        /// Order is only stored; nothing here sorts the groups by it.
        /// </summary>
        public int Order { get; set; }
        public List<LoanTransactionModel> TransactionList { get; set; }
    }


    public class LoanTransactionModel : System.ComponentModel.INotifyPropertyChanged
    {
        public string ProductName { get; set; }
        public string TransactionId { get; set; }
        public string TransactionDisplayDate { get; set; }
        public string AccountNumber { get; set; }
        public string Remarks { get; set; }
        public string Amount { get; set; }
        public Color AmountColor { get; set; }
        /// <summary>
        /// AmountToDisplay is kept apart from Amount, and neither is derived from the other;
        /// AmountColor is likewise set by the caller.
        /// </summary>
        public string AmountToDisplay { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged only when called, and the auto-properties above never call it. If
        /// the name is omitted, CallerMemberName supplies it.
        /// </summary>
        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
   
}
