/*
 * Holds bindable fixed deposit product data in two parallel pairs: ProductCollection with
 * ProductList, and JuniorCollection with JrProductList. Every property except ParentPage raises
 * OnPropertyChanged with its own name when assigned. Nothing here fills the collections or keeps
 * each pair in step.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit
{
    public class FixedDepositViewModel : ViewModelBase
    {

        ObservableCollection<StandardFD> _productCollection = new ObservableCollection<StandardFD>();
        ObservableCollection<StandardFD> _juniorCollection = new ObservableCollection<StandardFD>();
        /// <summary>
        /// Plain lists, unlike the observable collections above: in-place changes raise nothing, so
        /// a view bound to ProductList or JrProductList refreshes only when the list is reassigned.
        /// </summary>
        List<BFDictionary<string, string>> _productList = new List<BFDictionary<string, string>>();
        List<BFDictionary<string, string>> _jrProductList = new List<BFDictionary<string, string>>();

        public FixedDepositViewModel()
        {
            this.HeaderText = DraraRiaResx.label_fixed_deposit;
            this.NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// A plain auto-property with no change notification; it holds a ContentPage reference that
        /// stays null until a caller sets it.
        /// </summary>
        public ContentPage ParentPage { get; set; }

        public ObservableCollection<StandardFD> ProductCollection
        {
            get{ return _productCollection; }
            set
            {
                _productCollection = value;
                OnPropertyChanged("ProductCollection");
            }
        }

        public ObservableCollection<StandardFD> JuniorCollection
        {
            get{ return _juniorCollection; }
            set
            {
                _juniorCollection = value;
                OnPropertyChanged("JuniorCollection");
            }
        }

        public List<BFDictionary<string, string>> ProductList 
        { 
            get { return _productList; }
            set
            {
                _productList = value;
                OnPropertyChanged("ProductList");
            }
        }

        public List<BFDictionary<string, string>> JrProductList
        {
            get { return _jrProductList; }
            set
            {
                _jrProductList = value;
                OnPropertyChanged("JrProductList");
            }
        }
    }
}
