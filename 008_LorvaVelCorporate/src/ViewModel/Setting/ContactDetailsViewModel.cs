/*
 * Holds the email address and mobile number as PropertyBase objects for the contact-details view
 * and takes its header from the localized resources. Each setter swaps the whole holder and raises
 * change notification under the property's own name.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Setting
{
    public class ContactDetailsViewModel : ViewModelBase
    {
        PropertyBase _emailAddress = new PropertyBase();

        public PropertyBase EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; OnPropertyChanged(nameof(EmailAddress)); }
        }

        PropertyBase _mobileNumber = new PropertyBase();

        public PropertyBase MobileNumber
        {
            get { return _mobileNumber; }
            set { _mobileNumber = value; OnPropertyChanged(nameof(MobileNumber)); }
        }

        public ContactDetailsViewModel()
        {
            HeaderText = DraraRiaResx.lbl_contact_details;
        }
    }
}
