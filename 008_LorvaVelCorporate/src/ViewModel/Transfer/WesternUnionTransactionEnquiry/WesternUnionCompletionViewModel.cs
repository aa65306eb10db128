/*
 * Holds the result screens of a Western Union transaction enquiry. CompletionViewModel carries a
 * status line and a detail text, both starting empty. The pop-up model keeps the response
 * dictionary together with an icon and its background colour for the status badge.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer.WesternUnionTransactionEnquiry
{
    public class CompletionViewModel : ViewModelBase
    {
        string _TransactionStatus = string.Empty;
        string _TransactionDetail = string.Empty;

        public CompletionViewModel()
        {
        }

		#region Public Property

        public string TransactionStatus
        {
            get { return _TransactionStatus; }
            set
            {
                _TransactionStatus = value;
                OnPropertyChanged("TransactionStatus");
            }
        }

        public string TransactionDetail
        {
            get { return _TransactionDetail; }
            set
            {
                _TransactionDetail = value;
                OnPropertyChanged("TransactionDetail");
            }
        }
        #endregion

    }

    public class WesternUnionCompletionModelPopUpViewModel : ViewModelBase
    {
        /// <summary>
        /// Holds the enquiry response as key and value strings.
        /// </summary>
        BFDictionary<string, string> _response;
        /// <summary>
        /// A MAUI graphics Color, unlike the hex strings used elsewhere; it stays null until
        /// assigned.
        /// </summary>
        Microsoft.Maui.Graphics.Color _statusIconBG;
        string _statusIcon;

        public WesternUnionCompletionModelPopUpViewModel()
        {
        }

        /// <summary>
        /// Setting Response raises no change notification, so bindings are not told when it is
        /// replaced; only the icon and colour properties notify.
        /// </summary>
        public BFDictionary<string, string> Response
        {
            get { return _response; }
            set
            {
                _response = value;
            }
        }


        public Microsoft.Maui.Graphics.Color StatusIconBG
        {
            get { return _statusIconBG; }

            set
            {
                _statusIconBG = value;
                OnPropertyChanged("StatusIconBG");
            }
        }

        public string StatusIcon
        {
            get { return _statusIcon; }

            set
            {
                _statusIcon = value;
                OnPropertyChanged("StatusIcon");
            }
        }

    }
}
