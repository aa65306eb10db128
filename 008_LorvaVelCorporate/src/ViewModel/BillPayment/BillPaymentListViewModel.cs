/*
 * Holds the data a bill payment list screen binds to: categories as typed models and as string
 * dictionaries, billers as typed models and as string dictionaries, and the category and biller
 * currently selected. The constructor sets the header label from the localized resources and the
 * navigation colour. Each property replaces its backing field and raises a change notification
 * under its own name. The lists are plain IList instances, so adding to or removing from them in
 * place does not notify bindings; a new list has to be assigned for the view to refresh.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.BillPayment
{
    public class BillPaymentListViewModel : ViewModelBase
    {
        public BillPaymentListViewModel()
        {
            HeaderText = BankFlexResx.label_bill_payments;
            NavigationBackgroundColor = "#0a3b7d";
        }

        IList<BillPaymentListModel> _BillPaymentListDataSource = new List<BillPaymentListModel>();
        /// <summary>
        /// The dictionary lists sit beside the typed model lists; nothing in this class keeps a
        /// dictionary list and its model list in step.
        /// </summary>
        IList<BFDictionary<string, string>> _billerCategoryList = new List<BFDictionary<string, string>>();
        /// <summary>
        /// Both selections start null, unlike the lists, which start empty, so readers must allow
        /// for nothing being selected yet.
        /// </summary>
        BillPaymentListModel _SelectedCategory;
        BillPaymentMerchantListModel _SelectedBiller;
        IList<BFDictionary<string, string>> _billerList = new List<BFDictionary<string, string>>();
        IList<BillPaymentMerchantListModel> _BillPaymentMerchantListDataSource = new List<BillPaymentMerchantListModel>();

        public IList<BillPaymentListModel> BillPaymentListDataSource
        {
            get { return _BillPaymentListDataSource; }
            set
            {
                _BillPaymentListDataSource = value;
                OnPropertyChanged("BillPaymentListDataSource");
            }
        }

        public IList<BFDictionary<string, string>> BillerCategoryList
        {
            get { return _billerCategoryList; }
            set
            {
                _billerCategoryList = value;
                OnPropertyChanged("BillerCategoryList");
            }
        }
        /// <summary>
        /// Setting a category only stores and notifies it; the biller lists are not filtered or
        /// reloaded here.
        /// </summary>
        public BillPaymentListModel SelectedCategory
        {
            get { return _SelectedCategory; }
            set
            {
                _SelectedCategory = value;
                OnPropertyChanged("SelectedCategory");
            }
        }
        public BillPaymentMerchantListModel SelectedBiller
        {
            get { return _SelectedBiller; }
            set
            {
                _SelectedBiller = value;
                OnPropertyChanged("SelectedBiller");
            }
        }

        public IList<BFDictionary<string, string>> BillerList
        {
            get { return _billerList; }
            set
            {
                _billerList = value;
                OnPropertyChanged("BillerList");
            }
        }

        public IList<BillPaymentMerchantListModel> BillPaymentMerchantListDataSource
        {
            get { return _BillPaymentMerchantListDataSource; }
            set
            {
                _BillPaymentMerchantListDataSource = value;
                OnPropertyChanged("BillPaymentMerchantListDataSource");
            }
        }
    }
}
