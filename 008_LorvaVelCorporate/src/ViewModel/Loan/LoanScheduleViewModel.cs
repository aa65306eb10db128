/*
 * Backs the all-payment-schedule loan screen: it sets the header and the navigation bar colour,
 * and exposes the schedule rows, an account number, an empty-result flag and an error message for
 * the view to bind.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using CommunityToolkit.Maui;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Shared.Resources;



namespace LorvaVel.Corporate.ViewModel.Loan
{ 
    public class LoanScheduleViewModel : ViewModelBase
    {
        public LoanScheduleViewModel() 
        {      
            HeaderText =  BankFlexResx.label_all_payment_schedule;
            NavigationBackgroundColor = "#0a3b7d";
        }
		/// <summary>
		/// These backing fields are public. Writing them directly bypasses the change notification
		/// that their properties raise.
		/// </summary>
		public bool _IsLoanScheduleResultEmpty;
		public string _ErrorMessage;
		/// <summary>
		/// Starts as an empty collection, so the list never binds to null. Add and Remove on it
		/// notify through ObservableCollection, while replacing it notifies through
		/// LoanScheduleList.
		/// </summary>
		public ObservableCollection<LoanScheduleModel> _LoanScheduleList = new ObservableCollection<LoanScheduleModel>();
		public ObservableCollection<LoanScheduleModel> LoanScheduleList
		{
			get { return _LoanScheduleList; }
			set
			{
				_LoanScheduleList = value;
				OnPropertyChanged("LoanScheduleList");
			}
		}
		public bool IsLoanScheduleResultEmpty
		{
			get { return _IsLoanScheduleResultEmpty; }
			set
			{
				_IsLoanScheduleResultEmpty = value;
				OnPropertyChanged("IsLoanScheduleResultEmpty");
			}
		}
		private string _AccountNumber;
		public string AccountNumber
		{
			get { return _AccountNumber; }
			set
			{
				_AccountNumber = value;
				OnPropertyChanged("AccountNumber");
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
    }
	
}
