/*
 * Drives the Western Union enquiry form, which holds the transfer control number and the
 * receiver's first and last name. Each field is a PropertyBase created up front.
 * EntryTappedCommand receives the name of the tapped row: for the three known rows it shows the
 * inner entry and moves focus to it, and for any other name it closes an open drop-down. Nothing
 * happens for a null or empty name.
 */
using System;
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Enum;

namespace LorvaVel.Corporate.ViewModel.Transfer.WesternUnionTransactionEnquiry
{
	/// <summary>
	/// Western union transaction enquiry view model.
	/// </summary>
	public class WesternUnionTransactionEnquiryViewModel : ViewModelBase
	{
		#region Public Property
		/// <summary>
		/// Assigned once in the constructor; the command parameter is the x:Name of the tapped row.
		/// </summary>
		public ICommand EntryTappedCommand { get; private set; }
		#endregion

		#region Private Variable
		/// <summary>
		/// Created at construction so that bindings to members of these objects have an instance to
		/// read from the start.
		/// </summary>
		PropertyBase _MTCN = new PropertyBase();
		PropertyBase _ReceiverFirstName = new PropertyBase();
		PropertyBase _ReceiverLastName = new PropertyBase();
		#endregion

		public WesternUnionTransactionEnquiryViewModel()
		{
			HeaderText = BankFlexResx.label_western_union_transaction_status;
			// The navigation colours are hex strings, a dark blue bar with white text.
			this.NavigationBackgroundColor = "#0a3b7d";
			this.NavigationTextColor = "#ffffff";
			EntryTappedCommand = new Command<string>(ProcessKeyTapped);
		}

		/// <summary>
		/// The three named branches run the same steps and differ only in the row name that is
		/// looked up.
		/// </summary>
		void ProcessKeyTapped(string k)
		{
			if (!string.IsNullOrEmpty(k))
			{
				if (k == "txtMTCN")
				{
					var customEntryItemText = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemText>(k);
					// Each row is an EntryItemText holding a CustomEntry named customText; the
					// lookup goes through the row's own name scope, not the page's.
					var customEntry = customEntryItemText.FindByName<LorvaVel.Corporate.CustomControl.CustomEntry>("customText");
					if (customEntry != null)
					{
						customEntry.IsVisible = true;
						// Focus is queued on the main thread, so it runs after the visibility
						// change, once the current handler has finished.
						Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
						{
							customEntry.Focus();
						});
					}
				}
				else if (k == "txtReceiverFirstName")
				{
					var customEntryItemText = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemText>(k);
					var customEntry = customEntryItemText.FindByName<LorvaVel.Corporate.CustomControl.CustomEntry>("customText");
					if (customEntry != null)
					{
						customEntry.IsVisible = true;
						Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
						{
							customEntry.Focus();
						});
					}
				}
				else if (k == "txtReceiverLastName")
				{
					var customEntryItemText = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemText>(k);
					var customEntry = customEntryItemText.FindByName<LorvaVel.Corporate.CustomControl.CustomEntry>("customText");
					if (customEntry != null)
					{
						customEntry.IsVisible = true;
						Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
						{
							customEntry.Focus();
						});
					}
				}
				else
				{
					// Any other non-empty name closes the drop-down; for example, a tapped
					// "ddlCountry" only sets IsPopUpDropDownOpen to false.
					this.IsPopUpDropDownOpen = false;
				}
			}

		}

		#region Public Variable

        /// <summary>
        /// Replacing the whole object notifies the view; changes inside the PropertyBase are not
        /// raised here.
        /// </summary>
        public PropertyBase MTCN
        {
            get { return _MTCN; }
            set
            {
                _MTCN = value;
                OnPropertyChanged("MTCN");
            }
        }

		public PropertyBase ReceiverFirstName
		{
			get { return _ReceiverFirstName; }
			set
			{
				_ReceiverFirstName = value;
				OnPropertyChanged("ReceiverFirstName");
			}
		}
		public PropertyBase ReceiverLastName
		{
			get { return _ReceiverLastName; }
			set
			{
				_ReceiverLastName = value;
				OnPropertyChanged("ReceiverLastName");
			}
		}

		#endregion
	}
}
