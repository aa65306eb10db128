/*
 * Builds the login screen entirely in code and reacts to the page's lifecycle. The constructor
 * assembles a layered AbsoluteLayout with a full-page background and a scrolling form. The form is
 * bound to the view model for the user name, password, biometric button, hotline and maintenance
 * notice. A connect button is shown only while the biometric button is hidden, and three popups
 * are added last. Each time the page appears, it starts a time-limited maintenance check and
 * adjusts iOS spacing. Until the app counts as launched, it also runs a reconnection check that is
 * handed the popups and the layout.
 */
using LorvaVel.Corporate.SubMenu;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.ViewsFP;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Plugin.Maui.Biometric;
using Point = Microsoft.Maui.Graphics.Point;

namespace LorvaVel.Corporate.Views.Login;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Login : ContentPage, IQueryAttributable
{
    private CancellationTokenSource _cancelTokenSource;
    private bool _isCheckingUpdateInProgress;

    public Login()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The order of Children.Add sets the stacking order in the AbsoluteLayout, where later
    /// children draw over earlier ones. That is why the popups are added after the form and the
    /// login button. Content is assigned only at the end, once the tree is complete.
    /// </summary>
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
        SetValue(Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, FindStaticResource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout { IgnoreSafeArea = true };
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        var pageTapGesture = new TapGestureRecognizer();
        pageTapGesture.Tapped += TapGestureRecognizer_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(pageTapGesture);

        var backgroundImage = new Image
        {
            Source = ImageSource.FromFile("loginbg"),
            Aspect = Aspect.Fill,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0)
        };
        AbsoluteLayout.SetLayoutBounds(backgroundImage, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(backgroundImage, AbsoluteLayoutFlags.All);
        AbsoluteMainLayout.Children.Add(backgroundImage);

        var mainStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Fill,
            Spacing = 0,
            Margin = new Thickness(0)
        };
        AbsoluteLayout.SetLayoutBounds(mainStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);

