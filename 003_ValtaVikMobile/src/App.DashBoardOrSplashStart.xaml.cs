using ValtaVik.Common.Constants;
using ValtaVik.Common.Helpers;
using ValtaVik.Common.Threading;
using ValtaVik.Mobile.Core.Resources;
using ValtaVik.Mobile.Core.Sessions;
using ValtaVik.Mobile.Core.Views;
using ValtaVik.Services;
using ValtaVik.Services.Interface;
using ValtaVik.ViewModels.Authentications;
using ValtaVik.ViewModels.Base;
using ValtaVik.ViewModels.Factory;
using ValtaVik.ViewModels.Transactions;
using ValtaVik.Views.Core.Views;
using ValtaVik.Views.Core.Views.Authentications;
using System.Diagnostics;
using ValtaVik.Mobile.Core.Base;
using LorvaVel.Shared.Resources;
using LorvaVel.Base.Models;
using Microsoft.Maui.Layouts;

namespace ValtaVik.Mobile
{
    public partial class App : Application
    {
        public App()
        {
            Threading.SynchronousExecution();

            InitializeComponent();

            AppCulture.ReInitLanguages((UserLanguage)(Preferences.Default.Get("user_language", nameof(UserLanguage.eng))?.ToEnum<UserLanguage>() ?? 0));

            AppFont.ReInitFonts();

            bool isAppFirstTimeInstall = Preferences.Default.Get("isAppFirstTimeInstall", true) == true;

            MainPage = DependencyService.Get<IAuthentication>().IsLogin && !isAppFirstTimeInstall ? (new DashBoard()) : (new Splash());

            _ = XamarinHelpers.CheckPasswordIsDefault();

#if DVAL
            if (!string.IsNullOrEmpty(DVALAPPEnviromentHeader.IP.ToString()))
            {
                Debug.WriteLine($"{DateTime.Now}|[INFO]|Dev. Environment: {DVALAPPEnviromentHeader.IP}");

                _ = Task.Factory.StartNew(() => MessageHelper.ShowWarningMessage($"[INFO]\nDev: {XamarinHelpers.Instance.CurrentDVALHeader.IP4}", "Server IP"));
            }
#endif

			 ValtaVik.Common.XamarinHelpers.OnPropertyChanged += XamarinHelpers_OnPropertyChanged;

            SetRsaClientKeys();
        }

