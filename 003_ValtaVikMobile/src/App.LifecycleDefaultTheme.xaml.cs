/*
 * Handles the app's lifecycle events and builds the post-logon header template in code. On start
 * it forces the light theme. On sleep it records in shared storage that the app is in the
 * background. On resume it reads a shared login-page flag; unless that flag is true, it resets
 * security, disables biometric logon, clears the background flag, calls DestroyImageFolder and
 * then DetailCheck, which asks for resume validation. LoadPostLogonDefaultTheme returns a layout
 * tree whose visibility, colours, text and commands bind through TemplateBinding to the templated
 * parent's BindingContext, and it ends with a ContentPresenter for the page content.
 */
namespace ValtaVik.Mobile
{
    using System.Diagnostics;
    using ValtaVik.Common.Base;
    using LorvaVel.Utilities.Security;
    using ViewsFP.Views.Logout;
    using ValtaVik.Common.Dependency;
    using ValtaVik.Common.Security;
    using ValtaVik.Core.Factory;
    using ValtaVik.Mobile.Base;
    using ValtaVik.Utilities.Application;
    using ValtaVik.ViewsFP.Views.QuickBalance;
    using ValtaVik.ViewsQZ.Views.Notification.Views.NotificationHome;
    using Shared.Contact.Views.Enquiry.Ticket.Views.EmailSubmitted;
    using ValtaVik.ViewsAD.Views.Dashboard;
    using ValtaVik.ViewsAD.Views.SwapContract;
    using ValtaVik.ViewsFP.Views.Login;
    using Plugin.Maui.Biometric;
    using Microsoft.Extensions.Logging;
    using Microsoft.Maui.Controls.Shapes;
    using Microsoft.Maui.Storage;
    using static ValtaVik.Common.Base.CoreEnumConstants;
    using static ValtaVik.Common.Base.CoreFunctions;
    using static ValtaVik.Common.Base.CoreEnums;
    using static Plugin.Maui.Biometric.BiometricError;


    public partial class App : Application
    {
        #region "Contectual Login Instruction"

        private int instructionNumber;

        #endregion

        public App()
        {
            // Loads the XAML half of this partial class, which fills Resources; GetStaticResource
            // indexes Resources, so the header template can only be built after this runs.
            InitializeComponent();
            Debug.WriteLine("App launched");
        }

        protected override async void OnStart()
        {
            // Sets the light theme on every start, so the app ignores the device's theme setting.
            Current.UserAppTheme = AppTheme.Light;

            AcrLogManager.LogDebug("Inside App.xaml.cs OnStart", new Exception());
        }

        protected override async void OnSleep()
        {
            // Stores true under is_app_in_background. Only the reset branch of OnResume stores
            // false again, so a resume while the login page is showing leaves the flag true.
            await ApplicationServices.ApplicationSharedObject.SaveObject<bool>(CoreConstants.is_app_in_background, true);
            AcrLogManager.LogDebug("Inside App.xaml.cs OnSleep", new Exception());
        }

        protected override async void OnResume()
        {
            // Required due to the fact the client sometimes could log off directly from login page that is the return from appcenter for anonymous login - require all internal stuff to be reset like login user id etc
            var IsLoginPageValue = await Dependencies.Get<ISharedDataSingletonProvider>().RetrieveData<string>(SharedConstants.IS_LOGIN_PAGE);
            bool boolValue;

            // bool.TryParse accepts "True" or "true" in any letter case. Null, empty or
            // non-boolean text fails the parse and, like "False", goes to the reset branch. For
            // example, a stored value of null means security is reset and DetailCheck runs.
            if (bool.TryParse(IsLoginPageValue, out boolValue) && boolValue)
            {
                //do nothing - let the user be on the login page
            }
            else
            {
                //reset the security and disable biometric
                Dependency.Resolve<SecurityInterface>().ResetSecurity();
                // Security is reset and biometric logon is disabled before anything is awaited, so
                // both are done before DetailCheck starts any validation.
                Dependency.Resolve<IBiometric>().DisableBiometricLogon();
                await ApplicationServices.ApplicationSharedObject.SaveObject(CoreConstants.is_app_in_background, false);
                AcrLogManager.LogDebug("Inside App.xaml.cs OnResume", new Exception());

                DestroyImageFolder();

                // check for the in app notification on resume
                await DetailCheck();
            }

        }

        #region private methods

