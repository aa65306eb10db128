using System.Collections.ObjectModel;
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.ViewModel.Transfer.BakongTransfer
{
    /// <summary>
    /// Entry-screen state of an instant interbank (Bakong) transfer: what the BakongTransfer page
    /// receives when it is opened (the account list answer, a template or favourite, the
    /// destination) and hands on to VMBakongTransferReview; the participant banks
    /// BakongTransferDestination offers, and the form's fields.
    /// </summary>
    public class VMBakongTransferBank : ViewModelBase
    {
        public VMBakongTransferBank()
        {
            // Same bar as the review screen.
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        /// <summary>A tapped field (its x:Name): the account drop-down opens its pop-up.</summary>
        public ICommand EntryTappedCommand { get; }

        private void ProcessKeyTapped(string key)
        {
            var popup = ContentPage?.FindByName<PopUpAccountDropDown>("TransferPopUp");
            if (key == "ddlTransferFrom" && popup != null)
            {
                popup.IsVisible = true;
                IsPopUpDropDownOpen = true;
            }
        }

        private IList<BFDictionary<string, string>> _parsedResponse;
        /// <summary>The account list answer the page was opened with (query key "2").</summary>
        public IList<BFDictionary<string, string>> ParsedResponse { get => _parsedResponse; set => SetProperty(ref _parsedResponse, value); }

        private string _templatesName = string.Empty;
        /// <summary>The template the transfer starts from (query key "23").</summary>
        public string TemplatesName { get => _templatesName; set => SetProperty(ref _templatesName, value); }

        private string _favType = string.Empty;
        public string FavType { get => _favType; set => SetProperty(ref _favType, value); }

        private IList<FavoriteListModel> _favList;
        public IList<FavoriteListModel> FavList { get => _favList; set => SetProperty(ref _favList, value); }

        private bool _isFromFavorite;
        public bool IsFromFavorite { get => _isFromFavorite; set => SetProperty(ref _isFromFavorite, value); }

        private BFDictionary<string, string> _transBundle;
        /// <summary>The instruction being repeated or edited (query key "138").</summary>
        public BFDictionary<string, string> TransBundle { get => _transBundle; set => SetProperty(ref _transBundle, value); }

        private DomesticPaymentDestModel _destList;
        /// <summary>The destination bank chosen on BakongTransferDestination (query key "27").</summary>
        public DomesticPaymentDestModel DestList { get => _destList; set => SetProperty(ref _destList, value); }

        private ObservableCollection<PopupDropDownModel> _destBankItemsSource = new();
        /// <summary>The participant banks (the answer's "94" rows: 1316 name, 1634 code, 1315 BIC).</summary>
        public ObservableCollection<PopupDropDownModel> DestBankItemsSource { get => _destBankItemsSource; set => SetProperty(ref _destBankItemsSource, value); }

        private ObservableCollection<PopupDropDownModel> _accountItemsSource = new();
        public ObservableCollection<PopupDropDownModel> AccountItemsSource { get => _accountItemsSource; set => SetProperty(ref _accountItemsSource, value); }

        private PopupDropDownModel _transferFromItemSelected;
        /// <summary>The account to pay from, as the pop-up chose it; the field shows "holder (number)".</summary>
        public PopupDropDownModel TransferFromItemSelected
        {
            get => _transferFromItemSelected;
            set
            {
                SetProperty(ref _transferFromItemSelected, value);
                TransferFrom.Value = value == null ? string.Empty : $"{value.AccountHolderName} ({value.AccountNumber})";
                IsPopUpDropDownOpen = false;
            }
        }

        public PropertyBase TransferFrom { get; } = new PropertyBase();
        public PropertyBase ReceiverAccount { get; } = new PropertyBase();
        public PropertyBase ReceiverName { get; } = new PropertyBase();
        public PropertyBase Amount { get; } = new PropertyBase();
        public PropertyBase Notes { get; } = new PropertyBase();

        private string _transferFee = string.Empty;
        /// <summary>The bank's fee for the amount, as the page shows it once the bank priced it.</summary>
        public string TransferFee { get => _transferFee; set => SetProperty(ref _transferFee, value); }

        private bool _transferFeeVisible;
        public bool TransferFeeVisible { get => _transferFeeVisible; set => SetProperty(ref _transferFeeVisible, value); }
    }
}