        private void XamarinHelpers_OnPropertyChanged(object sender, PropertyChangedOnEvent e)
        {
            switch (e.Property)
            {
                case nameof(XamarinHelpers.Instance.ActivePage):
                    {
                        if ((XamarinHelpers.Instance.ActivePage is not Page activePage) || sender is not XamarinHelpers.NavigationArgs navigationArgs)
                        {
                            break;
                        }

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            switch (navigationArgs.NavigationAction)
                            {
                                case XamarinHelpers.NavigationPageActionE.PushForm:

                                    _ = Current.MainPage.Navigation
                                    .PushModalAsync(activePage);
                                    break;

                                case XamarinHelpers.NavigationPageActionE.PushPage:

#if DEBUG
                                    Debug.WriteLine($"[MSG]\n{Current.MainPage.Navigation?.NavigationStack.Count ?? 0}|[NavigationStack.Count]");
#endif

                                    _ = Current.MainPage.Navigation?
                                    .PushAsync(activePage);

                                    break;

                                case XamarinHelpers.NavigationPageActionE.InsertPageBefore:

                                    Current.MainPage.Navigation
                                    .InsertPageBefore(activePage, (sender as Page));
                                    break;

                                case XamarinHelpers.NavigationPageActionE.RemovePage:

#if DEBUG
                                    Debug.WriteLine($"[MSG]\n{Current.MainPage.Navigation?.NavigationStack.Count ?? 0}|[NavigationStack.Count]");
#endif

                                    Current.MainPage.Navigation?
                                    .RemovePage(activePage);
                                    break;

                                case XamarinHelpers.NavigationPageActionE.PopToRoot:

                                    if ((Current.MainPage.Navigation?.NavigationStack.Count ?? 0) > 1)
                                    {
                                        _ = VIEW_Dashboard.Instance.ROOT_NAVIGATOR_Popping();
                                    }

#if DEBUG
                                    Debug.WriteLine($"[MSG]\n{Current.MainPage.Navigation?.NavigationStack.Count ?? 0}|[NavigationStack.Count]");
#endif

                                    _ = Current.MainPage.Navigation?
                                    .PopToRootAsync();
                                    break;

                                case XamarinHelpers.NavigationPageActionE.PopPage:

                                    if ((Current.MainPage.Navigation?.NavigationStack.Count ?? 0) > 1)
                                    {
                                        _ = VIEW_Dashboard.Instance.ROOT_NAVIGATOR_Popping();
                                    }

#if DEBUG
                                    Debug.WriteLine($"[MSG]\n{Current.MainPage.Navigation?.NavigationStack.Count ?? 0}|[NavigationStack.Count]");
#endif

                                    _ = Current.MainPage.Navigation?
                                    .PopAsync();

                                    break;

                                case XamarinHelpers.NavigationPageActionE.PopFormPage:
                                    _ = Current.MainPage.Navigation.PopModalAsync();
                                    break;

                                case XamarinHelpers.NavigationPageActionE.RootFormPage:

                                    XamarinHelpers.NavigationPageActionE.RootFormPage _formType
                                    = (XamarinHelpers.Instance.NavigationPageAction as XamarinHelpers.NavigationPageActionE.RootFormPage) ?? new XamarinHelpers.NavigationPageActionE.RootFormPage(DisplayPopupE.RetrySessionExpired);
                                    switch (_formType?.displayPopup)
                                    {
                                        case DisplayPopupE.Login:

#if DEBUG
                                            Debug.WriteLine($"[MSG]\n{Current.MainPage.Navigation?.NavigationStack.Count ?? 0}|[NavigationStack.Count]");
#endif

                                            _ = Current.MainPage.Navigation?
                                            .PopToRootAsync();

                                            _ = VIEW_Dashboard.Instance.ROOT_NAVIGATOR_LOGIN()
                                                .ContinueWith((t) =>
                                                {
                                                    _ = MainThread.InvokeOnMainThreadAsync(async () =>
                                                    {
                                                        bool isAuthenticated = DependencyService.Get<IAuthentication>().IsLogin;

                                                        if (isAuthenticated == true)
                                                        {
                                                            _ = XamarinHelpers.CheckPasswordIsDefault();

                                                            _ = new DashBoard()
                                                            {
                                                                PopupQueue = 0
                                                            };
                                                        }
                                                    });
                                                }, TaskContinuationOptions.OnlyOnRanToCompletion);
                                            break;

                                        case DisplayPopupE.RetrySessionExpired:
                                            {

#if DEBUG
                                                Debug.WriteLine($"[MSG]\n{Current.MainPage.Navigation?.NavigationStack.Count ?? 0}|[NavigationStack.Count]");
#endif

                                                _ = Current.MainPage.Navigation?
                                                .PopToRootAsync();

                                                _ = VIEW_Dashboard.Instance.ROOT_NAVIGATOR_SESSION_EXPIRED()
                                                   .ContinueWith((t) =>
                                                   {
                                                       _ = MainThread.InvokeOnMainThreadAsync(async () =>
                                                       {
                                                       if (XamarinHelpers.Instance.GoSettingsPage == true)
                                                           {
                                                               _ = MessageHelper.ShowInfoMessage(

                                                                   I18N.GetString("session_expired_desc1"),
                                                                   I18N.GetString("session_expired_title"));

                                                               _ = new Settings()
                                                               {
                                                                   PopupQueue = 0
                                                               }.NavigateTo();

                                                               _ = Task.Factory.StartNew(async () =>
                                                               {
                                                                   await Task.Delay(1500);
                                                                   XamarinHelpers.Instance.GoSettingsPage = false;
                                                               });
                                                           }
                                                       });
                                                   }, TaskContinuationOptions.OnlyOnRanToCompletion);
                                            }
                                            break;

                                        default:
                                            break;
                                    }

                                    break;

                                default:
                                    break;
                            }
                        });

                        break;
                    }
            }
        }

        void BackButtonTransparentCommand(object s, System.EventArgs e)
        {
            _ = VIEW_Dashboard.Instance.VIEWMODEL.NavigationBackAsyncCommand.ExecuteAsync(null);
        }

        private ControlTemplate CreatePageHeaderTemplate()
        {
            return new ControlTemplate(() =>
            {
                var backButtonTap = new TapGestureRecognizer();
                backButtonTap.Tapped += BackButtonTransparentCommand;
                backButtonTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("BindingContext.NavigationAction", source: RelativeBindingSource.TemplatedParent));

                var backIcon = new Image
                {
                    Margin = new Thickness(0, 7, 0, 0),
                    Source = new FontImageSource
                    {
                        Glyph = "&",
                        Color = Color.FromArgb("#EB2227"),
                        FontFamily = "LANVANORIcon"
                    }
                };
                backIcon.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");

                var backButton = new Frame
                {
                    HasShadow = false,
                    HeightRequest = 41,
                    WidthRequest = 41,
                    BackgroundColor = Colors.White,
                    BorderColor = Colors.White,
                    CornerRadius = 20,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    Content = backIcon
                };
                AbsoluteLayout.SetLayoutBounds(backButton, new Rect(0.04, 1, -1, -1));
                AbsoluteLayout.SetLayoutFlags(backButton, AbsoluteLayoutFlags.PositionProportional);
                backButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("BindingContext.isBackVisible", source: RelativeBindingSource.TemplatedParent));
                backButton.GestureRecognizers.Add(backButtonTap);

                var headerLabel = new Label();
                AbsoluteLayout.SetLayoutBounds(headerLabel, new Rect(0.5, 1, -1, -1));
                headerLabel.SetDynamicResource(View.MarginProperty, "TB6");
                AbsoluteLayout.SetLayoutFlags(headerLabel, AbsoluteLayoutFlags.PositionProportional);
                headerLabel.SetBinding(Label.TextProperty, new Binding("BindingContext.HeaderText", source: RelativeBindingSource.TemplatedParent));
                headerLabel.SetDynamicResource(VisualElement.StyleProperty, "page_header");
                headerLabel.SetValue(Label.TextColorProperty, Resources["lipstick"]);

                var header = new AbsoluteLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Center
                };
                header.SetBinding(VisualElement.HeightRequestProperty, new Binding("BindingContext.HeaderHeight", source: RelativeBindingSource.TemplatedParent));
                header.Children.Add(backButton);
                header.Children.Add(headerLabel);

                var pageContent = new ContentPresenter
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Colors.White
                };

                return new StackLayout
                {
                    Spacing = 0,
                    BackgroundColor = Colors.White,
                    Children =
                    {
                        header,
                        pageContent
                    }
                };
            });
        }

        private void SetRsaClientKeys()
        {
            var publicKey = RSAKeyHelper.GetPublicKey();
            var privateKey = RSAKeyHelper.GetPrivateKey();

            var appConfig = DependencyService.Get<IAppConfigService>();
            var currentPrivateKey = appConfig.GetConfig<string>(KeyAppConstant.PRIVATE_KEY);

            if (string.IsNullOrEmpty(currentPrivateKey))
            {
                appConfig.SetConfig(KeyAppConstant.PRIVATE_KEY, privateKey);
            }
        }

    }
}
