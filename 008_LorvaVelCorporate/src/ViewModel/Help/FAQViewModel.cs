/*
 * Holds the FAQ screen's state: a header label and navigation bar colour set when built, a raw
 * parsed response, and the FAQ item list.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Collections.Generic;

namespace LorvaVel.Corporate.ViewModel.Help
{
    public class FAQViewModel : ViewModelBase
    {
        public FAQViewModel()
        {
            HeaderText = BankFlexResx.label_faq;
            NavigationBackgroundColor = "#0a3b7d";
        }
        /// <summary>
        /// Plain property, so replacing it raises no change notification.
        /// </summary>
        public IList<BFDictionary<string, string>> ParsedResponse { get; set; }

        private IList<FAQModel> _FAQDataSource = new List<FAQModel>();

        public IList<FAQModel> FAQDataSource
        {
            get => _FAQDataSource; set
            {
                _FAQDataSource = value;
                OnPropertyChanged("FAQDataSource");
            }
        }
    }
}
