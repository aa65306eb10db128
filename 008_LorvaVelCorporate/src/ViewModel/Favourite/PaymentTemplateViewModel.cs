/*
 * Defines two view models and one row model. PaymentTemplateViewModel keeps a collection of
 * PaymentTemplateModel rows, a selected row, a search string and a string map, and each of its
 * setters raises OnPropertyChanged. It can also recolour the navigation bars depending on the
 * platform. PinChangeViewModel holds three PropertyBase values for the PIN fields and a command
 * that, given a control name, finds that entry on its ContentPage and focuses the inner text box
 * on the main thread.
 */
using LorvaVel.Corporate.Models;
using System.Collections.Generic;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

using System.Windows.Input;

using Microsoft.Maui;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using System.Dynamic;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Corporate.Views.UserControls;
namespace LorvaVel.Corporate.ViewModel.Favourite
{
    public class PaymentTemplateViewModel : ViewModelBase
    {
        string _searchValue;
        
        private PaymentTemplateModel _SelectedTemplate;
        /// <summary>
        /// Starts as an empty collection rather than null, so a list bound to it shows no rows
        /// until items are added. Replacing the whole collection goes through the setter and raises
        /// a notification, while adding items relies on the collection's own change events.
        /// </summary>
        private ObservableCollection<PaymentTemplateModel> _TemplateListDataSource = new ObservableCollection<PaymentTemplateModel>();
        private Dictionary<string, string> _PaymentMap = new Dictionary<string, string>();

        public PaymentTemplateViewModel()
        {
         
        }



        public ObservableCollection<PaymentTemplateModel> TemplateListDataSource
        {
            get
            {
                return _TemplateListDataSource;
            }
            set
            {
                _TemplateListDataSource = value;
                OnPropertyChanged("TemplateListDataSource");
            }
        }
        /// <summary>
        /// Compares AppUtility.CurrentDevicePlatform with the exact strings "Android" and "iOS". On
        /// Android both the bar and circle colours change, on iOS only the bar, and any other
        /// platform leaves both unchanged. A call with no argument passes the default "" on as the
        /// colour.
        /// </summary>
        public void SetColorForStatusBarOnBlur(string color = "")
        {
            if (AppUtility.CurrentDevicePlatform == "Android")
            {
                NavigationBackgroundColor = color;
                NavigationCircleBackgroundColor = color;
            }
            else if (AppUtility.CurrentDevicePlatform == "iOS")
            {
                NavigationBackgroundColor = color;
            }
        }

        public string searchValue
        {
            get
            {
                return _searchValue;
            }
            set
            {
                _searchValue = value;
                OnPropertyChanged("searchValue");
            }
        }

        public Dictionary<string, string> PaymentMap
        {
            get
            {
                return _PaymentMap;
            }
            set
            {
                _PaymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }

        public PaymentTemplateModel SelectedTemplate
        {
            get
            {
                return _SelectedTemplate;
            }
            set
            {
                _SelectedTemplate = value;
                OnPropertyChanged("SelectedTemplate");
            }
        }
    }
    /// <summary>
    /// A plain row type with auto-properties and no notifications; every value is a string and
    /// starts null.
    /// </summary>
    public class PaymentTemplateModel
    {
        public string TemplateId { get; set; }
        public string MerchantName { get; set; }
        public string MerchantId { get; set; }
        public string InvoiceNumber { get; set; }
        public string SourceAccountNumber { get; set; }
    }
    public class PinChangeViewModel : ViewModelBase
    {
        #region commands with methods

        public ContentPage ContentPage { get; private set; }
        public ICommand EntryTappedCommand { get; private set; }

        /// <summary>
        /// Each PIN field starts as its own PropertyBase instance, so the view has an object to
        /// bind to before any input; these setters raise no notification.
        /// </summary>
        private PropertyBase _existingPin = new PropertyBase();
        private PropertyBase _newPin = new PropertyBase();
        private PropertyBase _confirmPin = new PropertyBase();

        #endregion

        public PinChangeViewModel()
        {
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        /// <summary>
        /// Contains no await, so the body runs synchronously; a null or empty key does nothing.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                // k names an EntryItemText on the page, and its inner CustomEntry is then looked
                // up by the fixed name "customText".
                EntryItemText TextBoxFrame = ContentPage.FindByName<EntryItemText>(k);
                CustomEntry ne = TextBoxFrame.FindByName<CustomEntry>("customText");

                if (ne != null)
                {
                    ne.IsVisible = true;
                    // The entry is made visible first, and focus is queued to run later on the
                    // main thread.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        ne.Focus();
                    });
                }
            }
        }
        public PropertyBase ExistingPIN
        {
            get
            {
                return _existingPin;
            }
            set
            {
                _existingPin = value;
            }
        }
        public PropertyBase NewPIN
        {
            get
            {
                return _newPin;
            }
            set
            {
                _newPin = value;
            }
        }
        public PropertyBase ConfirmPIN
        {
            get
            {
                return _confirmPin;
            }
            set
            {
                _confirmPin = value;
            }
        }
    }
}
