/*
 * Holds bindable state for opening a new fixed deposit: deposit identifiers, an image, a list of
 * product rows and the parsed product data. Each is set by callers and announced through
 * OnPropertyChanged, except ParsedResponse. The constructor takes the header from the
 * label_new_account_opening resource.
 */
using System.Collections.Generic;
using Microsoft.Maui.Controls;

using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit
{
    public class FixedDepositNewViewModel : ViewModelBase
    {
        string _DepositIDVal;
        ImageSource _FDImage;
        string _depositID;
        List<NewFixedDepositList> _fdList = new List<NewFixedDepositList>();
        IList<BFDictionary<string, string>> _productList = new List<BFDictionary<string, string>>();
        /// <summary>
        /// A plain auto-property with no change notification and no initializer: it is null until
        /// assigned, and a bound view does not see later reassignments.
        /// </summary>
        public IList<BFDictionary<string, string>> ParsedResponse { get; set; }

        public FixedDepositNewViewModel()
        {
            HeaderText = DraraRiaResx.label_new_account_opening;
            this.NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// The null-conditional call skips AccountCallAccountService entirely when ServiceImpl is
        /// null, and raises no error.
        /// </summary>
        public void doNothing()
        {
            AppUtility.ServiceImpl?.AccountCallAccountService();
        }

        public string DepositIDVal
        {
            get { return _DepositIDVal; }
            set
            {
                _DepositIDVal = value;
                OnPropertyChanged("DepositIDVal");
            }
        }

        public ImageSource FDImage
        {
            get { return _FDImage; }
            set
            {
                _FDImage = value;
                OnPropertyChanged("FDImage");
            }
        }

        public string DepositID
        {
            get { return _depositID; }
            set
            {
                _depositID = value;
                OnPropertyChanged("DepositID");
            }
        }

        /// <summary>
        /// FDList is a plain List, so items added in place do not refresh a bound view; assign a
        /// new list to raise FDList.
        /// </summary>
        public List<NewFixedDepositList> FDList
        {
            get { return _fdList; }
            set
            {
                _fdList = value;
                OnPropertyChanged("FDList");
            }
        }

        public IList<BFDictionary<string, string>> ProductList
        {
            get { return _productList; }
            set
            {
                _productList = value;
                OnPropertyChanged("ProductList");
            }
        }
    }
}
