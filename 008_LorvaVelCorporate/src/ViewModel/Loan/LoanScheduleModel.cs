/*
 * Row model for one loan payment schedule entry, with amounts and dates as strings and AmountColor
 * as a ready Color for display.
 */
using Microsoft.Maui.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Loan
{
	public class LoanScheduleModel : System.ComponentModel.INotifyPropertyChanged 
	{
		public string AccountNumber { get; set; }
		public string PrincipalAmountDue { get; set; }
		public string InterestAmountDue { get; set; }
		public string TotalAmountDue { get; set; }
		public string ScheduleDate { get; set; }
		public string PaidAmount { get; set; }
		public string PrincipalBalance { get; set; }
		public string OverdueAmount { get; set; }
		public string Currency { get; set; }

		public Color AmountColor { get; set; }
		public string Status { get; set; }

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged only when called; the auto-properties above never call it. With
		/// no argument, CallerMemberName supplies the calling member's name, and the
		/// null-conditional call does nothing when nobody is subscribed.
		/// </summary>
		public void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}

}
