/*
 * Sets up the app when it is built: the thread culture comes from config, then JSON settings and
 * service registrations are set, and every Entry handler gets an Android mapping.
 * CreateHeaderTemplate gives pages a template with a colored strip above their content. On start,
 * a background task fetches an offline banner and caches the deserialized response.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using LorvaVel.Shared.Contracts;
using ValtaVik.Common.Services;
using ValtaVik.Helper;
using ValtaVik.Utils;
using Newtonsoft.Json;

namespace ValtaVik.Mobile
{
    public partial class App : Microsoft.Maui.Controls.Application
    {
        public App()
        {
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(Config.GetCurrentCulture());
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentCulture;
            InitializeComponent();
            InitJsonSerializerSettingHelper.InitCommonSetting();
            AppDependency.RegisterBaseServices();
            AppDependency.RegisterServices();

            // This mapping runs for every Entry handler; the Android cast skips any view that is
            // not an Android View.
            Microsoft.Maui.Handlers.EntryHandler.Mapper.AppendToMapping("Remover", (h, v) =>
            {
                if (h.PlatformView is Android.Views.View platformView)
                {
                    try
                    {
                        // An empty list means no part of the view is excluded from system
                        // gestures; if the assignment throws, the error is logged and the handler
                        // carries on.
                        platformView.SystemGestureExclusionRects = new System.Collections.Generic.List<Android.Graphics.Rect>();
                    }
                    catch (Exception e)
                    {
                        Logger.LogError("Android 10 not supported for compact right swipe");
                        Logger.LogError(e.Message + "||Trace:>||" + e.StackTrace);
                    }
                }
            });

        }

        internal static Microsoft.Maui.Controls.ControlTemplate CreateHeaderTemplate()
        {
            return new Microsoft.Maui.Controls.ControlTemplate(() =>
            {
                var header = new Microsoft.Maui.Controls.BoxView
                {
                    VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                    HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                    HeightRequest = 20d
                };
                // A dynamic resource makes the color follow runtime changes to the "blurple"
                // resource entry.
                header.SetDynamicResource(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty, "blurple");

                var presenter = new Microsoft.Maui.Controls.ContentPresenter
                {
                    VerticalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand,
                    HorizontalOptions = Microsoft.Maui.Controls.LayoutOptions.FillAndExpand
                };

                // The vertical stack puts the 20-unit strip above the presenter, which shows the
                // templated page's own content.
                var layout = new Microsoft.Maui.Controls.StackLayout();
                layout.Children.Add(header);
                layout.Children.Add(presenter);
                return layout;
            });
        }

        protected override void OnStart()
        {
            // Task.Run keeps the network call off startup; the task is not awaited.
            Task.Run(async () =>
            {
                await GetOfflineBanner();

            });
        }
        private async Task GetOfflineBanner()
        {
            try
            {
                var response = await new HttpClient().GetAsync(HttpHelper.GetBaseUrlForOffline("GetOfflineBanner"));
                // A banner is cached only on a success status with a non-empty body.
                if (response.IsSuccessStatusCode && !string.IsNullOrEmpty(response.Content.ReadAsStringAsync().Result))
                {
                    // The cache key matches the endpoint name passed to GetBaseUrlForOffline.
                    JsonConvert.DeserializeObject<GetOfflineBannerResponseModel>(response.Content.ReadAsStringAsync().Result).CacheThisObject("GetOfflineBanner");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