        var loginTemplate = new TemplatedView();
        loginTemplate.SetValue(TemplatedView.ControlTemplateProperty, FindStaticResource("LoginOnly"));
        mainStack.Children.Add(loginTemplate);

        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0)
        };
        scrollView.SetDynamicResource(VisualElement.StyleProperty, "ActivationScreenScroll");

        var scrollContent = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        #region Version
        var versionStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0),
            Padding = new Thickness(10)
        };
        versionName = new Label
        {
            TextColor = Colors.White,
            VerticalOptions = LayoutOptions.EndAndExpand,
            HorizontalTextAlignment = TextAlignment.End,
            VerticalTextAlignment = TextAlignment.Start,
            HorizontalOptions = LayoutOptions.EndAndExpand
        };
        Grid.SetRow(versionName, 0);
        versionName.SetDynamicResource(Label.FontSizeProperty, "Size16");
        versionStack.Children.Add(versionName);
        scrollContent.Children.Add(versionStack);
        #endregion

        #region Logo
        var logoStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.StartAndExpand
        };
        logoStack.SetValue(View.MarginProperty, FindStaticResource("LoginMargin"));
        logoStack.SetDynamicResource(VisualElement.HeightRequestProperty, "LogoSize");
        var logoImage = new Image
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Start
        };
        logoImage.SetBinding(Image.SourceProperty, "LoginLogo");
        logoImage.SetDynamicResource(VisualElement.HeightRequestProperty, "LogoSize");
        logoStack.Children.Add(logoImage);
        scrollContent.Children.Add(logoStack);
        #endregion

        var formContainer = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        var formRow = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0)
        };
        Grid.SetRow(formRow, 2);
        Grid.SetColumn(formRow, 0);
        var formStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(30, 40, 30, 10)
        };

        #region Username
        var usernameStack = new StackLayout
        {
            Padding = new Thickness(0),
            Spacing = 0,
            Margin = new Thickness(0, 15, 0, 15),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        txtUsername = new EntryItemTextTransparent
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0)
        };
        txtUsername.SetValue(EntryItemTextTransparent.LabelTextProperty, DraraRiaResx.lbl_login_id_caps);
        txtUsername.SetValue(EntryItemTextTransparent.PlaceHolderTextProperty, DraraRiaResx.lbl_login_id_caps);
        txtUsername.SetBinding(EntryItemTextTransparent.InputTextProperty, "UserName.Value");
        txtUsername.SetBinding(EntryItemTextTransparent.InputIsNotValidProperty, "UserName.IsNotValid");
        txtUsername.SetBinding(EntryItemTextTransparent.ValidationMessgeToShowProperty, "UserName.IsNotValid");
        txtUsername.SetBinding(EntryItemTextTransparent.ErrorMessgeToShowProperty, "UserName.ValidationMessage");
        txtUsername.SetValue(EntryItemTextTransparent.InputMaxcharProperty, "16");
        var usernameTapGesture = new TapGestureRecognizer { CommandParameter = "txtUsername" };
        usernameTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        txtUsername.GestureRecognizers.Add(usernameTapGesture);
        usernameStack.Children.Add(txtUsername);

        var usernameLine = new BoxView { HeightRequest = 1 };
        usernameLine.SetDynamicResource(BoxView.ColorProperty, "white");
        usernameLine.SetDynamicResource(VisualElement.BackgroundColorProperty, "white");
        usernameStack.Children.Add(usernameLine);
        formStack.Children.Add(usernameStack);
        #endregion

        #region Password
        var passwordStack = new StackLayout
        {
            Padding = new Thickness(0),
            Spacing = 0,
            Margin = new Thickness(0, 0, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        txtPassword = new EntryItemTextTransparent
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0)
        };
        txtPassword.SetValue(EntryItemTextTransparent.LabelTextProperty, DraraRiaResx.lbl_password_caps);
        txtPassword.SetValue(EntryItemTextTransparent.PlaceHolderTextProperty, DraraRiaResx.lbl_password_caps);
        txtPassword.SetBinding(EntryItemTextTransparent.InputTextProperty, "Password.Value");
        txtPassword.SetBinding(EntryItemTextTransparent.InputIsNotValidProperty, "Password.IsNotValid");
        txtPassword.SetBinding(EntryItemTextTransparent.ValidationMessgeToShowProperty, "Password.IsNotValid");
        txtPassword.SetBinding(EntryItemTextTransparent.ErrorMessgeToShowProperty, "Password.ValidationMessage");
        txtPassword.SetValue(EntryItemTextTransparent.IsPasswordProperty, true);
        var passwordTapGesture = new TapGestureRecognizer { CommandParameter = "txtPassword" };
        passwordTapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        txtPassword.GestureRecognizers.Add(passwordTapGesture);
        passwordStack.Children.Add(txtPassword);

        bvPassword = new BoxView { HeightRequest = 1 };
        bvPassword.SetDynamicResource(BoxView.ColorProperty, "white");
        bvPassword.SetDynamicResource(VisualElement.BackgroundColorProperty, "white");
        passwordStack.Children.Add(bvPassword);
        formStack.Children.Add(passwordStack);
        #endregion

        #region Biometric button
        btnBiometric = new Border
        {
            Margin = new Thickness(0, 20, 0, 0),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) }
        };
        btnBiometric.SetBinding(VisualElement.IsVisibleProperty, "IsBiometricButtonVisible");
        btnBiometric.SetBinding(VisualElement.IsEnabledProperty, "IsBiometricButtonEnabled");
        btnBiometric.SetDynamicResource(VisualElement.HeightRequestProperty, "Size60");
        btnBiometric.SetBinding(VisualElement.BackgroundColorProperty, "BiometricButtonBGColor");
        var biometricTapGesture = new TapGestureRecognizer();
        biometricTapGesture.Tapped += Biometric_Clicked;
        btnBiometric.GestureRecognizers.Add(biometricTapGesture);

        var biometricGrid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Star) },
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(0.3, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(0.7, GridUnitType.Star))
            }
        };

        var biometricIconSource = new FontImageSource
        {
            FontFamily = "BREDAPPIcon",
            Size = 16
        };
        biometricIconSource.SetBinding(FontImageSource.GlyphProperty, "BiometricImage");
        biometricIconSource.SetBinding(FontImageSource.ColorProperty, "BiometricButtonTextColor");
        var biometricIcon = new Image
        {
            Aspect = Aspect.AspectFit,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center
        };
        Grid.SetRow(biometricIcon, 0);
        Grid.SetColumn(biometricIcon, 0);
        biometricIcon.SetDynamicResource(VisualElement.StyleProperty, "ImageIconNav");
        biometricIcon.Source = biometricIconSource;
        biometricGrid.Children.Add(biometricIcon);

        var biometricLabel = new Label
        {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalTextAlignment = TextAlignment.Center
        };
        Grid.SetRow(biometricLabel, 0);
        Grid.SetColumn(biometricLabel, 1);
        biometricLabel.SetBinding(Label.TextProperty, "BiometricButtonText");
        biometricLabel.SetBinding(Label.TextColorProperty, "BiometricButtonTextColor");
        biometricGrid.Children.Add(biometricLabel);

        btnBiometric.Content = biometricGrid;
        formStack.Children.Add(btnBiometric);
        #endregion

        #region Hotline
        var hotlineStack = new StackLayout
        {
            Padding = new Thickness(0),
            Spacing = 0,
            Margin = new Thickness(0, 11, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Opacity = 0.5
        };
        var hotlineCaption = new Label
        {
            Text = DraraRiaResx.label_login_number_one,
            TextColor = Colors.White,
            HorizontalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            FontFamily = "SourceSansProRegular"
        };
        hotlineCaption.SetDynamicResource(Label.FontSizeProperty, "Size12");
        hotlineStack.Children.Add(hotlineCaption);

        var hotlineNumberStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.Center
        };
        var hotlineNumber = new Label
        {
            TextColor = Colors.White,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            FontFamily = "SourceSansProSemibold"
        };
        hotlineNumber.SetBinding(Label.TextProperty, "HotlineNumber");
        hotlineNumber.SetDynamicResource(Label.FontSizeProperty, "Size12");
        hotlineNumberStack.Children.Add(hotlineNumber);
        hotlineStack.Children.Add(hotlineNumberStack);
        formStack.Children.Add(hotlineStack);
        #endregion

        #region Important information
        mainBlock = new Border
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.Fill,
            Padding = new Thickness(15),
            Margin = new Thickness(0, 15),
            BackgroundColor = Color.FromArgb("#F2F8FD"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10,
                Opacity = 0.3f
            }
        };

        var mainBlockContent = new StackLayout();
        var informationHeader = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        var informationTitle = new Label { Text = DraraRiaResx.important_information };
        informationTitle.SetValue(VisualElement.StyleProperty, FindStaticResource("txt_h4_semi_bold"));
        informationHeader.Children.Add(informationTitle);
        mainBlockContent.Children.Add(informationHeader);

        var maintenanceStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        var maintenanceGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        maintenanceGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        var iconColumn = new ColumnDefinition();
        iconColumn.SetValue(ColumnDefinition.WidthProperty, FindStaticResource("Size30"));
        maintenanceGrid.ColumnDefinitions.Add(iconColumn);
        maintenanceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var maintenanceIcon = new Label
        {
            Text = "6",
            FontFamily = "BREDAPPIcon",
            TextColor = Color.FromArgb("#04509D"),
            HorizontalOptions = LayoutOptions.Start,
            HorizontalTextAlignment = TextAlignment.Start,
            VerticalOptions = LayoutOptions.Center,
            VerticalTextAlignment = TextAlignment.Center
        };
        Grid.SetRow(maintenanceIcon, 0);
        Grid.SetColumn(maintenanceIcon, 0);
        maintenanceIcon.SetDynamicResource(Label.FontSizeProperty, "Size30");
        maintenanceGrid.Children.Add(maintenanceIcon);

        systemMaintenance = new Label
        {
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(systemMaintenance, 0);
        Grid.SetColumn(systemMaintenance, 1);
        systemMaintenance.SetValue(VisualElement.StyleProperty, FindStaticResource("txt_h6_regular"));
        systemMaintenance.TextType = TextType.Html;
        systemMaintenance.Margin = new Thickness(10, 0, 0, 0);
        maintenanceGrid.Children.Add(systemMaintenance);
        maintenanceStack.Children.Add(maintenanceGrid);

        var maintenanceFooter = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        maintenanceStack.Children.Add(maintenanceFooter);
        maintenanceStack.Children.Add(new StackLayout());
        mainBlockContent.Children.Add(maintenanceStack);

        mainBlock.Content = mainBlockContent;
        formStack.Children.Add(mainBlock);
        #endregion

        var bottomSpacer = new BoxView
        {
            HeightRequest = 400,
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        formStack.Children.Add(bottomSpacer);

        formRow.Children.Add(formStack);
        formContainer.Children.Add(formRow);
        scrollContent.Children.Add(formContainer);
        scrollView.Content = scrollContent;
        mainStack.Children.Add(scrollView);
        AbsoluteMainLayout.Children.Add(mainStack);

        #region Login button
        var loginButtonStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.End
        };
        AbsoluteLayout.SetLayoutBounds(loginButtonStack, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(loginButtonStack, AbsoluteLayoutFlags.All);
        loginButtonStack.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("IsBiometricButtonVisible", converter: (IValueConverter)FindStaticResource("negateBooleanConverter")));

        btnLogin = new Button
        {
            Text = DraraRiaResx.label_connect,
            VerticalOptions = LayoutOptions.End
        };
        btnLogin.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        btnLogin.SetBinding(VisualElement.BackgroundColorProperty, "ButtonColor");
        btnLogin.SetBinding(Button.TextColorProperty, "ButtonTextColor");
        btnLogin.SetBinding(VisualElement.IsEnabledProperty, "IsButtonEnable");
        btnLogin.Clicked += Button_Clicked;
        AbsoluteLayout.SetLayoutBounds(btnLogin, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(btnLogin, AbsoluteLayoutFlags.All);
        loginButtonStack.Children.Add(btnLogin);
        AbsoluteMainLayout.Children.Add(loginButtonStack);
        #endregion

        #region Popups
        AccountBlockedAlertPopup = new AccountBlockedAlert
        {
            IsVisible = false
        };
        AccountBlockedAlertPopup.SetValue(AccountBlockedAlert.PopupHeaderTextProperty, DraraRiaResx.label_account_blocked);
        AccountBlockedAlertPopup.SetValue(AccountBlockedAlert.PopupContentProperty, DraraRiaResx.msg_too_many_attempts);
        AccountBlockedAlertPopup.SetValue(AccountBlockedAlert.PopupButtonTextProperty, "Okay");
        AbsoluteLayout.SetLayoutBounds(AccountBlockedAlertPopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(AccountBlockedAlertPopup, AbsoluteLayoutFlags.All);
        AbsoluteMainLayout.Children.Add(AccountBlockedAlertPopup);

        SwapContractPopup = new SwapContractPopUp
        {
            IsVisible = false
        };
        SwapContractPopup.SetValue(SwapContractPopUp.PopupHeaderTextProperty, "Information");
        AbsoluteLayout.SetLayoutBounds(SwapContractPopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(SwapContractPopup, AbsoluteLayoutFlags.All);
        AbsoluteMainLayout.Children.Add(SwapContractPopup);

        Popup = new DraraRiaConfirmPopup();
        AbsoluteLayout.SetLayoutBounds(Popup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(Popup, AbsoluteLayoutFlags.All);
        AbsoluteMainLayout.Children.Add(Popup);
        #endregion

        Content = AbsoluteMainLayout;
    }

    private static object FindStaticResource(string key)
    {
        // Returns null when the key is missing, so a setter that uses the result gets null instead
        // of an exception.
        return Application.Current.Resources.TryGetValue(key, out var value) ? value : null;
    }

    void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
    {
        // The keyboard is hidden only once both fields hold at least one character.
        if (txtUsername.InputText.Length >= 1 && txtPassword.InputText.Length >= 1)
        {
            KeyBoardHelper.HideKeyboard();
        }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // This call is not awaited, because the method is async void. The iOS adjustments and the
        // reconnection check therefore run while the maintenance check is still pending.
        CheckMaintenanceSchedule();

        #region UI Changes for iOS
        if (App.IsiOS)
        {
            // On iOS, the bottom padding and margin are set to -35 and the top is zeroed, because
            // the page turns off the safe area.
            AbsoluteMainLayout.Padding = new Thickness(AbsoluteMainLayout.Padding.Left, 0, AbsoluteMainLayout.Padding.Right, -35);
            AbsoluteMainLayout.Margin = new Thickness(AbsoluteMainLayout.Margin.Left, 0, AbsoluteMainLayout.Margin.Right, -35);
        }
        #endregion

        CheckDebugReconnectionPIN();
    }

    private async void CheckMaintenanceSchedule()
    {
        // Guards against overlapping checks when the page appears again before the previous
        // check has finished.
        if (!_isCheckingUpdateInProgress)
        {
            try
            {
                _isCheckingUpdateInProgress = true;
                _cancelTokenSource = new CancellationTokenSource();
                CancellationToken token = _cancelTokenSource.Token;
                Task checkUpdateTask = CheckSystemUpdated();

                // Waits for whichever finishes first, the check or the timeout, so the page never
                // waits longer than AppConstants.CheckUpdateTimeout seconds. The check itself
                // keeps running after the timeout and may still update the page later.
                await Task.WhenAny(checkUpdateTask,
                    Task.Delay(TimeSpan.FromSeconds(AppConstants.CheckUpdateTimeout), token));

                // Cancels only the delay, so no timer is left running after the check finishes
                // first. It does not stop CheckSystemUpdated.
                _cancelTokenSource.Cancel();
            }
            finally
            {
                // Resets in finally, so a throw from the await cannot leave later checks blocked
                // forever.
                _isCheckingUpdateInProgress = false;
            }
        }
    }

    private async Task CheckSystemUpdated()
    {
        // An exception from SetSystemUpdate is only logged, so the notice and the connect button
        // keep the state their bindings give them.
        Log.Information("Starting check system update");
        try
        {
            await DraraRiaCoreApp.SetSystemUpdate();
            if (StaticSettings.IsSystemUnderMaintenance)
            {
                LorvaVel.Shared.Views.SystemMaintenancePage systemMaintenancePage =
                    new LorvaVel.Shared.Views.SystemMaintenancePage();
                // The maintenance page is opened through the dispatcher, so navigation runs on the
                // UI thread.
                Dispatcher.Dispatch(() =>
                {
                    systemMaintenancePage.ShowLogs(Navigation, StaticSettings.MaintenanceReason, StaticSettings.MaintenanceDuration);
                });
            }
            else
            {
                // When there is no maintenance, the notice is hidden and the connect button is
                // re-enabled, which overrides the IsButtonEnable and ButtonColor bindings.
                systemMaintenance.IsVisible = false;
                btnLogin.IsEnabled = true;
                // The indexer throws if "black" is missing from the application resources. The
                // catch below then logs it, and the button stays enabled but keeps its bound
                // colour.
                btnLogin.BackgroundColor = (Color)Application.Current.Resources["black"];

            }
        }
        catch (Exception ex)
        {
            Log.Information("Exception in CheckSystemUpdated: " + ex.Message);
        }
    }

    /// <summary>
    /// Brings the confirm popup to the front of the layout and then hides it; Biometric_Clicked
    /// does the same.
    /// </summary>
    void Button_Clicked(System.Object sender, System.EventArgs e)
    {
        AbsoluteMainLayout.RaiseChild(Popup);
        Popup.IsVisible = false;
    }
    void Biometric_Clicked(System.Object sender, System.EventArgs e)
    {
        AbsoluteMainLayout.RaiseChild(Popup);
        Popup.IsVisible = false;
    }
    void CheckDebugReconnectionPIN()
    {
        // The check runs on every appearance until App.ApplicationLaunched becomes true.
        if (!App.ApplicationLaunched)
        {
            KeyboardHelper.DebugReconnectionCheck(SwapContractPopup, AccountBlockedAlertPopup, AbsoluteMainLayout, this.Popup, this.KeyBoardLabel);
        }
    }
    /// <summary>
    /// Convert.ToBoolean turns a bool, or a "true"/"false" string in any case, into the flag and
    /// throws FormatException on other text. Without the key, FromLandingPage keeps its current
    /// value.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.ContainsKey("FromLandingPage"))
        {
            FromLandingPage = Convert.ToBoolean(query["FromLandingPage"]);
        }
    }
}
