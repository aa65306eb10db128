/*
 * Builds the Help page's visual tree in code: a back-button template, a card of business hours and
 * contact details bound to the binding context, an FAQ row, a promotions carousel, and a dimmed
 * overlay with a hidden call pop-up.
 */
#nullable disable
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.Help
{
    public partial class Help : ContentPage, IQueryAttributable
    {
        // The elements InitializeComponent builds and the page's code names (as a XAML page's
        // x:Name fields would be).
        private StatusBarBehavior statusBar;
        private AbsoluteLayout AbsoluteMainLayout;
        private TemplatedView controlTemplate;
        private IndicatorView indicatorView;
        /// <summary>
        /// Shows ItemCollectionOfPromotions one snapped item at a time, paired with indicatorView.
        /// </summary>
        private CarouselView AdCarousel;
        private StackLayout blurbackground;
        /// <summary>
        /// Starts hidden; added after blurbackground so it draws above the overlay.
        /// </summary>
        private global::LorvaVel.Corporate.Views.UserControls.CallingPopUp CallAlert;

        [MemberNotNull(nameof(statusBar))]
        [MemberNotNull(nameof(AbsoluteMainLayout))]
        [MemberNotNull(nameof(controlTemplate))]
        [MemberNotNull(nameof(indicatorView))]
        [MemberNotNull(nameof(AdCarousel))]
        [MemberNotNull(nameof(blurbackground))]
        [MemberNotNull(nameof(CallAlert))]
        private void InitializeComponent()
        {
            static object StaticResource(string key) => Application.Current.Resources[key];

            Shell.SetNavBarIsVisible(this, false);
            NavigationPage.SetHasNavigationBar(this, false);
            SetDynamicResource(BackgroundColorProperty, "bodycolor");

            statusBar = new StatusBarBehavior();
            statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, StaticResource("lipstick"));
            statusBar.StatusBarStyle = global::CommunityToolkit.Maui.Core.StatusBarStyle.DarkContent;
            Behaviors.Add(statusBar);

            AbsoluteMainLayout = new AbsoluteLayout();
            AbsoluteMainLayout.SetDynamicResource(StyleProperty, "MainAbsoluteContainer");
            AbsoluteMainLayout.IgnoreSafeArea = true;
            AbsoluteMainLayout.SetValue(BackgroundColorProperty, StaticResource("bodycolor"));

            var rootStack = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(rootStack, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(rootStack, AbsoluteLayoutFlags.All);
            rootStack.SetValue(BackgroundColorProperty, StaticResource("lipstick"));

            controlTemplate = new TemplatedView();
            controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, StaticResource("JustBack"));
            controlTemplate.VerticalOptions = LayoutOptions.Start;
            rootStack.Children.Add(controlTemplate);

            var contentLayout = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };
            contentLayout.SetDynamicResource(BackgroundColorProperty, "bodycolor");

            var curveBackground = new global::LorvaVel.Corporate.UserControls.CurveBackground();
            AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
            contentLayout.Children.Add(curveBackground);

            var pageStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Colors.Transparent,
            };
            AbsoluteLayout.SetLayoutBounds(pageStack, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(pageStack, AbsoluteLayoutFlags.All);

            var sectionsStack = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
            };

            var cardHolder = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                BackgroundColor = Colors.Transparent,
            };

            var card = new Border
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0),
                Margin = new Thickness(10, 20, 10, 0),
                BackgroundColor = Colors.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = new CornerRadius(10) },
            };

            var cardContent = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(10, 20, 10, 20),
            };

            // Business hours
            var hoursRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
            };

            var hoursIconBox = new StackLayout
            {
                WidthRequest = 50,
                VerticalOptions = LayoutOptions.Start,
            };
            var hoursIcon = new Image();
            hoursIcon.SetDynamicResource(StyleProperty, "ImageIconBox");
            var hoursGlyph = new FontImageSource { Glyph = "`" };
            hoursGlyph.SetValue(FontImageSource.ColorProperty, StaticResource("blurple"));
            hoursGlyph.FontFamily = "LANVANORIcon";
            FlexLayout.SetAlignSelf(hoursGlyph, FlexAlignSelf.Center);
            hoursGlyph.Size = 22;
            hoursIcon.Source = hoursGlyph;
            hoursIconBox.Children.Add(hoursIcon);
            hoursRow.Children.Add(hoursIconBox);

            var hoursText = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0),
            };

            var hoursTitle = new Label { Text = global::LorvaVel.Shared.Resources.BankFlexResx.lbl_BusinessHours };
            hoursTitle.SetDynamicResource(StyleProperty, "txt_h3_bold");
            hoursTitle.SetValue(Label.TextColorProperty, StaticResource("blurple"));
            hoursTitle.HorizontalTextAlignment = TextAlignment.Start;
            hoursText.Children.Add(hoursTitle);

            var workingDayLabel = new Label();
            workingDayLabel.SetBinding(Label.TextProperty, "BankWorkingDay");
            workingDayLabel.TextType = TextType.Html;
            workingDayLabel.FontAutoScalingEnabled = false;
            workingDayLabel.SetDynamicResource(StyleProperty, "txt_h5_light");
            workingDayLabel.LineBreakMode = LineBreakMode.WordWrap;
            workingDayLabel.SetValue(Label.TextColorProperty, StaticResource("blurple"));
            workingDayLabel.Margin = new Thickness(0, 5, 0, 0);
            hoursText.Children.Add(workingDayLabel);

            var workingHourLabel = new Label();
            workingHourLabel.SetBinding(Label.TextProperty, "BankWorkingHour");
            workingHourLabel.TextType = TextType.Html;
            workingHourLabel.FontAutoScalingEnabled = true;
            workingHourLabel.SetDynamicResource(StyleProperty, "txt_h5_light");
            workingHourLabel.LineBreakMode = LineBreakMode.WordWrap;
            workingHourLabel.SetValue(Label.TextColorProperty, StaticResource("blurple"));
            workingHourLabel.Margin = new Thickness(0, 5, 0, 0);
            hoursText.Children.Add(workingHourLabel);

            hoursRow.Children.Add(hoursText);
            cardContent.Children.Add(hoursRow);

            var separator = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 1,
                Margin = new Thickness(0, 10, 0, 0),
                BackgroundColor = Colors.LightGray,
            };
            cardContent.Children.Add(separator);

            // Contact details
            var contactRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 20, 0, 0),
                VerticalOptions = LayoutOptions.Start,
            };

            var contactIconBox = new StackLayout
            {
                WidthRequest = 50,
                VerticalOptions = LayoutOptions.Start,
            };
            var contactIcon = new Image();
            contactIcon.SetDynamicResource(StyleProperty, "ImageIconBox");
            var contactGlyph = new FontImageSource { Glyph = "o" };
            contactGlyph.SetValue(FontImageSource.ColorProperty, StaticResource("blurple"));
            contactGlyph.FontFamily = "LANVANORIcon";
            FlexLayout.SetAlignSelf(contactGlyph, FlexAlignSelf.Center);
            contactGlyph.Size = 22;
            contactIcon.Source = contactGlyph;
            contactIconBox.Children.Add(contactIcon);
            contactRow.Children.Add(contactIconBox);

            var contactText = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 0, 20, 0),
            };

            var contactTitle = new Label { Text = global::LorvaVel.Shared.Resources.BankFlexResx.lbl_ContactDetails };
            contactTitle.SetDynamicResource(StyleProperty, "txt_h3_bold");
            contactTitle.SetValue(Label.TextColorProperty, StaticResource("blurple"));
            contactText.Children.Add(contactTitle);

            var phoneCaption = new Span { Text = global::LorvaVel.Shared.Resources.BankFlexResx.lbl_Phone };
            phoneCaption.SetDynamicResource(Span.StyleProperty, "txt_h5_light");
            phoneCaption.SetValue(Span.TextColorProperty, StaticResource("blurple"));

            var phoneNumber = new Span();
            phoneNumber.SetBinding(Span.TextProperty, "BankContactDetailPhone");
            phoneNumber.SetDynamicResource(Span.StyleProperty, "txt_h5_light");
            phoneNumber.SetValue(Span.TextColorProperty, StaticResource("blurple"));

            var phoneText = new FormattedString();
            phoneText.Spans.Add(phoneCaption);
            phoneText.Spans.Add(phoneNumber);

            var phoneLabel = new Label { FormattedText = phoneText };
            contactText.Children.Add(phoneLabel);

            var emailLabel = new Label();
            emailLabel.SetBinding(Label.TextProperty, "BankContactEmail");
            emailLabel.SetDynamicResource(StyleProperty, "txt_h5_light");
            emailLabel.SetValue(Label.TextColorProperty, StaticResource("blurple"));
            contactText.Children.Add(emailLabel);

            contactRow.Children.Add(contactText);
            cardContent.Children.Add(contactRow);

            card.Content = cardContent;
            cardHolder.Children.Add(card);
            sectionsStack.Children.Add(cardHolder);

            // FAQ: its tap fetches the bank's questions and answers and opens them.
            var faqItem = new global::LorvaVel.Corporate.Views.UserControls.ListItem
            {
                Title = global::LorvaVel.Shared.Resources.BankFlexResx.label_faq,
                Margin = new Thickness(10, 20, 10, 0),
            };
            faqItem.SetValue(global::LorvaVel.Corporate.Views.UserControls.ListItem.TitleColorProperty, StaticResource("blurple"));
            var faqTap = new TapGestureRecognizer();
            faqTap.Tapped += TapGestureRecognizer_Tapped;
            faqItem.GestureRecognizers.Add(faqTap);
            sectionsStack.Children.Add(faqItem);

            // Promotions banner
            var bannerArea = new StackLayout { BackgroundColor = Colors.Transparent };
            bannerArea.SetDynamicResource(StyleProperty, "AbsltEnd");
            bannerArea.SetDynamicResource(HeightRequestProperty, "Sizehome1");
            bannerArea.Padding = new Thickness(10);

            var bannerStack = new StackLayout();
            bannerStack.SetDynamicResource(View.MarginProperty, "TLR15TBhome");
            bannerStack.VerticalOptions = LayoutOptions.End;

            indicatorView = new IndicatorView
            {
                HideSingle = false,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                IndicatorColor = Colors.LightGray,
                SelectedIndicatorColor = new Color(0.039215688f, 0.23137255f, 0.49019608f, 1f),
            };
            indicatorView.SetDynamicResource(View.MarginProperty, "TTB10");
            bannerStack.Children.Add(indicatorView);

            AdCarousel = new CarouselView
            {
                PeekAreaInsets = new Thickness(0),
            };
            AdCarousel.SetValue(VisualProperty, new VisualTypeConverter().ConvertFromInvariantString("Material"));
            AdCarousel.HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
            AdCarousel.SetBinding(ItemsView.ItemsSourceProperty, "ItemCollectionOfPromotions");
            AdCarousel.HorizontalOptions = LayoutOptions.FillAndExpand;
            AdCarousel.IndicatorView = indicatorView;
            AdCarousel.Scale = 1;
            AdCarousel.VerticalOptions = LayoutOptions.Start;
            AdCarousel.ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                SnapPointsType = SnapPointsType.MandatorySingle,
            };

            var promotionTemplate = new DataTemplate();
            var promotionTemplateLoader = new HelpImageTemplate
            {
                parentValues = new object[]
                {
                    promotionTemplate,
                    AdCarousel,
                    bannerStack,
                    bannerArea,
                    sectionsStack,
                    pageStack,
                    contentLayout,
                    rootStack,
                    AbsoluteMainLayout,
                    this,
                },
                root = this,
            };
            promotionTemplate.LoadTemplate = promotionTemplateLoader.LoadDataTemplate;
            AdCarousel.ItemTemplate = promotionTemplate;

            bannerStack.Children.Add(AdCarousel);
            bannerArea.Children.Add(bannerStack);
            sectionsStack.Children.Add(bannerArea);
            pageStack.Children.Add(sectionsStack);
            contentLayout.Children.Add(pageStack);

            // Dimmed overlay and call pop-up
            blurbackground = new StackLayout();
            AbsoluteLayout.SetLayoutBounds(blurbackground, new Rect(0, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(blurbackground, AbsoluteLayoutFlags.All);
            blurbackground.BackgroundColor = Colors.Black;
            blurbackground.Opacity = 0.5;
            var overlayTap = new TapGestureRecognizer();
            overlayTap.Tapped += blurbackground_Tapped;
            blurbackground.GestureRecognizers.Add(overlayTap);
            contentLayout.Children.Add(blurbackground);

            CallAlert = new global::LorvaVel.Corporate.Views.UserControls.CallingPopUp { IsVisible = false };
            AbsoluteLayout.SetLayoutFlags(CallAlert, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(CallAlert, new Rect(0, 0.4, 1, 0.31));
            CallAlert.Margin = new Thickness(32);
            contentLayout.Children.Add(CallAlert);

            rootStack.Children.Add(contentLayout);
            AbsoluteMainLayout.Children.Add(rootStack);

            Content = AbsoluteMainLayout;
        }
    }
}
