using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.ViewModel.Transfer.BakongTransfer
{
    /// <summary>
    /// Entry-screen state of an instant interbank (Bakong) transfer: what the BakongTransfer page
    /// receives when it is opened (the account list answer, a template or favourite, the
    /// destination) and hands on to VMBakongTransferReview.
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
    }
}
