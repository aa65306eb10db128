/*
 * Holds bindable state for a completion popup: a string-to-string response map, plus a status icon
 * string and its background Color. The icon and colour setters raise change notifications through
 * ViewModelBase, so bound views refresh when they change.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer
{
    public class PhillipinesCompletionModalPopUpViewModel : ViewModelBase
    {
        private BFDictionary<string, string> _response;
        private Color _statusIconBG;
        private string _statusIcon;
        /// <summary>
        /// Setting Response raises no change notification, so a bound view only sees the map that
        /// was assigned before it read the property.
        /// </summary>
        public BFDictionary<string, string> Response
        {
            get { return _response; } 
            set { _response = value; }
        }

        public Color StatusIconBG
        {
            get { return _statusIconBG; }
            set { _statusIconBG = value; 
                OnPropertyChanged(nameof(StatusIconBG));
            }
        }

        public string StatusIcon
        {
            get { return _statusIcon; }
            set { _statusIcon = value; 
                OnPropertyChanged(nameof(StatusIcon));
            }
        }
    }
}
