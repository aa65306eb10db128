/*
 * Groups fdModel items under a Heading with an integer Order; because it is a List<fdModel>, each
 * instance is itself the group's item list.
 */
using System.Collections.Generic;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit
{
    public class FixedDepositOperationsModel : List<fdModel>
    {
        public string Heading { get; set; }
        public int Order { get; set; }
        /// <summary>
        /// Separate from the base list's own items and null until assigned: Add fills the base
        /// list, not this property.
        /// </summary>
        public List<fdModel> TransactionList { get; set; }
    }
}
