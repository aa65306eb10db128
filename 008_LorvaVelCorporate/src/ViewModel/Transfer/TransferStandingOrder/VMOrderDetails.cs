/*
 * Holds what a standing-order details screen displays, as bindable properties. Each setter stores
 * its value in a backing field and then raises OnPropertyChanged with the property's own name, so
 * bound views refresh. The constructor sets the header text from the resource class and the
 * navigation colours as hex strings. Values are kept exactly as given, with no parsing, formatting
 * or validation. Setting DetailModel does not fill in the separate string properties.
 */
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder
{
    /// <summary>
    /// No setter here updates any property other than its own, so whatever loads an order must
    /// assign each displayed value itself.
    /// </summary>
    public class VMOrderDetails : ViewModelBase
    {
        private string _amount;
        /// <summary>
        /// Holds the whole OrderDetailModel. Assigning it raises only DetailModel and leaves
        /// Amount, AccountFrom and the other strings unchanged.
        /// </summary>
        private OrderDetailModel detailModel;
        /// <summary>
        /// Backing field for RecurringDate. RecurringDay has its own separate field, _recurringDay.
        /// </summary>
        private string _recurrinfdate;
        private string _accountfrom;
        private string _referenceno;
        private string _accountto;
        private string _receivername;
        private string _frequency;
        private string _endon;
        private string _starton;
        private string _note;
        private string _recurringDay;
        /// <summary>
        /// Defaults to false, so Is3DotsVisible reads false until something sets it.
        /// </summary>
        bool _is3DotsVisible;
        /// <summary>
        /// HeaderText and the navigation colours are not declared in this class, so they come from
        /// ViewModelBase. They are set during construction, before any view binds, so the first
        /// binding already reads them.
        /// </summary>
        public VMOrderDetails() {
            HeaderText = DraraRiaResx.label_standing_order_dtls;
            // Both colours are given as #RRGGBB strings rather than Color values.
            NavigationBackgroundColor = "#0a3b7d";
            NavigationTextColor = "#ffffff";
        }

        /// <summary>
        /// Kept as a string exactly as set, with no parsing or currency formatting in this class.
        /// </summary>
        public String Amount
        {
            get
            {
                return _amount;
            }

            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }
        public OrderDetailModel DetailModel
        {
            get
            {
                return detailModel;
            }
            set
            {
                detailModel = value;
                OnPropertyChanged("DetailModel");
            }
        }

        public String RecurringDate
        {
            get
            {
                return _recurrinfdate;
            }
            set
            {
                _recurrinfdate = value;
                OnPropertyChanged("RecurringDate");
            }
        }
        public String AccountFrom
        {
            get
            {
                return _accountfrom;
            }
            set
            {
                _accountfrom = value;
                OnPropertyChanged("AccountFrom");
            }
        }
        public String ReferenceNumber
        {
            get
            {
                return _referenceno;
            }
            set
            {
                _referenceno = value;
                OnPropertyChanged("ReferenceNumber");
            }
        }
        public String AccountTo
        {
            get
            {
                return _accountto;
            }
            set
            {
                _accountto = value;
                OnPropertyChanged("AccountTo");
            }
        }
        public String ReceiverName
        {
            get
            {
                return _receivername;
            }
            set
            {
                _receivername = value;
                OnPropertyChanged("ReceiverName");
            }
        }
        public String Frequency
        {
            get
            {
                return _frequency;
            }
            set
            {
                _frequency = value;
                OnPropertyChanged("Frequency");
            }
        }
        public String EndOn
        {
            get
            {
                return _endon;
            }
            set { _endon = value; OnPropertyChanged("EndOn"); }
        }
        public String StartOn
        {
            get
            {
                return _starton;
            }
            set
            {
                _starton = value;
                OnPropertyChanged("StartOn");
            }
        }
        public String Note
        {
            get
            {
                return _note;
            }
            set
            {
                _note = value;
                OnPropertyChanged("Note");
            }
        }
        /// <summary>
        /// RecurringDay and RecurringDate are independent, and setting either leaves the other
        /// unchanged.
        /// </summary>
        public String RecurringDay
        {
            get { return _recurringDay; }
            set { _recurringDay = value; OnPropertyChanged("RecurringDay"); }
        }
        public bool Is3DotsVisible
        {
            get
            {
                return _is3DotsVisible;
            }
            set
            {
                _is3DotsVisible = value;
                OnPropertyChanged("Is3DotsVisible");
            }
        }

    }
}
