/*
 * Holds a booked branch queue ticket for display: each field is a plain string whose setter raises
 * change notification through SetProperty. The constructor sets the same header text and
 * navigation colour as the request form. The raw service rows are kept in serviceResponse.
 */
using System.Collections.Generic;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.QueueRequest
{
    /// <summary>A booked branch queue ticket as BranchQueueRequestView shows it (the bank's row "22").</summary>
    public class BranchQueueRequestViewViewModel : ViewModelBase
    {
        private string service, amount, currency, queueDate, queueTime, requestDate, notes, queueNumber, branchName;

        public BranchQueueRequestViewViewModel()
        {
            HeaderText = BankFlexResx.branch_queue_request;
            NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// Starts as an empty list rather than null, so it can be enumerated before anything
        /// assigns it; nothing here reads it.
        /// </summary>
        public IList<BFDictionary<string, string>> serviceResponse { get; set; } = new List<BFDictionary<string, string>>();
        public string Service { get => service; set => SetProperty(ref service, value); }
        public string Amount { get => amount; set => SetProperty(ref amount, value); }
        public string Currency { get => currency; set => SetProperty(ref currency, value); }
        public string QueueDate { get => queueDate; set => SetProperty(ref queueDate, value); }
        public string QueueTime { get => queueTime; set => SetProperty(ref queueTime, value); }
        public string RequestDate { get => requestDate; set => SetProperty(ref requestDate, value); }
        public string Notes { get => notes; set => SetProperty(ref notes, value); }
        public string QueueNumber { get => queueNumber; set => SetProperty(ref queueNumber, value); }
        public string BranchName { get => branchName; set => SetProperty(ref branchName, value); }
    }
}
