/*
 * Holds the data behind a "view all requests" screen: a fixed header text and navigation colours
 * set in the constructor, raw service lists as string dictionaries, and grouped lists of summary
 * items for a grouped list view. Each settable property stores the new value and then raises its
 * change notification, so bound views only refresh when a whole value is assigned.
 * MaintainServiceListDetail is the group type: it is itself a list of summary items and also
 * carries heading fields for the group header.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;


namespace LorvaVel.Corporate.ViewModel.ServiceRequest.MaintainRequest
{
    public class MaintainServiceListViewModel : ViewModelBase
    {
        #region MaintainService

        private IList<BFDictionary<string, string>> _AllServiceList;
        private IList<BFDictionary<string, string>> _serviceResponse;
       
        /// <summary>
        /// Sets the header from the shared resources and sets fixed hex colours for the navigation
        /// bar and its circle. The view model does no loading of its own; the lists stay empty or
        /// null until something assigns them.
        /// </summary>
        public MaintainServiceListViewModel()
        {
           
            HeaderText = LorvaVel.Shared.Resources.DraraRiaResx.label_view_all_request;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }

        /// <summary>
        /// Holds the raw service list as string key/value dictionaries; replacing it raises the
        /// change notification for bound views.
        /// </summary>
        public IList<BFDictionary<string, string>> AllServiceList
        {
            get => _AllServiceList;
            set
            {
                _AllServiceList = value;
                OnPropertyChanged(nameof(AllServiceList));
            }
        }

        public IList<BFDictionary<string, string>> serviceResponse
        {
            get => _serviceResponse;
            set
            {
                _serviceResponse = value;
                OnPropertyChanged(nameof(serviceResponse));
            }
        }
        #endregion



        #region Grouped pattern - Servicelist



        /// <summary>
        /// Starts as an empty ObservableCollection, so a bound grouped view can add items before
        /// anything replaces it; replacing the whole collection goes through the setter and
        /// notifies the view.
        /// </summary>
        private ObservableCollection<MaintainServiceListDetail> _GroupListObjects = new ObservableCollection<MaintainServiceListDetail>();

        public ObservableCollection<MaintainServiceListDetail> GroupListObjects
        {
            get => _GroupListObjects;
            set
            {
                _GroupListObjects = value;
                OnPropertyChanged(nameof(GroupListObjects));
            }
        }

        private MaintainServiceListSummaryModel _MaintainServiceItemSelected = new MaintainServiceListSummaryModel();

        public MaintainServiceListSummaryModel MaintainServiceItemSelected
        {
            get => _MaintainServiceItemSelected;
            set
            {
                _MaintainServiceItemSelected = value;
                OnPropertyChanged(nameof(MaintainServiceItemSelected));

            }
        }



        /// <summary>
        /// Groupedlist is a plain List, which raises no event when items are added, so a bound view
        /// only sees changes when a whole new list is assigned through the setter.
        /// </summary>
        private List<MaintainServiceListDetail> _groupedList = new List<MaintainServiceListDetail>();
        public List<MaintainServiceListDetail> Groupedlist
        {
            get
            {
                return _groupedList;
            }
            set
            {
                _groupedList = value;
                OnPropertyChanged(nameof(Groupedlist));
            }
        }


        #endregion
    }

    #region Binding Group
    /// <summary>
    /// A group is itself the list of its summary items, so a grouped view can list the group's
    /// entries directly and show Heading in the group header; ServiceList is a separate list that
    /// the group does not fill by itself.
    /// </summary>
    public class MaintainServiceListDetail : List<MaintainServiceListSummaryModel>
    {
        public string Heading { get; set; }

        public string HeadingId { get; set; }

        public string OrderID { get; set; }

        public List<MaintainServiceListSummaryModel> ServiceList { get; set; }
    }
    #endregion
}
