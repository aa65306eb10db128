/*
 * A popup submenu view. Its property setters store values as bindable properties, and two of them
 * also write straight to named child elements: the background layout and the background image. A
 * static callback turns the transfer, time-deposit and bill-payment layouts on or off based on a
 * menu-type string. Tapping an item layout hides the whole view and passes that layout's ClassId
 * to AppUtility.AppImpl.PushOpenSubmenu. Tapping the outer layout only hides the view.
 */
using LorvaVel.Shared;
using System.IO;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.SubMenu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubMenu : ContentView
    {
        public SubMenu()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so each instance gets its label text once, from
            // a resource key read through AppUtility.
            SameBankLabel = AppUtility.GetResouceValueForChannel("label_to_any_dalnevan_acct_transfer");
        }

        public Color BGColor
         {
            get
            {
                return (Color)GetValue(BGColorProperty);
            }
            set
            {
                this.SetValue(BGColorProperty, value);
                // Only this CLR setter copies the color onto ALMain. A binding that sets
                // BGColorProperty directly updates the stored value but not the layout.
                ALMain.BackgroundColor = value;
            }
        }

        public byte[] ImgBAr
        {
            get
            {
                return (byte[])GetValue(ImgBArProperty);
            }
            set
            {
                SetValue(ImgBArProperty, value);
                // A null array is stored as null, and the image already shown stays in place.
                if (value != null)
                {
                    // The lambda builds a new MemoryStream over the array each time the image
                    // source asks for a stream.
                    ImgBckgrnd.Source = ImageSource.FromStream(() => new MemoryStream(value));
                }
            }
        }

        public bool BlurImage
        {
            get
            {
                return (bool)GetValue(BlurImageProperty);
            }
            set
            {
                SetValue(BlurImageProperty, value);
            }
        }

        public string PopupHeaderText
        {
            get
            {
                return (string)GetValue(PopupHeaderTextProperty);
            }
            set
            {
                SetValue(PopupHeaderTextProperty, value);
            }
        }

        public string MainMenuType
        {
            get
            {
                return (string)GetValue(MainMenuTypeProperty);
            }
            set
            {
                SetValue(MainMenuTypeProperty, value);
            }
        }

        private static void SetSubMenuVisibility(BindableObject bo, object oldValue, object newValue)
        {
            // Null, empty or whitespace values leave every layout as it is.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(newValue)))
            {
                SubMenu? subMenu = bo as SubMenu;
                switch (Convert.ToString(newValue))
                {
                    // "1956" only turns the transfer layout on. The other layouts keep their
                    // current visibility.
                    case "1956":
                        if(subMenu != null)
                            (subMenu.FindByName("SLTransferSubmenu") as StackLayout).IsVisible = true;
                        break;
                    // PAYMENT hides the transfer and time-deposit layouts and shows the
                    // bill-payment layout.
                    case "PAYMENT":
                        if (subMenu != null)
                        {
                            (subMenu.FindByName("SLTransferSubmenu") as StackLayout).IsVisible = false;
                            (subMenu.FindByName("SLTimeDepositSubmenu") as StackLayout).IsVisible = false;
                            (subMenu.FindByName("SLBillPaymentSubmenu") as StackLayout).IsVisible = true;
                        }
                        break;
                    // Any other non-blank value hides only the transfer layout.
                    default:
                        (subMenu.FindByName("SLTransferSubmenu") as StackLayout).IsVisible = false;
                        break;
                }
               
            }            
        }

        public double PopUpHeight
        {
            get
            {
                return (double)GetValue(PopUpHeightProperty);
            }
            set
            {
                SetValue(PopUpHeightProperty, value);
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (sender is StackLayout stLayout)
            {
                // The view hides itself first, then passes the tapped layout's ClassId so AppImpl
                // can open the matching submenu.
                IsVisible = false;
                AppUtility.AppImpl?.PushOpenSubmenu(Convert.ToString(stLayout.ClassId));
            }
        }

        private void TapGestureRecognizer_Tapped_OuterLayout(object sender, EventArgs e)
        {
            // A tap outside the items closes the popup without telling AppImpl about it.
            IsVisible = false;
        }

        public string SameBankLabel
        {
            get
            {
             return(string) GetValue(SameBankLabelProperty);
            }
            set
            {
                SetValue(SameBankLabelProperty, value);
            }
        }
    }
}
