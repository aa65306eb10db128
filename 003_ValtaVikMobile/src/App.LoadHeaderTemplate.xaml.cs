/*
 * Builds the visual tree for a templated page: a header row with a back button and a title,
 * stacked above a ContentPresenter that shows the page's own content. Every binding uses the
 * templated parent as its source and reads through its BindingContext, so the back button, title
 * and header height all follow the page's view model. Colours and styles are set as dynamic
 * resources, so they update when the resource dictionary changes.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Runtime.CompilerServices;
using ValtaVik.Common.Interfaces;
using System.Net.Http.Headers;
using ValtaVik.Mobile.Views.Base;
using ValtaVik.Services.Device;
using ValtaVik.Common.Services;
using ValtaVik.Common.Models.Base;
using ValtaVik.Common.Models.Dashboard.Requests;
using ValtaVik.Common.Models.Dashboard.Responses;
using ValtaVik.Services.Base;
using LorvaVel.Shared.Resources;
using ValtaVik.Services.Maui;
using CommunityToolkit.Maui;
using OnScreenSizeMarkup.Maui;
using ValtaVik.Common.Global;
using System.Resources;
using Acr.UserDialogs;
using ValtaVik.Views.Pay.IBFT.Regular.ConfirmationDetail;
using ValtaVik.Common.Models.Accounts.Responses;
using Bank_SeldaVel.Mobile.Views.Regular.BeneficiaryRegistration;
using ValtaVik.Mobile.Views.Beneficiaries;
using ValtaVik.Views.CardLinking.CardSelectionPage;
using ValtaVik.Common.Models.Loans.Responses;
using ValtaVik.Views.CardLinking.BankCardManagement.Base;

namespace ValtaVik.Mobile
{
    public partial class App : Application
    {
        /// <summary>
        /// Creates new instances on each call, so every templated page gets its own header and
        /// presenter.
        /// </summary>
        private View LoadHeaderTemplate()
        {
            var backIcon = new FontImageSource
            {
                FontFamily = "LANVANORIcon",
                Glyph = "&"
            };
            // A dynamic resource rather than a fixed colour, so a theme change recolours the icon
            // at runtime.
            backIcon.SetDynamicResource(FontImageSource.ColorProperty, "black");

            var backImage = new Image
            {
                Source = backIcon,
                Margin = new Thickness(0, 7, 0, 0)
            };
            backImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");

            var backTap = new TapGestureRecognizer();
            // When the frame is tapped, the handler receives the bound CommandParameter through
            // the event arguments.
            backTap.Tapped += BackButtonTransparentCommand;
            // Passes the page view model's NavigationAction as the tap parameter, so the one
            // shared handler can act on each page's own value.
            backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty,
                new Binding("BindingContext.NavigationAction", source: RelativeBindingSource.TemplatedParent));

            // With a 41 by 41 size and a corner radius of 20, about half the side, the frame is
            // drawn as a near circle.
            var backButton = new Frame
            {
                HasShadow = false,
                CornerRadius = 20,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                HeightRequest = 41,
                WidthRequest = 41,
                Content = backImage
            };
            backButton.GestureRecognizers.Add(backTap);
            backButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "lightPeachTwo");
            backButton.SetDynamicResource(Frame.BorderColorProperty, "black");
            // Hides the back button when the view model's isBackVisible is false.
            backButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("BindingContext.isBackVisible", source: RelativeBindingSource.TemplatedParent));
            // With proportional positioning, x sits at 4% of the free width, so in a 400-wide
            // header it lands at (400 - 41) * 0.04 ≈ 14.4. A y of 1 puts it at the bottom, and -1
            // sizes it to its content.
            AbsoluteLayout.SetLayoutBounds(backButton, new Rect(0.04, 1, -1, -1));
            AbsoluteLayout.SetLayoutFlags(backButton, AbsoluteLayoutFlags.PositionProportional);

            var headerLabel = new Label();
            headerLabel.SetDynamicResource(View.MarginProperty, "TB6");
            headerLabel.SetBinding(Label.TextProperty,
                new Binding("BindingContext.HeaderText", source: RelativeBindingSource.TemplatedParent));
            headerLabel.SetDynamicResource(VisualElement.StyleProperty, "page_header");
            headerLabel.SetDynamicResource(Label.TextColorProperty, "black");
            // An x of 0.5 centres the title horizontally, and a y of 1 aligns it to the header's
            // bottom like the back button.
            AbsoluteLayout.SetLayoutBounds(headerLabel, new Rect(0.5, 1, -1, -1));
            AbsoluteLayout.SetLayoutFlags(headerLabel, AbsoluteLayoutFlags.PositionProportional);

            var header = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    backButton,
                    headerLabel
                }
            };
            // The header's height comes from the view model's HeaderHeight, so each page can set
            // its own height.
            header.SetBinding(VisualElement.HeightRequestProperty,
                new Binding("BindingContext.HeaderHeight", source: RelativeBindingSource.TemplatedParent));

            var presenter = new ContentPresenter
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            presenter.SetDynamicResource(VisualElement.BackgroundColorProperty, "black");

            // Zero spacing and margin keep the content directly against the header with no gap.
            var root = new StackLayout
            {
                Spacing = 0,
                Margin = new Thickness(0),
                Children =
                {
                    header,
                    presenter
                }
            };
            root.SetDynamicResource(VisualElement.BackgroundColorProperty, "lightPeachTwo");

            return root;
        }
    }
}
