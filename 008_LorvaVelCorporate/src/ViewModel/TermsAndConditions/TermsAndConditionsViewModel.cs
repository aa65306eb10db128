/*
 * Holds what the terms-and-conditions page shows: the header, the parsed terms rows, the page
 * itself, the screen it came from, and the agree and button texts. On iOS notch devices the
 * constructor moves the content down with a 30-unit top margin. ProductList, Data and
 * ConstructorType are plain auto-properties that raise no change notification, so they need to be
 * set before the view reads them.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.TermsAndConditions;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;
using System.Collections.Generic;

namespace LorvaVel.Corporate.ViewModel.TermsAndConditions
{
    public class TermsAndConditionsViewModel : ViewModelBase
    {
        public TermsAndConditionsViewModel()
        {
            this.HeaderText = DraraRiaResx.label_t_and_c;

            // The platform test is an exact, case-sensitive match on "iOS". On other devices
            // PostLogonDefaultThemeMargin is left unchanged.
            if (AppUtility.CurrentDevicePlatform.Equals("iOS") && AppUtility.IsiOSNotchDevice)
            {
                PostLogonDefaultThemeMargin = new Microsoft.Maui.Thickness(0, 30, 0, 0);
            }

            NavigationTextColor = "#ffffff";

        }

        /// <summary>
        /// Starts as an empty list, so a binding reads no rows rather than null until
        /// ParsedResponse is assigned. Replacing the list raises "ParsedResponse".
        /// </summary>
        IList<BFDictionary<string, string>> _parsedResponse = new List<BFDictionary<string, string>>();
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get { return _parsedResponse; }
            set
            {
                _parsedResponse = value;
                OnPropertyChanged("ParsedResponse");
            }
        }
        /// <summary>
        /// Backing fields for the properties below. The strings start empty rather than null.
        /// </summary>
        ContentPage _page;
        string _fromScreen = string.Empty;
        string _iAgreeText = string.Empty;
        string _buttonText = string.Empty;

        public ContentPage Page
        {
            get { return _page; }
            set
            {
                _page = value;
                OnPropertyChanged("Page");
            }
        }

        /// <summary>The products' terms (PushOpenTAC's "4"); when given they are the terms shown.</summary>
        public IList<BFDictionary<string, string>> ProductList { get; set; }

        /// <summary>The row the terms were opened for (PushOpenTermsAndConditions' "5").</summary>
        public BFDictionary<string, string> Data { get; set; }

        /// <summary>How the page was opened: "CONSTRUCTOR_TYPE_1" (PushOpenTAC) or "CONSTRUCTOR_TYPE_2" (PushOpenTermsAndConditions).</summary>
        public string ConstructorType { get; set; }

        public string FromScreen
        {
            get { return _fromScreen; }
            set
            {
                _fromScreen = value;
                OnPropertyChanged(nameof(FromScreen));
            }
        }

        public string IAgreeText
        {
            get { return _iAgreeText; }
            set
            {
                _iAgreeText = value;
                OnPropertyChanged(nameof(IAgreeText));
            }
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set
            {
                _buttonText = value;
                OnPropertyChanged(nameof(ButtonText));
            }
        }

    }

}
