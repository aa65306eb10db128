/*
 * Startup and page chrome for the app. The parameterless constructor applies a saved language to
 * the process and thread cultures and, when a biometric-check preference is set, opens a first-run
 * page for the touch quick action. The string constructor always opens that page with the action
 * it receives. Both wrap the page in a NavigationPage with white bar colors. A private method
 * builds, in code, a control template that puts a header with back, bell and contact icons above
 * the page content, binding its values to the templated parent's BindingContext through a small
 * helper.
 */
using System.Globalization;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared;
using Bank_FlexApp.Base;
using Bank_FlexApp.Base.DatabaseEngine;
using Bank_FlexApp.Base.Models;
using Bank_FlexApp.Base.Services;
using ValtaVik.Common.Constants;
using ValtaVik.Common.Enum;
using ValtaVik.ViewModel;
using ValtaVik.Views;
using ValtaVik.Views.QuickActions;
using Microsoft.Maui.Controls.Xaml;

namespace ValtaVik.Mobile;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class App : Application
{
    /// <summary>
    /// MainPage is assigned here only when the biometric preference is true; otherwise this
    /// constructor leaves it unset.
    /// </summary>
    public App()
    {
        InitializeComponent();

        // The preference key named by AppLanguageCode is only checked for presence, and
        // AppLanguageCode itself is used as the culture name. An unknown name makes the
        // CultureInfo constructor throw CultureNotFoundException.
        if (Preferences.ContainsKey(AppConstants.AppLanguageCode))
        {
            AppConstants.ActiveLanguageCode = AppConstants.AppLanguageCode;
            AppConstants.ActiveLanguageName = AppConstants.AppLanguageName;
            CultureInfo culture = new CultureInfo(AppConstants.AppLanguageCode);
            // The default-thread settings cover threads created later, while the two lines after
            // them change the thread already running this constructor. Both are set so formatting
            // and resource lookup match everywhere.
            CultureInfo.DefaultThreadCurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            LanguageResource.SetLanguage(AppConstants.AppLanguageCode);
        }


        this.UserAppTheme = Theme.Transparent;

        //Boolean for Clicking first time Touch icon in Login Page that should not Show auth banners 
        SelectedBiometry.FirstTimeTouchIcon = false;

        // A missing key reads as false, so without the stored flag no first-run page is opened.
        if (Preferences.Get(BiometricModuleConstants.IsCheckingBiometry, false))
        {
            MainPage = new NavigationPage(new FirstRunPage("quickActionTouchID"))
            {
                BarBackgroundColor = Colors.White,

                BarTextColor = Colors.White
            };
        }
    }

    /// <summary>
    /// Unlike the parameterless constructor, this one does not apply a saved language. Action is
    /// passed unchanged to FirstRunPage.
    /// </summary>
    public App(string Action)
    {
        InitializeComponent();

        this.UserAppTheme = Theme.Transparent;

        MainPage = new NavigationPage(new FirstRunPage(Action))
        {
            BarBackgroundColor = Colors.White,

            BarTextColor = Colors.White
        }; 
    }

