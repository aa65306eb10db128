/*
 * Holds the state of a loan review screen: formatted loan figures and dates as strings, a title
 * picker, mapped data dictionaries, a list of instalment records, an OTP id and a few visibility
 * flags. Picking a title goes through TitleItemSelected, which marks the chosen option visible in
 * TitleItemsSource, copies the option's text into Title and toggles the field label.
 */
using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Models;
using CommunityToolkit.Maui;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;


namespace LorvaVel.Corporate.ViewModel.Loan
{
    public class ReviewLoanViewModel: ViewModelBase
    {
       public ReviewLoanViewModel() 
        {      
            HeaderText =  BankFlexResx.label_laon_detail;
			NavigationBackgroundColor = "#0a3b7d";
        }


		private bool _isAmount;
		public bool isAmount { get { return _isAmount; } set { _isAmount = value; OnPropertyChanged("isAmount"); } }



		/// <summary>
		/// Starts true, so the button shows until something hides it; the other flags start false.
		/// </summary>
		bool _isButtonVisible = true;
		public bool IsButtonVisible
		{
			set { _isButtonVisible = value; OnPropertyChanged("IsButtonVisible"); }
			get { return _isButtonVisible; }
		}

		bool _IsPopUp;
		public bool IsPopUp
		{
			set { _IsPopUp = value; OnPropertyChanged("IsPopUp"); }
			get { return _IsPopUp; }
		}

		private bool _isPurposeOfTransfer;
		public bool isPurposeOfTransfer { get { return _isPurposeOfTransfer; } set { _isPurposeOfTransfer = value; OnPropertyChanged("isPurposeOfTransfer"); } }

		/// <summary>
		/// Created up front so that TitleItemSelected can assign Title.Value without a null check.
		/// </summary>
		PropertyBase _title = new PropertyBase();
		public PropertyBase Title
		{
			get { return _title; }
			set
			{
				_title = value;
				OnPropertyChanged("Title");
			}
		}

		ObservableCollection<PopupDropDownModel> _titleItemsSource = new ObservableCollection<PopupDropDownModel>();
		public ObservableCollection<PopupDropDownModel> TitleItemsSource
		{
			get { return _titleItemsSource; }
			set
			{
				_titleItemsSource = value;
				OnPropertyChanged("TitleItemsSource");
			}
		}

		PopupDropDownModel _titleItemSelected = new PopupDropDownModel();
		public PopupDropDownModel TitleItemSelected
		{
			get { return _titleItemSelected; }
			set
			{
				_titleItemSelected = value;
				// Runs before Title is written, so the list's visibility marks already follow the
				// new choice. The setter expects a non-null value, since OptionText is read from
				// it on the next line.
				UpdateTitleList(value);
				Title.Value = value.OptionText;
				// Reads the field, which is the same object that Title returns. Null, empty or
				// whitespace text hides the field label; any other text shows it.
				this.IsFieldLabelVisible = string.IsNullOrWhiteSpace(_title.Value) ? false : true;
				OnPropertyChanged("TitleItemSelected");
			}
		}

		/// <summary>
		/// Marks each option whose OptionValue equals the chosen one as visible and hides every
		/// other option, then assigns a new collection so the view redraws. Example: with values A,
		/// B and C and B chosen, the flags become false, true and false. A null choice, or a value
		/// that is not in the list, changes nothing.
		/// </summary>
		private void UpdateTitleList(PopupDropDownModel ci)
		{
			if (ci != null)
			{
				if (TitleItemsSource.Any(x => x.OptionValue == ci.OptionValue))
				{
					// The new collection holds the same option objects, so the IsVisible changes
					// also show through the old collection; only the reassignment raises a
					// TitleItemsSource notification.
					var countries = new ObservableCollection<PopupDropDownModel>(TitleItemsSource);
					foreach (var country in countries)
					{
						country.IsVisible = ci.OptionValue.Equals(country.OptionValue) ? true : false;
					};
					TitleItemsSource = countries;
				}
			}
		}

