/*
 * Content for an informational screen: headings, image name, button text and ID, footer, phone
 * number and a list of InstantAccountModel rows. It also carries base64 image strings for an ID
 * and a face, each paired with a list of BFDictionary string maps. Only IsButtonVisible raises
 * PropertyChanged.
 */
using System.Collections.Generic;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Models
{
    public class OIAInformationalModel : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public List<InstantAccountModel> InstantAccountList { get; set; }

        public string ImageName { get; set; }

        public string MainHeading { get; set; }

        /// <summary>
        /// Kept as base64 text; nothing in this class decodes it.
        /// </summary>
        public string IdImageBase64 { get; set; }

        public string FaceImageBase64 { get; set; }

        public IList<BFDictionary<string, string>> OkayIdServiceResponse { get; set; }

        public IList<BFDictionary<string, string>> OkayFaceServiceResponse { get; set; }

        public string PhoneNumber { get; set; }

        public string SubHeading { get; set; }

        public string ButtonText { get; set; }

        public string ButtonID { get; set; }

        public string FooterText { get; set; }

        /// <summary>
        /// The button shows by default, and setting it to false later updates a bound view because
        /// the setter notifies.
        /// </summary>
        private bool _IsButtonVisible = true;
        public bool IsButtonVisible
        {
            get { return _IsButtonVisible; }
            set
            {
                _IsButtonVisible = value;
                OnPropertyChanged("IsButtonVisible");
            }
        }
    }
}