    /// <summary>
    /// Builds a vertical stack with no spacing: a 10-unit spacer, the header bar, and then a
    /// ContentPresenter. Each binding path goes through the templated page's BindingContext, so
    /// that object must expose the named properties. A missing property leaves the default value
    /// instead of throwing.
    /// </summary>
    private ControlTemplate CreatePostLogonDefaultThemeTemplate()
    {
        return new ControlTemplate(() =>
        {
            var container = new StackLayout { Spacing = 0 };
            container.SetBinding(Layout.PaddingProperty, TemplatedParentBinding("BindingContext.PostLogonDefaultThemeMargin"));
            container.SetBinding(VisualElement.BackgroundColorProperty, TemplatedParentBinding("BindingContext.NavigationBackgroundColor"));

            var topSpacer = new BoxView
            {
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            topSpacer.SetBinding(VisualElement.BackgroundColorProperty, TemplatedParentBinding("BindingContext.NavigationBackgroundColor"));
            container.Children.Add(topSpacer);

            var headerBar = new StackLayout { StyleId = "SLPostLogonDefaultTheme" };
            headerBar.SetDynamicResource(VisualElement.StyleProperty, "Logon_Bar_Stacklayout");
            headerBar.Spacing = 0;
            headerBar.Padding = new Thickness(0);
            headerBar.SetBinding(VisualElement.BackgroundColorProperty, TemplatedParentBinding("BindingContext.NavigationBackgroundColor"));

            var headerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.Start
            };
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // Resources["Size30"] is read once while the template builds, so later changes to that
            // resource do not resize this column. A missing key makes the indexer throw. The other
            // columns give the title the remaining width and give the bell and contact icons 34
            // units each.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Convert.ToDouble(Resources["Size30"])) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(34) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(34) });

            var backButtonHost = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(backButtonHost, 0);
            Grid.SetColumn(backButtonHost, 0);

            var backButton = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var backTap = new TapGestureRecognizer();
            // The back tap uses a Tapped handler rather than a command. Its CommandParameter,
            // bound to NavigationAction, travels with the event arguments to that handler.
            backTap.Tapped += BackButtonTransparentCommand;
            backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, TemplatedParentBinding("BindingContext.NavigationAction"));
            backButton.GestureRecognizers.Add(backTap);

            var backIcon = new Image { Margin = new Thickness(10, 10, 0, 0) };
            // Unlike the column width, these dynamic resource references follow later changes to
            // Size30. The glyph itself keeps a fixed font size of 30.
            backIcon.SetDynamicResource(VisualElement.WidthRequestProperty, "Size30");
            backIcon.SetDynamicResource(VisualElement.HeightRequestProperty, "Size30");
            backIcon.Source = new FontImageSource
            {
                Glyph = "&",
                Color = Colors.White,
                FontFamily = "LANVANORIcon",
                Size = 30
            };
            backButton.Children.Add(backIcon);
            backButtonHost.Children.Add(backButton);
            headerGrid.Children.Add(backButtonHost);

            var titleHost = new StackLayout();
            Grid.SetRow(titleHost, 0);
            Grid.SetColumn(titleHost, 1);

            var titleLabel = new Label { Margin = new Thickness(10, 10, 5, 0) };
            titleLabel.SetBinding(Label.TextProperty, TemplatedParentBinding("BindingContext.HeaderText"));
            titleLabel.SetDynamicResource(VisualElement.StyleProperty, "Custom_Navigation_Header_Text_Label");
            titleLabel.SetBinding(Label.TextColorProperty, TemplatedParentBinding("BindingContext.NavigationTextColor"));
            // Truncates a long header with an ellipsis, so it does not wrap under the fixed-width
            // icon columns.
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
            titleHost.Children.Add(titleLabel);
            headerGrid.Children.Add(titleHost);

            var bellButton = new StackLayout { HorizontalOptions = LayoutOptions.End };
            Grid.SetRow(bellButton, 0);
            Grid.SetColumn(bellButton, 2);
            var bellTap = new TapGestureRecognizer();
            // The bell and contact icons bind commands from the view model, so what they do is
            // decided by BindingContext and not by this template.
            bellTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplatedParentBinding("BindingContext.BellIconTapCommand"));
            bellButton.GestureRecognizers.Add(bellTap);
            bellButton.Children.Add(new Image
            {
                Margin = new Thickness(0, 10, 10, 0),
                Source = new FontImageSource
                {
                    Glyph = "r",
                    Color = Colors.White,
                    FontFamily = "LANVANORIcon",
                    Size = 44
                }
            });
            headerGrid.Children.Add(bellButton);

            var contactButton = new StackLayout { HorizontalOptions = LayoutOptions.End };
            Grid.SetRow(contactButton, 0);
            Grid.SetColumn(contactButton, 3);
            var contactTap = new TapGestureRecognizer();
            contactTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplatedParentBinding("BindingContext.ContactUsIconTapped"));
            contactButton.GestureRecognizers.Add(contactTap);
            contactButton.Children.Add(new Image
            {
                Margin = new Thickness(0, 10, 10, 0),
                Source = new FontImageSource
                {
                    Glyph = "o",
                    Color = Colors.White,
                    FontFamily = "LANVANORIcon",
                    Size = 44
                }
            });
            headerGrid.Children.Add(contactButton);

            headerBar.Children.Add(headerGrid);
            container.Children.Add(headerBar);

            // Marks where the templated page's own content is shown, below the header, filling the
            // remaining space.
            container.Children.Add(new ContentPresenter
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });

            return container;
        });
    }

    /// <summary>
    /// Makes the path resolve against the element the template is applied to, not the template's
    /// own elements. That is why every path starts with "BindingContext.".
    /// </summary>
    private static Binding TemplatedParentBinding(string path)
    {
        return new Binding(path, source: RelativeBindingSource.TemplatedParent);
    }
}
