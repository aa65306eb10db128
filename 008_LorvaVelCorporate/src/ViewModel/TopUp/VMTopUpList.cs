/*
 * Holds the details of a top-up merchant (category, id, minimum and maximum amount, type, name,
 * image and predefined amounts) and a phone number dropdown as bindable properties that raise
 * change notices when set. Picking a phone number through PhoneNumberItemSelected marks it in
 * PhoneNumberItemsSource, copies its text into PhoneNumber and sets IsFieldLabelVisible from that
 * text. Replacing the item list recomputes PhoneNumberPopupHeight, which UpdatePhoneNumberList
 * relies on when it reassigns the list.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;


namespace LorvaVel.Corporate.ViewModel.TopUp;

public class VMTopUpList : ViewModelBase
{
    private string _merchantcategory;
    private string _merchantID;
    private string _minnimumAmount;
    private string _maximumAmount;
    private string _type;
    private string _merchantname;
    private ImageSource _merchantImage;
    private string _predefinedAmount;
    private PropertyBase _istopupNumber = new PropertyBase();
    private PropertyBase _phoneNumber = new PropertyBase();
    ObservableCollection<PopupDropDownModel> _PhoneNumberItemsSource = new();
    private PopupDropDownModel _PhoneNumberItemSelected = new();
    private double _PhoneNumberPopupHeight;


    public VMTopUpList()
    {
        HeaderText = BankFlexResx.label_phone_top_up_phone;
        NavigationBackgroundColor = "#0a3b7d";
    }

    public string MerchantCategory
    {
        get { return _merchantcategory; }
        set
        {
            _merchantcategory = value;
            OnPropertyChanged("MerchantCategory");
        }
    }
    public string MerchantID
    {
        get { return _merchantID; }
        set
        {
            _merchantID = value;
            OnPropertyChanged("MerchantID");
        }
    }
    public string MinnimumAmount
    {
        get { return _minnimumAmount; }
        set
        {
            _minnimumAmount = value;
            OnPropertyChanged("MinnimumAmount");
        }
    }

    public string MaximumAmount
    {
        get { return _maximumAmount; }
        set
        {
            _maximumAmount = value;
            OnPropertyChanged("MaximumAmount");
        }
    }

    public string Type
    {
        get { return _type; }
        set
        {
            _type = value;
            OnPropertyChanged("Type");
        }
    }

    public string MerchantName
    {
        get { return _merchantname; }
        set
        {
            _merchantname = value;
            OnPropertyChanged("MerchantName");
        }
    }
    public ImageSource MerchantImage
    {
        get { return _merchantImage; }
        set
        {
            _merchantImage = value;
            OnPropertyChanged("MerchantImage");
        }
    }

    public PropertyBase TopupNumber
    {
        get { return _istopupNumber; }
        set
        {
            _istopupNumber = value;
            OnPropertyChanged("TopupNumber");
        }
    }

    public string PredefinedAmount
    {
        get { return _predefinedAmount; }
        set
        {
            _predefinedAmount = value;
            OnPropertyChanged("PredefinedAmount");
        }
    }

    public PropertyBase PhoneNumber
    {
        get { return _phoneNumber; }
        set
        {
            _phoneNumber = value;
            OnPropertyChanged("PhoneNumber");
        }
    }

    public ObservableCollection<PopupDropDownModel> PhoneNumberItemsSource
    {
        get { return _PhoneNumberItemsSource; }

        set
        {
            _PhoneNumberItemsSource = value;
            // Height is recomputed from each new list, so replacing the collection keeps the popup
            // sized to its items.
            PhoneNumberPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
            OnPropertyChanged("PhoneNumberItemsSource");
        }
    }
    public PopupDropDownModel PhoneNumberItemSelected
    {
        get
        {
            return _PhoneNumberItemSelected;
        }
        set
        {
            // value must not be null, since OptionText is read directly. The list is marked first,
            // then PhoneNumber.Value takes the option text, and only then is the label flag
            // computed from it.
            _PhoneNumberItemSelected = value;
            UpdatePhoneNumberList(value);
            PhoneNumber.Value = value.OptionText;
            // Blank or whitespace text gives false, e.g. "  " leaves the label hidden, while any
            // other text gives true.
            IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_phoneNumber.Value); 
            OnPropertyChanged("PhoneNumberItemSelected");
        }
    }

    /// <summary>
    /// Marks the selected phone number in PhoneNumberItemsSource by OptionValue; a null ci or a
    /// value not found in the list changes nothing.
    /// </summary>
    private void UpdatePhoneNumberList(PopupDropDownModel ci)
    {
        if (ci != null)
        {
            if (this.PhoneNumberItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                // The copy holds the same item objects, so IsVisible changes on them in place;
                // assigning the copy through the setter recomputes the popup height and raises the
                // change notice for the list.
                ObservableCollection<PopupDropDownModel> TFList = new ObservableCollection<PopupDropDownModel>(this.PhoneNumberItemsSource);
                foreach (var p in TFList)
                {
                    // Every item whose OptionValue equals the selection, duplicates included, gets
                    // IsVisible true; all others get false.
                    p.IsVisible = ci.OptionValue.Equals(p.OptionValue);
                }
                PhoneNumberItemsSource = TFList;
            }
        }
    }

    public double PhoneNumberPopupHeight
    {
        get { return _PhoneNumberPopupHeight; }
        set
        {
            _PhoneNumberPopupHeight = value;
            OnPropertyChanged("PhoneNumberPopupHeight");
        }
    }
}
