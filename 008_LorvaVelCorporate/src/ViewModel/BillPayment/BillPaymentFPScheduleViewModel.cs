/*
 * Holds the state behind a future payment schedule screen: a header label from the localized
 * resources, a navigation colour, two observable collections of schedule models and one selected
 * schedule model. Each public property replaces its backing field and raises a change notification
 * under its own name, so bound views refresh when a whole collection or the selection is swapped.
 * Items added to or removed from a collection in place are reported by ObservableCollection
 * itself.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.SessionManager;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.ViewModel.BillPayment
{
    public class BillPaymentFPScheduleViewModel : ViewModelBase
    {
        public BillPaymentFPScheduleViewModel()
        {
            HeaderText = BankFlexResx.label_future_payment_schedule;
            NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// Both collections and the selected item start as new, empty instances rather than null,
        /// so a binding that reads them before any assignment sees an empty list or a default
        /// model.
        /// </summary>
        ObservableCollection<BillPaymentFPScheduleModel> _BillPaymentFPScheduleDataSource = new ObservableCollection<BillPaymentFPScheduleModel>();
        ObservableCollection<BillPaymentFPScheduleModel> _BillPaymentFPScheduleDataSourceTransfer = new ObservableCollection<BillPaymentFPScheduleModel>();
        BillPaymentFPScheduleModel _BillPaymentFPScheduleSelectedItem = new BillPaymentFPScheduleModel();

        public ObservableCollection<BillPaymentFPScheduleModel> BillPaymentFPScheduleDataSource
        {
            get { return _BillPaymentFPScheduleDataSource; }
            set
            {
                _BillPaymentFPScheduleDataSource = value;
                OnPropertyChanged("BillPaymentFPScheduleDataSource");
            }
        }

        public ObservableCollection<BillPaymentFPScheduleModel> BillPaymentFPScheduleDataSourceTransfer
        {
            get { return _BillPaymentFPScheduleDataSourceTransfer; }
            set
            {
                _BillPaymentFPScheduleDataSourceTransfer = value;
                OnPropertyChanged("BillPaymentFPScheduleDataSourceTransfer");
            }
        }

        public BillPaymentFPScheduleModel BillPaymentFPScheduleSelectedItem
        {
            get { return _BillPaymentFPScheduleSelectedItem; }
            set
            {
                _BillPaymentFPScheduleSelectedItem = value;
                OnPropertyChanged("BillPaymentFPScheduleSelectedItem");
            }
        }
    }
}