        /// <summary>
        /// Runs resume validation only when three conditions hold. A user status must exist, a
        /// login id or a token must be set, and backgroundcheckisremove must be true. For example,
        /// a set login id with no token and the flag true still calls
        /// ApplicationValidationOnResumeAsync(true).
        /// </summary>
        private async Task DetailCheck()
        {
            string userStatus = await CoreFunctions.GetOrSetUserStatusAsync();

            // A null or empty status returns at once, so the login id and token checks are
            // skipped.
            if (string.IsNullOrEmpty(userStatus))
            {
                return;
            }

            bool hasLoginId = CoreFunctions.IsLoginIdSet();
            bool isTokenSet = CoreFunctions.IsTokenSet();

            if ((hasLoginId || isTokenSet) && CoreConstants.backgroundcheckisremove)
            {
                await CoreFunctions.ApplicationValidationOnResumeAsync(true);
            }
        }


        #endregion

        #region post logon template

        /// <summary>
        /// Builds the header and content tree top to bottom: a container, a 10-unit spacer, and a
        /// logon bar holding a one-row, five-column grid, with a ContentPresenter last. The
        /// container is returned as object.
        /// </summary>
        internal object LoadPostLogonDefaultTheme()
        {
            // This converter is applied to the IsCompletionScreen, IsMainMenuScreen (back button
            // only) and IsDashboardScreen visibility bindings below. A missing key throws from the
            // resource lookup.
            var negateBooleanConverter = GetStaticResource<IValueConverter>("negateBooleanConverter");

            var container = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0)
            };
            // Padding and background come from the templated parent's BindingContext, so each
            // screen's bound object controls the header's inset and colour.
            container.SetBinding(Layout.PaddingProperty, TemplateBinding("BindingContext.PostLogonDefaultThemeMargin"));
            container.SetBinding(VisualElement.BackgroundColorProperty, TemplateBinding("BindingContext.NavigationBackgroundColor"));

            var nameScope = new Microsoft.Maui.Controls.Internals.NameScope();
            // Attaches a name scope to the container, so the logon bar registered below can be
            // looked up by the name SLPostLogonDefaultTheme within this template.
            Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(container, nameScope);

