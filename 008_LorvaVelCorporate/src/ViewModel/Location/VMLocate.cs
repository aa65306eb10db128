/*
 * Holds the bindable state of a location screen: int-keyed tables of search types and map types,
 * each shown to the view as a list of pairs with one selected pair, two lists of location records,
 * and a logo image name. The selected items and the logo raise change notifications on every set,
 * while the tables and record lists raise none. The constructor fills the header text from
 * resources and sets a fixed navigation colour.
 */
using System.Collections.Generic;
using System.Linq;

namespace LorvaVel.Corporate.ViewModel.Location
{
    public class VMLocate : ViewModelBase
	{
        public IDictionary<int, string> SearchTypeDictionary = new Dictionary<int, string>();
        public List<KeyValuePair<int, string>> SearchTypeList
        {
            // Copies the dictionary into a new list on each read, so entries added to
            // SearchTypeDictionary reach the view only when it reads this property again; the same
            // holds for MapTypeList below.
            get => SearchTypeDictionary.ToList();
        }
        private KeyValuePair<int, string> _searchTypeSelectedItem;
        public KeyValuePair<int, string> SearchTypeSelectedItem
        {
            get
            {
                return _searchTypeSelectedItem;
            }
            set
            {
                _searchTypeSelectedItem = value;
                OnPropertyChanged(nameof(SearchTypeSelectedItem));
            }
        }
        public IDictionary<int, string> MapTypeDictionary = new Dictionary<int, string>();
        public List<KeyValuePair<int, string>> MapTypeList
        {
            get => MapTypeDictionary.ToList();
        }
        /// <summary>
        /// Typed with int keys, as MapTypeList yields them, so a list item can be assigned here.
        /// </summary>
        private KeyValuePair<int, string> _mapTypeSelectedItem;
        public KeyValuePair<int, string> MapTypeSelectedItem
        {
            get
            {
                return _mapTypeSelectedItem;
            }
            set
            {
                _mapTypeSelectedItem = value;
                OnPropertyChanged(nameof(MapTypeSelectedItem));
            }
        }
        public IList<LorvaVel.Corporate.Models.MLocate> LocationDetailsList { get; set; }
        public IList<LorvaVel.Corporate.Models.MLocate> LocationDetailBySearchType { get; set; }
        public string LogoImage
        {
            get { return _LogoImage; }
            set
            {
                _LogoImage = value;
                OnPropertyChanged(nameof(LogoImage));
            }
        }

        private string _LogoImage = "logoBELVEVAN.png";

        public VMLocate()
        {
            HeaderText = LorvaVel.Shared.Resources.DraraRiaResx.label_location;
            NavigationBackgroundColor = "#0a3b7d";
        }
    }
}
