/*
 * Backs the standing order screen by holding a list of string dictionaries and a list of standing
 * order models for binding, and by offering navigation to the transfer list. A static dictionary
 * keyed by name is shared across all instances and read through getData.
 */
namespace LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder
{
    using static LorvaVel.Shared.AppUtility;
    using Corporate.Models;
    using Shared.Resources;
    using System.Collections.Generic;
    using Shared;
    public class VMTransferStandingOrder : ViewModelBase
    {
        private IList<BFDictionary<string, string>> _parsedResponse;
        /// <summary>
        /// Starts as an empty list, so bindings see no rows rather than null before data arrives.
        /// </summary>
        private System.Collections.Generic.IList<TransferStandingOrderModel> _TransferStandingOrderDataSource = new List<TransferStandingOrderModel>();

        public VMTransferStandingOrder()
        {
            HeaderText = DraraRiaResx.label_standing_order;
            NavigationBackgroundColor = "#0a3b7d";
            this.NavigationTextColor = "#ffffff";
        }

        /// <summary>
        /// Static, so its entries stay shared across every instance of this view model.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> data = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Uses the Dictionary indexer, so a name missing from data throws KeyNotFoundException and
        /// a null name throws ArgumentNullException.
        /// </summary>
        public static Dictionary<string, string> getData(string name)
        {
            return VMTransferStandingOrder.data[name];
        }

        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get
            {
                return this._parsedResponse;
            }
            set
            {
                _parsedResponse = value;
                OnPropertyChanged("ParsedResponse");
            }
        }
        public System.Collections.Generic.IList<TransferStandingOrderModel>
       TransferStandingOrderDataSource
        {
            get { return this._TransferStandingOrderDataSource; }
            set { this._TransferStandingOrderDataSource = value; OnPropertyChanged("TransferStandingOrderDataSource"); }
        }
        /// <summary>
        /// Does nothing when DrarariaUtilityImpl is null.
        /// </summary>
        public void GoToTransferList()
        {
            DrarariaUtilityImpl?.PushOpenTransferList();
        }
    }
}
