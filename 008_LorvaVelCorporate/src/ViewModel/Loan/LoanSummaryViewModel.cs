/*
 * Holds the display values for one loan's detail screen; each value is a string that the caller
 * formats before assigning, and the view model does no parsing or arithmetic. The constructor sets
 * the header from a resource string and sets the navigation bar colour. Each property is a plain
 * store with a change notification under its own name, so the values are independent: setting
 * OutstandingAmount, for example, changes neither TotalPaidAmount nor PaidOff.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Shared.Resources;




namespace LorvaVel.Corporate.ViewModel.Loan
{
    public class LoanSummaryViewModel : ViewModelBase
    {
		public LoanSummaryViewModel()
		{
			HeaderText = BankFlexResx.label_laon_detail;
			// NavigationBackgroundColor takes a hex colour string; the other loan view models here
			// set the same value.
			NavigationBackgroundColor = "#0a3b7d";
		}
		/// <summary>
		/// Backing fields are read and written only through their properties below. All start null,
		/// so bound labels stay blank until they are set.
		/// </summary>
		private string _loanAccountNumber;
        private string _outStandingAmount;
		private string _principaAmount;
		private string _totalPaidAmount;
		private string _maturityDate;
		private string _paidOff;
		private string _interestRate;
		private string _nextPaymentDate;
		private string _SettlementAccountNumber;
		private string _LoanAccountType;
		private string _DrawDownDate;
		private string _InitialLoanAmount;
		private string _AmountDisbursed;
		private string _RemainingAmountDisbursed;
		private string _RepaymentFrequency;
		private string _purpose;
		private string _tenor;
		private string _NextRepaymentPrinciple;
		private string _NextRepaymentInterest;
		private string _OverdueAmount;
		private string _Overduedays;
		private string _LoanNickname;
		public string LoanAccountNumber
		{
			get { return _loanAccountNumber; }
			set
			{
				_loanAccountNumber = value;
				OnPropertyChanged("LoanAccountNumber");
			}
		}
		/// <summary>
		/// The property is OutstandingAmount but its field is _outStandingAmount. The notification
		/// uses the property's spelling, and that is the name a binding must use.
		/// </summary>
		public string OutstandingAmount
        {
            get { return _outStandingAmount; }
            set
            {
                _outStandingAmount = value;
                OnPropertyChanged("OutstandingAmount");
            }

        }
		/// <summary>
		/// PrincipaAmount is spelt this way in the property, the field and the notification string,
		/// so a binding path must match it letter for letter.
		/// </summary>
		public string PrincipaAmount
		{
			get { return _principaAmount; }
			set
			{
				_principaAmount = value;
                OnPropertyChanged("PrincipaAmount");
            }
		}
		public string TotalPaidAmount

		{
			get { return _totalPaidAmount; }
			set
			{
				_totalPaidAmount = value;
                OnPropertyChanged("TotalPaidAmount");
            }
		}
		public string MaturityDate
		{
			get { return _maturityDate; }
			set
			{
				_maturityDate = value;
                OnPropertyChanged("MaturityDate");
            }
		}
		public string PaidOff

		{
			get { return _paidOff; }
			set
			{
				_paidOff = value;
                OnPropertyChanged("PaidOff");
            }
		}
		public string InterestRate

		{
			get { return _interestRate; }
			set
			{
				_interestRate = value;
                OnPropertyChanged("InterestRate");
            }
		}
		public string NextPaymentDate

		{
			get { return _nextPaymentDate; }
			set
			{
				_nextPaymentDate = value;
                OnPropertyChanged("NextPaymentDate");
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
		public string LoanAccountType
		{
			get { return _LoanAccountType; }
			set
			{
				_LoanAccountType = value;
                OnPropertyChanged("LoanAccountType");
            }
		}
		public string DrawDownDate
		{
			get { return _DrawDownDate; }
			set
			{
				_DrawDownDate = value;
                OnPropertyChanged("DrawDownDate");
            }
		}
		public string InitialLoanAmount
		{
			get { return _InitialLoanAmount; }
			set
			{
				_InitialLoanAmount = value;
                OnPropertyChanged("InitialLoanAmount");
            }
		}
		public string AmountDisbursed
		{
			get { return _AmountDisbursed; }
			set
			{
				_AmountDisbursed = value;
                OnPropertyChanged("AmountDisbursed");
            }
		}
		/// <summary>
		/// InitialLoanAmount, AmountDisbursed and RemainingAmountDisbursed are stored separately;
		/// none is computed from the others, so the caller keeps them consistent.
		/// </summary>
		public string RemainingAmountDisbursed
		{
			get { return _RemainingAmountDisbursed; }
			set
			{
				_RemainingAmountDisbursed = value;
                OnPropertyChanged("RemainingAmountDisbursed");
            }
		}
		public string RepaymentFrequency
		{
			get { return _RepaymentFrequency; }
			set
			{
				_RepaymentFrequency = value;
                OnPropertyChanged("RepaymentFrequency");
            }
		}
		public string Purpose
		{
			get { return _purpose; }
			set
			{
				_purpose = value;
                OnPropertyChanged("Purpose");
            }
		}
		public string Tenor
		{
			get { return _tenor; }
			set
			{
				_tenor = value;
                OnPropertyChanged("Tenor");
            }
		}
		/// <summary>
		/// NextRepaymentPrinciple and NextRepaymentInterest are set independently; neither is
		/// derived from the other or from OutstandingAmount.
		/// </summary>
		public string NextRepaymentPrinciple
		{
			get { return _NextRepaymentPrinciple; }
			set
			{
				_NextRepaymentPrinciple = value;
                OnPropertyChanged("NextRepaymentPrinciple");
            }
		}
		public string NextRepaymentInterest
		{
			get { return _NextRepaymentInterest; }
			set
			{
				_NextRepaymentInterest = value;
                OnPropertyChanged("NextRepaymentInterest");
            }
		}
		public string OverdueAmount
		{
			get { return _OverdueAmount; }
			set
			{
				_OverdueAmount = value;
                OnPropertyChanged("OverdueAmount");
            }
		}
		/// <summary>
		/// Overduedays is a string, not a number, so the day count arrives already formatted and is
		/// shown as given.
		/// </summary>
		public string Overduedays
		{
			get { return _Overduedays; }
			set
			{
				_Overduedays = value;
                OnPropertyChanged("Overduedays");
            }
		}
		/// <summary>
		/// LoanNickname differs in case from LoanNickName in LoanTransactionsViewModel, so a view
		/// bound to both classes must use each class's own spelling.
		/// </summary>
		public string LoanNickname
		{
			get { return _LoanNickname; }
			set
			{
				_LoanNickname = value;
                OnPropertyChanged("LoanNickname");
            }
		}
	}
	
}
