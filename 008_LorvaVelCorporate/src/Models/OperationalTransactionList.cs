/*
 * Transactions grouped under a Heading and Order; the list this class derives from and
 * TransactionList are separate collections.
 */
using System.Collections.Generic;

namespace LorvaVel.Corporate.Models
{
	public class OperationalTransactionList:List<transactionModel>
	{
        public string Heading { get; set; }

        public int Order { get; set; }

        public List<transactionModel> TransactionList { get; set; }
    }
}
