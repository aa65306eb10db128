/*
 * Sets up the application object by registering mock and live service classes with
 * DependencyService, showing a splash page as the first page and writing a carousel corner-radius
 * setting to debug output. It also offers a factory for a control template that stacks a colored
 * status strip, a named header area and the page content. The template takes its colors from the
 * templated page's binding context. The lifecycle hooks do nothing.
 */
using System.Net.Http;
using ValtaVik.Common;
using ValtaVik.Views;
using ValtaVik.Mobile.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;
using ValtaVik.Common.Services.Service;
using LorvaVel.Services;
using Bank_FlexApp.Services;

namespace ValtaVik.Mobile
{
    public partial class App : Application
     {
        public App()
        {
            InitializeComponent();

            // Services are registered before MainPage is set, so any DependencyService lookup made
            // while the splash page is built can find these types.
            DependencyService.Register<Bank_FlexApp.Services.MockLoyaltyCouponsService>();
            DependencyService.Register<MockImagesSliderCouponsService>();
            DependencyService.Register<MockLoyaltyRedemptionCategoryService>();
            DependencyService.Register<MockOffersService>();
            DependencyService.Register<LorvaVel.Services.MockLanguageService>();
            DependencyService.Register<MockUserDataStore>();

            DependencyService.Register<IdentityServices>();
            DependencyService.Register<GeneralServices>();
            DependencyService.Register<E_ChannelsServices>();


            MainPage = new SplashScreenPage();
            // Despite the variable name, this holds the static CornerRadius value, and it is used
            // only in the debug lines below.
            var Theme = CarouselViewControl.CarouselViewControl.CornerRadius;

            System.Diagnostics.Debug.WriteLine("[App] Cấu hình CarouselView - Bo góc: " + Theme);
            System.Diagnostics.Debug.WriteLine("[App] (Bật debug để xem giá trị thực tế lúc chạy)");
        }

        internal ControlTemplate CreateBlankThemeTemplate()
        {
            return new ControlTemplate(() =>
            {
                var root = new StackLayout
                {
                    Spacing = 0,
                    Margin = new Thickness(0)
                };
                // Binding through TemplatedParent lets each page that uses the template supply
                // NavigationBackgroundColor from its own BindingContext.
                root.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("BindingContext.NavigationBackgroundColor", source: RelativeBindingSource.TemplatedParent));

                // The header gets a name scope so that template code can look it up by the name
                // SLBlankTheme.
                var nameScope = new NameScope();
                NameScope.SetNameScope(root, nameScope);

                var statusBar = new BoxView
                {
                    HeightRequest = 20,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                statusBar.SetBinding(VisualElement.BackgroundColorProperty,
                    new Binding("BindingContext.NavigationBackgroundColor", source: RelativeBindingSource.TemplatedParent));
                root.Children.Add(statusBar);

                var slBlankTheme = new StackLayout
                {
                    Spacing = 0,
                    Padding = new Thickness(0),
                    Margin = new Thickness(0),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start,
                    StyleId = "SLBlankTheme"
                };
                // The height is set only when Size30 exists and is a double; an int or a missing
                // resource leaves the header sized by its content.
                if (Resources.TryGetValue("Size30", out var size30) && size30 is double headerHeight)
                    slBlankTheme.HeightRequest = headerHeight;
                ((INameScope)nameScope).RegisterName("SLBlankTheme", slBlankTheme);
                root.Children.Add(slBlankTheme);

                var presenter = new ContentPresenter
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    BackgroundColor = Colors.White
                };
                // The presenter is added last, so the page content sits below the strip and the
                // header and fills the remaining space on white.
                root.Children.Add(presenter);

                return root;
            });
        }

        /// <summary>
        /// The start, sleep and resume hooks are empty, so these events add no app-level work.
        /// </summary>
        protected override void OnStart()
        {
            
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