            var topSpacer = new BoxView
            {
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            topSpacer.SetBinding(VisualElement.BackgroundColorProperty, TemplateBinding("BindingContext.NavigationBackgroundColor"));
            container.Children.Add(topSpacer);

            var logonBar = new StackLayout
            {
                StyleId = "SLPostLogonDefaultTheme",
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Spacing = 0,
                Padding = new Thickness(0)
            };
            ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("SLPostLogonDefaultTheme", logonBar);
            // A dynamic resource, unlike a static lookup, reapplies the style if the resource
            // changes while the app runs.
            logonBar.SetDynamicResource(VisualElement.StyleProperty, "Logon_Bar_Stacklayout");
            logonBar.SetBinding(VisualElement.BackgroundColorProperty, TemplateBinding("BindingContext.NavigationBackgroundColor"));

            var headerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The grid has one Auto-height row and five columns. Column 0 (Size40) holds
            // navigation, column 1 (star) holds the title, column 2 (Size30) is shared by contact
            // and swap contract, column 3 (Size60) holds the user icon and column 4 (Size50) holds
            // the bell.
            headerGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GetStaticResource<GridLength>("Size40")));
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GetStaticResource<GridLength>("Size30")));
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GetStaticResource<GridLength>("Size60")));
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition(GetStaticResource<GridLength>("Size50")));

            // back and drawer icons
            var navigationLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(navigationLayout, 0);
            Grid.SetColumn(navigationLayout, 0);
            // The whole back and drawer area is hidden based on IsCompletionScreen passed through
            // the converter.
            navigationLayout.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("BindingContext.IsCompletionScreen", BindingMode.OneWay, negateBooleanConverter));

            var backLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            // Back and drawer both bind IsMainMenuScreen: back goes through the converter and the
            // drawer binds it directly. With a negating converter, exactly one of the two shows at
            // a time.
            backLayout.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("BindingContext.IsMainMenuScreen", BindingMode.OneWay, negateBooleanConverter));
            var backTap = new TapGestureRecognizer();
            backTap.Tapped += BackButtonTransparentCommand;
            // The tap uses a Tapped event handler rather than a command, so the bound
            // NavigationAction reaches the handler as the Parameter of its TappedEventArgs.
            backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, TemplateBinding("BindingContext.NavigationAction"));
            backLayout.GestureRecognizers.Add(backTap);
            // Size24 is a resource key that sets both the width and the height; the glyph is drawn
            // in white from the named font.
            var backIcon = CreateGlyphImage("Size24", "&", "BREDAPPIcon");
            backIcon.Margin = GetStaticResource<Thickness>("homehbr");
            backLayout.Children.Add(backIcon);
            navigationLayout.Children.Add(backLayout);

            var drawerLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 5, 0, 0)
            };
            // Bound with no converter, so the drawer icon shows exactly when IsMainMenuScreen is
            // true.
            drawerLayout.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("BindingContext.IsMainMenuScreen", BindingMode.OneWay));
            var drawerTap = new TapGestureRecognizer();
            drawerTap.Tapped += DrawerIconTapCommand;
            drawerLayout.GestureRecognizers.Add(drawerTap);
            var drawerIcon = CreateGlyphImage("Size22", ";", "DALNEVANFontIcon");
            drawerIcon.Margin = GetStaticResource<Thickness>("homehbr");
            drawerLayout.Children.Add(drawerIcon);
            navigationLayout.Children.Add(drawerLayout);
            headerGrid.Children.Add(navigationLayout);

            // header title
            var titleLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(titleLayout, 0);
            Grid.SetColumn(titleLayout, 1);
            // The title column shows HeaderText through the converter on IsDashboardScreen, and
            // its text colour follows NavigationTextColor.
            titleLayout.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("BindingContext.IsDashboardScreen", BindingMode.OneWay, negateBooleanConverter));
            var titleLabel = new Label
            {
                Margin = GetStaticResource<Thickness>("HomeTlt"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.WordWrap
            };
            titleLabel.SetBinding(Label.TextProperty, TemplateBinding("BindingContext.HeaderText"));
            titleLabel.SetDynamicResource(VisualElement.StyleProperty, "Custom_Navigation_Header_Text_Label");
            titleLabel.SetBinding(Label.TextColorProperty, TemplateBinding("BindingContext.NavigationTextColor"));
            titleLayout.Children.Add(titleLabel);
            headerGrid.Children.Add(titleLayout);

            // contact us
            var contactLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                BackgroundColor = Colors.Transparent,
                IsVisible = false,
                Margin = new Thickness(0, 0, 0, 5)
            };
            Grid.SetRow(contactLayout, 0);
            Grid.SetColumn(contactLayout, 2);
            var contactTap = new TapGestureRecognizer();
            contactTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplateBinding("BindingContext.ContactUsIconTapped"));
            contactLayout.GestureRecognizers.Add(contactTap);
            var contactIcon = CreateGlyphImage("Size30", "o", "BREDAPPIcon");
            contactIcon.HorizontalOptions = LayoutOptions.End;
            contactIcon.Margin = new Thickness(10, 15, 10, 0);
            contactLayout.Children.Add(contactIcon);
            headerGrid.Children.Add(contactLayout);

            // swap contract
            var swapContractLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(swapContractLayout, 0);
            // Placed in column 2 together with the hidden contact area, so this is the only icon
            // that can show there, depending on IsSwapContract.
            Grid.SetColumn(swapContractLayout, 2);
            // The visibility binding is TwoWay, so a change to IsVisible on this layout is written
            // back to IsSwapContract on the source.
            swapContractLayout.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("BindingContext.IsSwapContract", BindingMode.TwoWay));
            var swapContractTap = new TapGestureRecognizer();
            swapContractTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplateBinding("BindingContext.SwapContractUserIconTapped"));
            swapContractLayout.GestureRecognizers.Add(swapContractTap);
            var swapContractIcon = CreateGlyphImage("Size30", "¡", "DALNEVANFontIcon");
            swapContractIcon.HorizontalOptions = LayoutOptions.End;
            swapContractIcon.Aspect = Aspect.AspectFit;
            swapContractIcon.Margin = new Thickness(0, 0, 0, 0);
            swapContractLayout.Children.Add(swapContractIcon);
            headerGrid.Children.Add(swapContractLayout);

            // third icon
            var userLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 10, 10),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(userLayout, 0);
            Grid.SetColumn(userLayout, 3);
            var userTap = new TapGestureRecognizer();
            // The user icon's tap goes to an event handler, not to a bound command, and no command
            // parameter is set.
            userTap.Tapped += TapGestureRecognizer_Tapped_3;
            userLayout.GestureRecognizers.Add(userTap);
            var userIcon = CreateGlyphImage("Size30", ")", "BREDAPPIcon");
            userIcon.HorizontalOptions = LayoutOptions.End;
            userIcon.Aspect = Aspect.AspectFit;
            userIcon.Margin = new Thickness(0, 0, 0, 0);
            userLayout.Children.Add(userIcon);
            headerGrid.Children.Add(userLayout);

            // notification bell
            var bellLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.End,
                Margin = new Thickness(0, 0, 10, 0),
                VerticalOptions = LayoutOptions.Start,
                IsVisible = true
            };
            Grid.SetRow(bellLayout, 0);
            Grid.SetColumn(bellLayout, 4);
            var bellTap = new TapGestureRecognizer();
            bellTap.SetBinding(TapGestureRecognizer.CommandProperty, TemplateBinding("BindingContext.BellIconTapCommand"));
            bellLayout.GestureRecognizers.Add(bellTap);

            // A single-cell grid: the bell icon and the badge both sit in row 0, column 0. The
            // badge is added last, so it is drawn over the icon.
            var bellGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            bellGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
            bellGrid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));

            var bellIcon = CreateGlyphImage("Size30", "r", "BREDAPPIcon");
            Grid.SetRow(bellIcon, 0);
            Grid.SetColumn(bellIcon, 0);
            bellIcon.HorizontalOptions = LayoutOptions.Start;
            bellIcon.Margin = new Thickness(0, 15, 0, 10);
            bellGrid.Children.Add(bellIcon);

            var badgeShape = new RoundRectangle();
            // The badge's corner radius comes from a dynamic resource, so its rounding follows the
            // theme resources.
            badgeShape.SetDynamicResource(RoundRectangle.CornerRadiusProperty, "NotificationBellIconBG");

            var badgeBorder = new Border
            {
                Padding = new Thickness(1, 0),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                StrokeShape = badgeShape
            };
            Grid.SetRow(badgeBorder, 0);
            Grid.SetColumn(badgeBorder, 0);
            // The badge's colour, margin, height and width all come from dynamic resources. Its
            // visibility is bound to IsNotificationCountToShow, so the count is hidden when that
            // value is false.
            badgeBorder.SetDynamicResource(VisualElement.BackgroundColorProperty, "cabRed");
            badgeBorder.SetDynamicResource(View.MarginProperty, "homeNotification");
            badgeBorder.SetDynamicResource(VisualElement.HeightRequestProperty, "NotificationBellIconHeight");
            badgeBorder.SetDynamicResource(VisualElement.WidthRequestProperty, "NotificationBellIconWidth");
            badgeBorder.SetBinding(VisualElement.IsVisibleProperty, TemplateBinding("BindingContext.IsNotificationCountToShow"));

            var badgeLabel = new Label
            {
                Padding = new Thickness(0),
                TextColor = Colors.White,
                FontFamily = "SourceSansProBold",
                Style = GetStaticResource<Style>("text_quickmenu_unfocus"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(2, 0)
            };
            // Shows UnreadNotificationCountToShow as text through a TwoWay binding. The font size
            // is set afterwards from a dynamic resource.
            badgeLabel.SetBinding(Label.TextProperty, TemplateBinding("BindingContext.UnreadNotificationCountToShow", BindingMode.TwoWay));
            badgeLabel.SetDynamicResource(Label.FontSizeProperty, "NotificationBellIconText");
            badgeBorder.Content = badgeLabel;
            bellGrid.Children.Add(badgeBorder);

            bellLayout.Children.Add(bellGrid);
            headerGrid.Children.Add(bellLayout);

            logonBar.Children.Add(headerGrid);
            container.Children.Add(logonBar);

            // Added last and set to fill and expand, so the templated page's own content appears
            // below the header and takes the remaining space.
            container.Children.Add(new ContentPresenter
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });

            return container;
        }

        private static Binding TemplateBinding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null)
        {
            // Every binding in the template goes through this helper. A path such as
            // "BindingContext.HeaderText" is resolved against the templated parent, meaning the
            // control the template is applied to, not against the template's own elements.
            return new Binding(path, mode, converter, source: RelativeBindingSource.TemplatedParent);
        }

        /// <summary>
        /// Wraps a white font glyph in an Image. Height and width use the same resource key, so
        /// each icon is square and resizes whenever that resource changes.
        /// </summary>
        private static Image CreateGlyphImage(string sizeKey, string glyph, string fontFamily)
        {
            var image = new Image
            {
                Source = new FontImageSource
                {
                    Glyph = glyph,
                    Color = Colors.White,
                    FontFamily = fontFamily
                }
            };
            image.SetDynamicResource(VisualElement.HeightRequestProperty, sizeKey);
            image.SetDynamicResource(VisualElement.WidthRequestProperty, sizeKey);
            return image;
        }

        private T GetStaticResource<T>(string key)
        {
            // Reads only this App's Resources dictionary. A missing key throws, and a stored value
            // of another type fails the cast. Value types such as GridLength and Thickness are
            // unboxed here.
            return (T)Resources[key];
        }

        #endregion

    }
}
