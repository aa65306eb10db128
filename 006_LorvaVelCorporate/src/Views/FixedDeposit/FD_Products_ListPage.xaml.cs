/*
 * Holds a header with StandardFD items, both as the list itself and via ProductsList.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.ViewModel.FixedDeposit;

namespace LorvaVel.Corporate.Views.FixedDeposit
{
    public class ProductList : List<StandardFD> 
    { 
        public string Header { get; set; }
        /// <summary>
        /// Starts null, and is a separate list from the inherited items unless set to this
        /// instance.
        /// </summary>
        public List<StandardFD> ProductsList { get; set; }
    }
}
