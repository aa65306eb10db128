/*
 * Holds the state of the phone top-up provider screen: the chosen merchant's category, id, name,
 * image, type and amount limits, the number to top up, and the list of selectable providers. Every
 * property raises change notification under its own name when set. The constructor only sets the
 * header and navigation colour. TelcoModal is the item type of that list; it pairs a merchant's
 * id, name and image with an array of cell codes.
 */
using System;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.TopUp
{
    public class VMTopUpTelcoProvider : ViewModelBase
    {
        /// <summary>
        /// All merchant fields start as null. Only the top-up number holder and the provider list
        /// are created up front, so bindings to those two work before anything is assigned.
        /// </summary>
        String _merchantcategory;
        String _merchantID;
        String _minnimumAmount;
        String _maximumAmount;
        String _type;
        string _merchantname;
        private ImageSource _merchantImage;
        String _predefinedAmount;
        private PropertyBase _istopupNumber = new PropertyBase();
        private ObservableCollection<TelcoModal> _telcoList = new ObservableCollection<TelcoModal>();

        public VMTopUpTelcoProvider()
        {
            HeaderText = DraraRiaResx.label_phone_top_up;
            NavigationBackgroundColor = "#0a3b7d";
        }

        public String MerchantCategory
        {
            get { return _merchantcategory; }
            set
            {
                _merchantcategory = value;
                OnPropertyChanged(nameof(MerchantCategory));
            }
        }

        public String MerchantID
        {
            get { return _merchantID; }
            set
            {
                _merchantID = value;
                OnPropertyChanged(nameof(MerchantID));
            }
        }

        /// <summary>
        /// Minimum and maximum amounts are held as strings. This class does no parsing or range
        /// checking on them.
        /// </summary>
        public String MinnimumAmount
        {
            get { return _minnimumAmount; }
            set
            {
                _minnimumAmount = value;
                OnPropertyChanged(nameof(MinnimumAmount));
            }
        }

        public String MaximumAmount
        {
            get { return _maximumAmount; }
            set
            {
                _maximumAmount = value;
                OnPropertyChanged(nameof(MaximumAmount));
            }
        }

        public String Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        public string MerchantName
        {
            get { return _merchantname; }
            set
            {
                _merchantname = value;
                OnPropertyChanged(nameof(MerchantName));
            }
        }

        public ImageSource MerchantImage
        {
            get { return _merchantImage; }
            set
            {
                _merchantImage = value;
                OnPropertyChanged(nameof(MerchantImage));
            }
        }

        public PropertyBase TopupNumber
        {
            get { return _istopupNumber; }
            set
            {
                _istopupNumber = value;
                OnPropertyChanged(nameof(TopupNumber));
            }
        }

        public String PredefinedAmount
        {
            get { return _predefinedAmount; }
            set
            {
                _predefinedAmount = value;
                OnPropertyChanged(nameof(PredefinedAmount));
            }
        }
        /// <summary>
        /// Because TelcoList is an ObservableCollection, adding or removing items notifies the view
        /// through the collection itself. Replacing the whole collection instead raises TelcoList's
        /// own notification.
        /// </summary>
        public ObservableCollection<TelcoModal> TelcoList
        {
            get { return _telcoList; }
            set
            {
                _telcoList = value;
                OnPropertyChanged(nameof(TelcoList));
            }
        }


    }
    /// <summary>
    /// A plain data item with auto-properties and no change notification, so a change made after
    /// the item is displayed is not pushed to the view.
    /// </summary>
    public class TelcoModal
    {
        public string MerchanntID { get; set; }
        public string MerchantName { get; set; }
        public ImageSource MerchantImage { get; set; }
        /// <summary>
        /// CellCodes is null until assigned.
        /// </summary>
        public string[] CellCodes { get; set; }
    }
}