		/// <summary>
		/// These string fields start empty rather than null, so bound labels show blank text until
		/// they are filled.
		/// </summary>
		string _txtMonthlyEMI = string.Empty;
		public string txtMonthlyEMI
		{
			get { return _txtMonthlyEMI; }
			set
			{
				_txtMonthlyEMI = value;
				OnPropertyChanged("txtMonthlyEMI");
			}
		}

		string _txtEMINumber = string.Empty;
		public string txtEMINumber
		{
			get { return _txtEMINumber; }
			set
			{
				_txtEMINumber = value;
				OnPropertyChanged("txtEMINumber");
			}
		}

		string _txtLoanAmount = string.Empty;
		public string txtLoanAmount
		{
			get { return _txtLoanAmount; }
			set
			{
				_txtLoanAmount = value;
				OnPropertyChanged("txtLoanAmount");
			}
		}

		string _txtLoanCurrency = string.Empty;
		public string txtLoanCurrency
		{
			get { return _txtLoanCurrency; }
			set
			{
				_txtLoanCurrency = value;
				OnPropertyChanged("txtLoanCurrency");
			}
		}

		string _txtInterest = string.Empty;
		public string txtInterest
		{
			get { return _txtInterest; }
			set
			{
				_txtInterest = value;
				OnPropertyChanged("txtInterest");
			}
		}

		string _txtTotalInterest = string.Empty;
		public string txtTotalInterest
		{
			get { return _txtTotalInterest; }
			set
			{
				_txtTotalInterest = value;
				OnPropertyChanged("txtTotalInterest");
			}
		}


		string _txtMonthlyInterest = string.Empty;
		public string txtMonthlyInterest
		{
			get { return _txtMonthlyInterest; }
			set
			{
				_txtMonthlyInterest = value;
				OnPropertyChanged("txtMonthlyInterest");
			}
		}

		string _txtTotalPayment = string.Empty;
		public string txtTotalPayment
		{
			get { return _txtTotalPayment; }
			set
			{
				_txtTotalPayment = value;
				OnPropertyChanged("txtTotalPayment");
			}
		}

		string _txtStartDate = string.Empty;
		public string txtStartDate
		{
			get { return _txtStartDate; }
			set
			{
				_txtStartDate = value;
				OnPropertyChanged("txtStartDate");
			}
		}

		string _txtPayOffDate = string.Empty;
		public string txtPayOffDate
		{
			get { return _txtPayOffDate; }
			set
			{
				_txtPayOffDate = value;
				OnPropertyChanged("txtPayOffDate");
			}
		}

		string _loanAmount = string.Empty;
		public string LoanAmount
		{
			get { return _loanAmount; }
			set
			{
				_loanAmount = value;
				OnPropertyChanged("LoanAmount");
			}
		}

		/// <summary>
		/// Unlike most properties here, this setter and the setters of MappedData and emiList raise
		/// no notification, so replacing these values does not refresh bindings.
		/// </summary>
		BFDictionary<string, string> _guestMAppedData = new BFDictionary<string, string>();
		public BFDictionary<string, string> GuestMappedData
		{
			get { return _guestMAppedData; }
			set
			{
				_guestMAppedData = value;
			}
		}

		BFDictionary<string, string> _mappedData =new BFDictionary<string, string> ();
		public BFDictionary<string, string> MappedData
		{
			get { return _mappedData; }
			set
			{
				_mappedData = value;
            }
		}
		List<transaction> _emiList = new List<transaction>();
		public List<transaction> emiList
		{
			get { return _emiList; }
			set
			{
				_emiList = value;

			}
		}
		string _OTPId = string.Empty;
		public string OTPId
		{
			get { return _OTPId; }
			set
			{
				_OTPId = value;
				OnPropertyChanged("OTPId");
			}

		}

	}
}
