/*
 * Holds what a review screen shows for a received transfer: two string dictionaries and three text
 * values, each a property that calls OnPropertyChanged when set, with the header text set once in
 * the constructor.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer.ReceiveMoneyWesternUnion
{
    public class ReceiveMoneyWesternUnionReviewViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts as null until a caller assigns it, and so does PaymentMap.
        /// </summary>
        BFDictionary<string, string> _ParsedResponse;

        public BFDictionary<string, string> ParsedResponse
        {
            get { return _ParsedResponse; }
            // Calls OnPropertyChanged on every assignment without comparing values, so assigning
            // the same dictionary again still sends a change notification.
            set { _ParsedResponse = value; OnPropertyChanged(nameof(ParsedResponse)); }
        }

        BFDictionary<string, string> _PaymentMap;

        public BFDictionary<string, string> PaymentMap
        {
            get { return _PaymentMap; }
            set { _PaymentMap = value; OnPropertyChanged(nameof(PaymentMap)); }
        }

        /// <summary>
        /// Starts as an empty string rather than null, as do ExpectedAmount and SenderName.
        /// </summary>
        string _ExpectedCurrency = string.Empty;
        public string ExpectedCurrency
        {
            get { return _ExpectedCurrency; }
            set { _ExpectedCurrency = value; OnPropertyChanged(nameof(ExpectedCurrency)); }
        }

        string _ExpectedAmount = string.Empty;
        public string ExpectedAmount
        {
            get { return _ExpectedAmount; }
            set { _ExpectedAmount = value; OnPropertyChanged(nameof(ExpectedAmount)); }
        }

        string _SenderName = string.Empty;
        public string SenderName
        {
            get { return _SenderName; }
            set { _SenderName = value; OnPropertyChanged(nameof(SenderName)); }
        }

        public ReceiveMoneyWesternUnionReviewViewModel()
        {
            HeaderText = DraraRiaResx.label_ReceiveMoneyWesternUnion;
        }
    }
}
