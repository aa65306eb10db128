/*
 * Sets up the app's language, main page and session flags at startup, reacts to resume, runs
 * browser-based sign-in, and builds a header control template in code. The constructor reads the
 * saved language from secure storage, loads the matching dictionary JSON and resx culture through
 * LoadDictionary, and only then runs InitializeComponent and creates MainPage. Authenticate and
 * Authenticate_PO block on WebAuthenticator and always hand back a completed task holding either
 * the returned "code", an "error" value, "Error" or an exception message, so callers must tell
 * these apart by the string itself. CreateScannerTemplateContent builds a navigation bar, a
 * scanner header and a ContentPresenter. Each of its bindings resolves against the templated
 * parent's BindingContext through FromTemplate.
 */
using Microsoft.Maui.Controls;
using BankFlexUpdater.Shared;
using BankFlexUpdater.Shared.Tasks;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using System;
using Newtonsoft.Json;
using System.Runtime;
using Microsoft.Maui.Authentication;
using System.Web;
using System.Timers;
using static Android.Resource;

namespace ValtaVik.Mobile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// One-shot flag read by OnResume: when it is true on resume it is cleared first, so a
        /// single authorisation round trip triggers at most one data refresh.
        /// </summary>
        public bool isPOAuthorise { get; set; }

        /// <summary>
        /// The dictionary and resx culture are set before InitializeComponent and before MainPage
        /// is created, so the first page is constructed after the language has been chosen.
        /// </summary>
        public App()
        {
            // The secure storage read blocks on .Result; a null value means no preference was ever
            // stored, so a first launch falls back to Khmer, while a stored value is read a second
            // time below and passed to LoadDictionary.
            if (SecureStorage.Default.GetAsync("LANG_PREFERENCE_KEY").Result == null)
            {
                LoadDictionary(LorvaVel.Model.CultureInfo.CambodiaKhmer); //first load
            }
            else
            {
                LoadDictionary(SecureStorage.Default.GetAsync("LANG_PREFERENCE_KEY").Result);
            }

            InitializeComponent();

            MainPage = new MobileNavPage();

            // Clears the session-timeout screen flag on every construction of App, so a new App
            // instance never starts out believing that screen is showing.
            LorvaVel.Shared.LorvaVelBase.isOnSessionTimeoutScreen = false;

            // Any stored BankFlexProductTypes_5.json is deleted each time App is constructed; the
            // Exists check limits the delete to when the file is present.
            if (File.Exists(BankFlexFileIO.GetBankFlexFilePath() + "/" + "BankFlexProductTypes_5.json"))
                File.Delete(BankFlexFileIO.GetBankFlexFilePath() + "/" + "BankFlexProductTypes_5.json");
        }

        /// <summary>
        /// Runs two independent checks in order: a pending authorisation refresh first, then the
        /// lock screen if the app was marked paused; both can fire on the same resume.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            if (isPOAuthorise == true)
            {
                isPOAuthorise = false;
                // The flag is cleared even on the login screen, so a resume there drops the
                // refresh rather than postponing it; the refresh is dispatched to the UI thread
                // and awaited with ConfigureAwait(false).
                if (!LorvaVel.Shared.LorvaVelBase.isOnLoginScreen)
                    LorvaVel.Shared.LorvaVelBase.RunOnUIThread(async () => await LorvaVel.Shared.LorvaVelBase.RefreshData().ConfigureAwait(false));
            }

            // When the shared paused flag is set, the lock screen route is pushed on the UI thread
            // with an empty parameter; this method does not reset the flag.
            if (LorvaVel.Shared.LorvaVelBase.isAppPaused)
                LorvaVel.Shared.LorvaVelBase.RunOnUIThread(async () => await MauiProgram.NavigatetoPage(AppSettings.Routes.LockScreen, "", true));
        }

        protected override void OnSleep()
        {
            base.OnSleep();
        }

        /// <summary>
        /// Builds the dictionary path from the BankFlex folder plus "BankFlexDictionary" + culture
        /// + ".json"; for example "en_US" gives BankFlexDictionaryen_US.json and a resx culture of
        /// "en-US". An unknown culture falls back to the Khmer file, and if that file is also
        /// missing File.ReadAllText throws.
        /// </summary>
        internal static void LoadDictionary(string culture)
        {
            // check if file exists if not return culture CambodiaKhmer
            if (!File.Exists(BankFlexFileIO.GetBankFlexFilePath() + "/" + "BankFlexDictionary" + culture + ".json"))
                culture = LorvaVel.Model.CultureInfo.CambodiaKhmer;

            string dicjson = File.ReadAllText(BankFlexFileIO.GetBankFlexFilePath() + "/" + "BankFlexDictionary" + culture + ".json");
            LorvaVel.Shared.LorvaVelBase.mobileDictionary = JsonConvert.DeserializeObject<LorvaVel.Model.BankFlexGenericToApp.BankFlexDictionary>(dicjson);
            // .NET culture names use hyphens, so underscores in the stored code are replaced; a
            // name that CultureInfo does not recognise throws CultureNotFoundException here.
            LorvaVel.Views.Resx.BankFlexResx.Culture = new System.Globalization.CultureInfo(culture.Replace('_', '-'));

            // Utility resx content is filled only while it is empty, so later language switches
            // through this method keep the first loaded content.
            if (LorvaVel.Shared.LorvaVelBase.utilityResxContent.Count == 0)
                LorvaVel.Shared.LorvaVelBase.utilityResxContent = MauiProgram.CurrentLanguageUtility("");
        }

        /// <summary>
        /// Opens the sign-in page in the system browser with its title hidden and a fixed callback
        /// URI. It then blocks until a result arrives and scans the returned properties. An
        /// exception from any step, including an invalid url or the platform's cancellation, is
        /// caught and its message returned as the result, so the task never faults.
        /// </summary>
        public static Task<string> Authenticate(string url, string callbackScheme = "bredmb")
        {
            WebAuthenticatorResult r = null;

            try
            {
                WebAuthenticatorOptions wa = new WebAuthenticatorOptions();
                wa.ShowTitle = false;
                // new Uri throws UriFormatException for a relative or malformed url; the catch
                // below turns that into its message string.
                wa.Url = new Uri(url);
                wa.CallbackUrl = new Uri("bredmb://");

                // Each pass blocks the calling thread on .Result, and the loop only exits on a
                // non-null result or an exception.
                while (r == null)
                    r = WebAuthenticator.AuthenticateAsync(wa).Result;


                // Returns the value of the first "code" or "error" key it finds, so a successful
                // sign-in returns its authorization code.
                foreach (var keyValuePair in r.Properties)
                {
                    if (keyValuePair.Key == "code")
                    {
                        System.Diagnostics.Debug.WriteLine("code received");
                        return Task.FromResult(keyValuePair.Value);
                    }
                    if (keyValuePair.Key == "error")
                    {
                        System.Diagnostics.Debug.WriteLine("error: " + keyValuePair.Value);
                        return Task.FromResult(keyValuePair.Value);
                    }
                }

                // Reached when neither a "code" nor an "error" key is present.
                return Task.FromResult("Error");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("error: " + ex.Message);
                return Task.FromResult(ex.Message);
            }
        }

        /// <summary>
        /// Same flow as Authenticate, but it registers a different callback URI and logs every
        /// property key before matching "code" or "error", which helps trace what the provider sent
        /// back.
        /// </summary>
        public static Task<string> Authenticate_PO(string url, string callbackScheme = "bredmb")
        {
            WebAuthenticatorResult r = null;

            try
            {
                WebAuthenticatorOptions wa = new WebAuthenticatorOptions();
                wa.ShowTitle = false;
                wa.Url = new Uri(url);
                wa.CallbackUrl = new Uri("bredmbpoauthorise://");

                while (r == null)
                    r = WebAuthenticator.AuthenticateAsync(wa).Result;


                foreach (var keyValuePair in r.Properties)
                {
                    System.Diagnostics.Debug.WriteLine("Key: " + keyValuePair.Key);
                    if (keyValuePair.Key == "code")
                    {
                        System.Diagnostics.Debug.WriteLine("code received");
                        return Task.FromResult(keyValuePair.Value);
                    }
                    if (keyValuePair.Key == "error")
                    {
                        System.Diagnostics.Debug.WriteLine("error: " + keyValuePair.Value);
                        return Task.FromResult(keyValuePair.Value);
                    }
                }

                // Reached when neither a "code" nor an "error" key is present.
                return Task.FromResult("Error");
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("error: " + ex.Message);
                return Task.FromResult(ex.Message);
            }
        }

        static string GetIdentityServerUrl(string identityServiceBaseUrl)
        {
            if (!Uri.TryCreate(identityServiceBaseUrl, UriKind.Absolute, out Uri urlUri))
                return "";

            Uri httpsVersion = new UriBuilder(urlUri) { Scheme = Uri.UriSchemeHttps, Port = -1 }.Uri;

            {
                identityServiceBaseUrl = httpsVersion.ToString();
            }

            return identityServiceBaseUrl;

        }

        /// <summary>
        /// Binds relative to the TemplatedParent, so paths like "BindingContext.HeaderText" read
        /// from the binding context of the control that uses this template rather than from the
        /// template element itself.
        /// </summary>
        private static Binding FromTemplate(string path) => new Binding(path, source: RelativeBindingSource.TemplatedParent);

        /// <summary>
        /// Builds the template top to bottom: a 10-unit coloured strip, the navigation grid inside
        /// a margin-padded stack, the semi-transparent scanner header, and finally the
        /// ContentPresenter. Named elements go into a new NameScope attached to the root, so name
        /// lookups inside the template resolve to these instances.
        /// </summary>
        private View CreateScannerTemplateContent()
        {
            Microsoft.Maui.Controls.Internals.INameScope nameScope = new Microsoft.Maui.Controls.Internals.NameScope();

            var templateRoot = new StackLayout { Spacing = 0, Margin = new Thickness(0) };
            Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(templateRoot, nameScope);
            // The root and the top strip share the same background binding, so the strip blends
            // into the header colour.
            templateRoot.SetBinding(VisualElement.BackgroundColorProperty, FromTemplate("BindingContext.NavigationBackgroundColor"));

            var topBar = new BoxView { HeightRequest = 10, HorizontalOptions = LayoutOptions.FillAndExpand };
            topBar.SetBinding(VisualElement.BackgroundColorProperty, FromTemplate("BindingContext.NavigationBackgroundColor"));
            templateRoot.Children.Add(topBar);

            var postLogonTheme = new StackLayout
            {
                StyleId = "SLPostLogonDefaultTheme",
                Spacing = 10,
                Padding = new Thickness(0),
                Margin = new Thickness(15, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            nameScope.RegisterName("SLPostLogonDefaultTheme", postLogonTheme);

            var navigationGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // Three columns: 41 units for the back button, the rest for the title, and 41 units on
            // the right; the settings icon, favourite star and three-dots frame all sit in column
            // 2, and their IsVisible bindings decide which one shows.
            navigationGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(41) });
            navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(41) });

            // Back button
            var backFrame = new Frame
            {
                HasShadow = false,
                MinimumHeightRequest = 41,
                MinimumWidthRequest = 41,
                WidthRequest = 41,
                HeightRequest = 41,
                CornerRadius = 20,
                Padding = new Thickness(0),
                Margin = new Thickness(0)
            };
            Grid.SetRow(backFrame, 0);
            Grid.SetColumn(backFrame, 0);
            backFrame.SetBinding(VisualElement.BackgroundColorProperty, FromTemplate("BindingContext.NavigationCircleBackgroundColor"));
            backFrame.SetBinding(Frame.BorderColorProperty, FromTemplate("BindingContext.NavigationCircleOutlineColor"));
            // Visibility and the tap's CommandParameter both come from the bound context; the
            // Tapped handler receives NavigationAction through the gesture recogniser's parameter.
            backFrame.SetBinding(VisualElement.IsVisibleProperty, FromTemplate("BindingContext.isBackVisible"));
            var backTap = new TapGestureRecognizer();
            backTap.Tapped += BackButtonTransparentCommand;
            backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, FromTemplate("BindingContext.NavigationAction"));
            backFrame.GestureRecognizers.Add(backTap);

            var backImage = new Image
            {
                Margin = new Thickness(0, 5, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            backImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
            var backGlyph = new FontImageSource { Glyph = "&", FontFamily = "BREDAPPIcon" };
            backGlyph.SetBinding(FontImageSource.ColorProperty, FromTemplate("BindingContext.NavigationTextColor"));
            backImage.Source = backGlyph;
            backFrame.Content = backImage;
            navigationGrid.Children.Add(backFrame);

            // Page title
            var headerLabel = new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(6, 0)
            };
            Grid.SetRow(headerLabel, 0);
            Grid.SetColumn(headerLabel, 1);
            headerLabel.SetBinding(Label.TextProperty, FromTemplate("BindingContext.HeaderText"));
            headerLabel.SetDynamicResource(VisualElement.StyleProperty, "page_header");
            headerLabel.SetBinding(Label.TextColorProperty, FromTemplate("BindingContext.NavigationTextColor"));
            // The "TB6" dynamic resource supplies the label's Margin, on top of its fixed 6-unit
            // horizontal Padding.
            headerLabel.SetDynamicResource(View.MarginProperty, "TB6");
            navigationGrid.Children.Add(headerLabel);

            // Settings icon
            var settingsImage = new Image { HorizontalOptions = LayoutOptions.End };
            Grid.SetRow(settingsImage, 0);
            Grid.SetColumn(settingsImage, 2);
            settingsImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIconNav");
            settingsImage.SetBinding(VisualElement.IsVisibleProperty, FromTemplate("BindingContext.IsSettingIconVisible"));
            // Font family and size are fixed here, while the glyph and colour come from the
            // binding context, so a page can swap the settings icon by changing SettingIcon.
            var settingsGlyph = new FontImageSource { FontFamily = "abafonts", Size = 28 };
            settingsGlyph.SetBinding(FontImageSource.GlyphProperty, FromTemplate("BindingContext.SettingIcon"));
            settingsGlyph.SetBinding(FontImageSource.ColorProperty, FromTemplate("BindingContext.NavigationTextColor"));
            settingsImage.Source = settingsGlyph;
            var settingsTap = new TapGestureRecognizer();
            settingsTap.Tapped += TapGestureRecognizer_Tapped;
            settingsImage.GestureRecognizers.Add(settingsTap);
            navigationGrid.Children.Add(settingsImage);

            // Favourite icon
            var outerStarFrame = new Frame
            {
                StyleId = "outerStarFrame",
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                MinimumWidthRequest = 41,
                HeightRequest = 41,
                WidthRequest = 41,
                MinimumHeightRequest = 41,
                BackgroundColor = Colors.Pink,
                CornerRadius = 22,
                HorizontalOptions = LayoutOptions.End,
                HasShadow = false,
                ClassId = "FFavorites"
            };
            nameScope.RegisterName("outerStarFrame", outerStarFrame);
            Grid.SetRow(outerStarFrame, 0);
            Grid.SetColumn(outerStarFrame, 2);
            // The frame and the star image inside it are bound to the same flag, so both hide
            // together.
            outerStarFrame.SetBinding(VisualElement.IsVisibleProperty, FromTemplate("BindingContext.IsFavouriteIconVisible"));

            var starImage = new Image
            {
                Margin = new Thickness(1, 5, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            starImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
            starImage.SetBinding(VisualElement.IsVisibleProperty, FromTemplate("BindingContext.IsFavouriteIconVisible"));
            // Unlike the back and settings glyphs, the star's colour is fixed here and does not
            // follow NavigationTextColor.
            starImage.Source = new FontImageSource
            {
                Glyph = "\uF003",
                Color = Microsoft.Maui.Graphics.Color.FromArgb("#D61229"),
                FontFamily = "BREDAPPIcon",
                Size = 22
            };
            var starTap = new TapGestureRecognizer();
            starTap.Tapped += TapGestureRecognizer_Tapped_Favourite;
            starImage.GestureRecognizers.Add(starTap);
            outerStarFrame.Content = starImage;
            navigationGrid.Children.Add(outerStarFrame);

            // Three dots menu
            var outerStarFrame1 = new Frame
            {
                StyleId = "outerStarFrame1",
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                MinimumWidthRequest = 41,
                HeightRequest = 41,
                WidthRequest = 41,
                MinimumHeightRequest = 41,
                BackgroundColor = Colors.White,
                HorizontalOptions = LayoutOptions.End,
                HasShadow = false,
                ClassId = "F3Dots"
            };
            nameScope.RegisterName("outerStarFrame1", outerStarFrame1);
            Grid.SetRow(outerStarFrame1, 0);
            Grid.SetColumn(outerStarFrame1, 2);
            outerStarFrame1.SetBinding(VisualElement.IsVisibleProperty, FromTemplate("BindingContext.Is3DotsVisible"));

            var dotsImage = new Image
            {
                Margin = new Thickness(1, 5, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            dotsImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIconBox");
            dotsImage.SetBinding(VisualElement.IsVisibleProperty, FromTemplate("BindingContext.Is3DotsVisible"));
            var dotsGlyph = new FontImageSource { Glyph = "t", FontFamily = "BREDAPPIcon" };
            // The dots colour comes from the "black" dynamic resource, so it follows a theme
            // change of that key rather than the bound navigation colour.
            dotsGlyph.SetDynamicResource(FontImageSource.ColorProperty, "black");
            FlexLayout.SetAlignSelf(dotsGlyph, Microsoft.Maui.Layouts.FlexAlignSelf.End);
            dotsImage.Source = dotsGlyph;
            var dotsTap = new TapGestureRecognizer();
            dotsTap.Tapped += F3DotsTapGestureRecognizer_Tapped;
            dotsImage.GestureRecognizers.Add(dotsTap);
            outerStarFrame1.Content = dotsImage;
            navigationGrid.Children.Add(outerStarFrame1);

            postLogonTheme.Children.Add(navigationGrid);
            templateRoot.Children.Add(postLogonTheme);

            // Scanner header
            var scannerHeader = new StackLayout
            {
                StyleId = "GrdScannerHeader",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Colors.Black,
                Opacity = 0.7
            };
            nameScope.RegisterName("GrdScannerHeader", scannerHeader);
            // The handler is attached before slHeader and the logo frame are added, so ChildAdded
            // fires for both of those additions.
            scannerHeader.ChildAdded += GrdScannerHeader_ChildAdded;

            var slHeader = new StackLayout
            {
                StyleId = "slHeader",
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(14, 10, 14, 0),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start
            };
            nameScope.RegisterName("slHeader", slHeader);
            // Attached before the two labels are added, so this handler runs once for each of
            // them.
            slHeader.ChildAdded += GrdScannerHeader_slHeader_ChildAdded;

            // Title and description text are read from the resx class once, when the template is
            // built; they are plain values, not bindings, so a later culture change does not
            // update them.
            var lblPageTitle = new Label
            {
                StyleId = "lblPageTitle",
                Text = LorvaVel.Shared.Resources.BankFlexResx.label_scan_QR,
                FontFamily = "SourceSansProBold",
                FontAttributes = FontAttributes.None
            };
            nameScope.RegisterName("lblPageTitle", lblPageTitle);
            lblPageTitle.SetDynamicResource(Label.FontSizeProperty, "Size24");
            lblPageTitle.SetDynamicResource(Label.TextColorProperty, "white");
            slHeader.Children.Add(lblPageTitle);

            var lblPageTitleDesc = new Label
            {
                StyleId = "lblPageTitleDesc",
                Text = LorvaVel.Shared.Resources.BankFlexResx.msg_position_QR_in_frame,
                FontFamily = "SourceSansProRegular",
                FontAttributes = FontAttributes.None
            };
            nameScope.RegisterName("lblPageTitleDesc", lblPageTitleDesc);
            lblPageTitleDesc.SetDynamicResource(Label.FontSizeProperty, "Size16");
            lblPageTitleDesc.SetDynamicResource(Label.TextColorProperty, "white");
            slHeader.Children.Add(lblPageTitleDesc);

            scannerHeader.Children.Add(slHeader);

            var frameCabLogo = new Frame
            {
                StyleId = "FrameCabLogo",
                HeightRequest = 28,
                Padding = new Thickness(10, 5),
                Margin = new Thickness(0, 20, 0, 0),
                BackgroundColor = Colors.White,
                BorderColor = Colors.White,
                CornerRadius = 10,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center
            };
            nameScope.RegisterName("FrameCabLogo", frameCabLogo);
            frameCabLogo.SetDynamicResource(VisualElement.WidthRequestProperty, "Size180");

            var logoRow = new StackLayout { Orientation = StackOrientation.Horizontal };

            logoRow.Children.Add(new Image
            {
                Source = ImageSource.FromFile("cab_logo_t.png"),
                WidthRequest = 20,
                HeightRequest = 20
            });

            var bankNameLabel = new Label
            {
                Text = "DALNEVAN Cambodia Bank",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            // The colour is applied only if "lipstick" is found in this Application's resources,
            // and it is copied as a fixed value, so a later change to that resource is not picked
            // up.
            if (Resources.TryGetValue("lipstick", out object lipstickColor))
                bankNameLabel.SetValue(Label.TextColorProperty, lipstickColor);
            bankNameLabel.SetDynamicResource(Label.FontSizeProperty, "Size10");
            logoRow.Children.Add(bankNameLabel);

            var logoIcon = new Image
            {
                Margin = new Thickness(0, 2, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            logoIcon.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
            logoIcon.Source = new FontImageSource
            {
                Glyph = "(",
                FontFamily = "BREDAPPIcon",
                Size = 23,
                Color = Colors.Black
            };
            logoRow.Children.Add(logoIcon);

            frameCabLogo.Content = logoRow;
            scannerHeader.Children.Add(frameCabLogo);
            templateRoot.Children.Add(scannerHeader);

            // Added last, so the page content renders below the navigation bar and scanner header
            // and fills the remaining space.
            templateRoot.Children.Add(new ContentPresenter
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            });

            return templateRoot;
        }
    }
}
