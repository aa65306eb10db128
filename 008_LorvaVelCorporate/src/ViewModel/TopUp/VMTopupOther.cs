/*
 * Backs the view where a phone number is entered to top up another number. It stores the selected
 * merchant's details and amount limits, a PropertyBase holding the phone number and its validation
 * message, a phone-number prefix, and a list of provider rows. EntryTappedCommand reveals and
 * focuses the phone-number entry when the view passes "txtPhoneNumber". ProcessKeyTapped searches
 * the inherited ContentPage, so that page must be set before the command runs.
 */
using System;
using System.Collections.Generic;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.TopUp
{
    public class VMTopupOther : ViewModelBase
    {
        /// <summary>
        /// The prefix and the merchant id start as empty strings; the other merchant strings start
        /// as null.
        /// </summary>
        private string _PhoneNumberPrefix = string.Empty;
        private PropertyBase _istopupNumber = new PropertyBase();

        private String _merchantcategory;
        private String _prefix;
        private String _predefinedAmount;
        private String _merchantname;
        private String _type;
        private String _minnimumAmount;
        private String _maximumAmount;
        /// <summary>
        /// Assigned only in the constructor; the private setter stops outside code from replacing
        /// it.
        /// </summary>
        public System.Windows.Input.ICommand EntryTappedCommand { get; private set; }
        private String _merchantID = string.Empty;
        /// <summary>
        /// Each inner list is one provider row. The outer list is created once, and PhoneProviders
        /// has no setter, but callers receive this same list and can change its contents.
        /// </summary>
        private IList<List<string>> _phoneProviders = new List<List<string>>();


        public VMTopupOther()
        {
            HeaderText = DraraRiaResx.label_phone_top_up;
            NavigationBackgroundColor = "#0a3b7d";

            EntryTappedCommand = new Command<string>(ProcessKeyTapped);

            // The message is set on the PropertyBase created by the field initializer. If a new
            // object is later assigned to TopupNumber, it replaces this one and the message is
            // lost unless the new object carries its own.
            TopupNumber.ValidationMessage = DraraRiaResx.top_up_invalid_phone_number;
        }

        /// <summary>
        /// A null or empty name, or any name other than "txtPhoneNumber", is ignored. On a match,
        /// the inner "customText" entry is shown, the control's prefilled label is made visible,
        /// and the entry gets focus on the main thread.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                if (k == "txtPhoneNumber")
                {
                    EntryItemText entryItemTextViewControl = this.ContentPage.FindByName<EntryItemText>(k);
                    CustomEntry customEntry = entryItemTextViewControl.FindByName<CustomEntry>("customText");
                    StackLayout stackLayoutCountryPrefix = entryItemTextViewControl.FindByName<StackLayout>("SLPrefix");
                    StackLayout stackLayoutCustomEntry = entryItemTextViewControl.FindByName<StackLayout>("SLCustomEntry");
                    if (customEntry != null)
                    {
                        customEntry.IsVisible = true;
                        entryItemTextViewControl.PrefilledLabelTextVisible = true;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {

                            customEntry.Focus();
                        });


                    }


                }
            }
        }

        public string PhoneNumberPrefix
        {
            get { return _PhoneNumberPrefix; }
            set
            {
                _PhoneNumberPrefix = value;
                OnPropertyChanged(nameof(PhoneNumberPrefix));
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
        public String MerchantCategory
        {
            get { return _merchantcategory; }
            set
            {
                _merchantcategory = value;
                OnPropertyChanged(nameof(MerchantCategory));

            }
        }


        /// <summary>
        /// NumberPrefixLength is backed by _prefix. Like the other merchant values here, it is held
        /// as a string and never parsed.
        /// </summary>
        public String NumberPrefixLength
        {
            get { return _prefix; }
            set
            {
                _prefix = value;
                OnPropertyChanged(nameof(NumberPrefixLength));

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


        public string MerchantName
        {
            get { return _merchantname; }
            set
            {
                _merchantname = value;
                OnPropertyChanged(nameof(MerchantName));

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

        public String MerchantID
        {
            get { return _merchantID; }
            set
            {
                _merchantID = value;
                OnPropertyChanged(nameof(MerchantID));
            }
        }

        public IList<List<string>> PhoneProviders
        {
            get { return _phoneProviders; }
        }

        /// <summary>
        /// The amount limits are stored as text; this class never compares TopupNumber or any
        /// amount against them.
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

        /// <summary>
        /// Each call appends four more List&lt;string&gt; objects to _phoneProviders without
        /// clearing it first, so a second call doubles the rows. The casts from IList&lt;string&gt;
        /// succeed because every list was created as a List&lt;string&gt;.
        /// </summary>
        private void getProviderPrefix()
        {
            IList<string> smart = new List<string>();
            smart.Add("Smart");
            smart.Add("010");
            smart.Add("015");
            smart.Add("016");
            smart.Add("069");
            smart.Add("070");
            smart.Add("081");
            smart.Add("086");
            smart.Add("087");
            smart.Add("093");
            smart.Add("096");
            smart.Add("098");
            IList<string> cellCard = new List<string>();
            smart.Add("CellCard");
            smart.Add("011");
            smart.Add("012");
            smart.Add("014");
            smart.Add("017");
            smart.Add("061");
            smart.Add("076");
            smart.Add("077");
            smart.Add("078");
            smart.Add("079");
            smart.Add("085");
            smart.Add("089");
            smart.Add("092");
            smart.Add("095");
            smart.Add("099");
            IList<string> seatel = new List<string>();
            smart.Add("Steal");
            smart.Add("018");
            smart.Add("00189");
            IList<string> metaPhone = new List<string>();
            smart.Add("MetaPhone");
            smart.Add("031");
            smart.Add("060");
            smart.Add("066");
            smart.Add("067");
            smart.Add("068");
            smart.Add("071");
            smart.Add("088");
            smart.Add("090");
            metaPhone.Add("907");
            _phoneProviders.Add((List<string>)smart);
            _phoneProviders.Add((List<string>)cellCard);
            _phoneProviders.Add((List<string>)seatel);
            _phoneProviders.Add((List<string>)metaPhone);
        }

    }
}
