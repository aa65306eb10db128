/*
 * Copies the deposit values passed by Shell navigation into the view model that came with them,
 * binds that view model to the page, then removes every key it used from the query dictionary.
 */
using LorvaVel.Corporate.ViewModel.FixedDeposit;

namespace LorvaVel.Corporate.Views.FixedDeposit
{
    public partial class FDMatured : ContentPage , IQueryAttributable
    {
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // Without a "viewmodel" entry nothing happens: the binding context stays as it was and
            // no keys are removed.
            if (query.ContainsKey("viewmodel"))
            {
                FDMaturedViewModel viewmodel = (FDMaturedViewModel)query["viewmodel"];
                // These are direct casts, so a missing key throws KeyNotFoundException and a
                // non-string value throws InvalidCastException.
                viewmodel.MatureAmount = (string)(query["MatureAmount"]);
                 viewmodel.MatureDate = (string)(query["MatureDate"]);
                
                viewmodel.Amount = (string)(query["Amount"]);
                viewmodel.DepositDate = (string)(query["DepositDate"]);
                viewmodel.DepositFrom = (string)(query["DepositFrom"]);
                viewmodel.CustomerName = (string)(query["CustomerName"]);
                viewmodel.DepositTerm = (string)(query["DepositTerm"]);
                viewmodel.IntRate = (string)(query["IntRate"]);

                viewmodel.MaturityOpt = (string)(query["MaturityOpt"]);
                viewmodel.TotalATax = (string)(query["TotalATax"]);
                viewmodel.WithHTax = (string)(query["WithHTax"]);
                viewmodel.IntAfterTax = (string)(query["IntAfterTax"]);
                
                this.BindingContext=viewmodel;
                // Removing "viewmodel" means a later call with this same dictionary fails the
                // check above and changes nothing.
                query.Remove("viewmodel");
                query.Remove("MatureDate");
                query.Remove("MatureAmount");
                query.Remove("Amount");
                query.Remove("DepositDate");
                query.Remove("DepositFrom");
                query.Remove("CustomerName");
                query.Remove("DepositTerm");
                query.Remove("IntRate");

                query.Remove("MaturityOpt");
                query.Remove("TotalATax");
                query.Remove("WithHTax");
                query.Remove("IntAfterTax");
                
            }
        }
    }
}
