using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Droid.Renderer;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Shared;
using CommunityToolkit.Maui;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Handlers;
using ValtaVik.Mobile.Platforms.Renderer;
using ValtaVik.Mobile.Extensions;
using static Android.Graphics.ColorSpace;

namespace ValtaVik.Mobile
{
    public static class MauiProgram
    {
        public static IMauiContext Context { get; private set; }
        internal static string TAG = typeof(MauiProgram).Name;
        public static MauiApp CreateMauiApp()
        {
            AppUtility.LoggingInfo("4", TAG, "CreateMauiApp", 28);
            var builder = MauiApp.CreateBuilder();
            builder
                .UseMauiApp<App>()
                .ConfigureFonts(fonts => {
                    fonts.AddFont("abafonts.ttf", "abafonts");
                    fonts.AddFont("LANVANORIcon.ttf", "LANVANORIcon");
                    fonts.AddFont("SolviRix.ttf", "SolviRix");
                    fonts.AddFont("cabfonticon.ttf", "cabfonticon");
                    fonts.AddFont("NotoSansKhmer-Regular.ttf", "NotoSansKhmerRegular");
                    fonts.AddFont("NotoSansKhmer-SemiBold.ttf", "NotoSansKhmerSemiBold");
                    fonts.AddFont("SourceCodePro-ExtraBold.otf", "SourceCodeProExtraBold");
                    fonts.AddFont("SourceCodePro-Medium.otf", "SourceCodeProMedium");
                    fonts.AddFont("SourceSansPro-Bold.otf", "SourceSansProBold");
                    fonts.AddFont("SourceSansPro-Regular.otf", "SourceSansProRegular");
                    fonts.AddFont("SourceSansPro-SemiBold.otf", "SourceSansProSemibold");
                })
            .ConfigureMauiHandlers(handlers =>
            {
                // handler
                handlers.AddHandler<LorvaVel.Corporate.CustomControl.CustomEntry, CustomEntryRenderer>();
                handlers.AddHandler<CustomEntryTransparent, CustomEntryRendererTransparent>();
                handlers.AddHandler<LorvaVel.Corporate.CustomControl.CustomEditor, CustomEditorRenderer>();
                handlers.AddHandler<CustomSearchBar, CustomSearchBarRenderer>();
                handlers.AddHandler<CustomTimePicker, CustomTimePickerRenderer>();
                handlers.AddHandler<CustomDatePicker, CustomDatePickerRenderer>();
                handlers.AddHandler<LorvaVel.Corporate.CustomControl.FormattedAmountEntry, FormattedAmountEntryRenderer>();
                handlers.AddHandler<StackLayoutWithLogPressGesture, StackLayoutWithLongPressedGestureRenderer>();
                handlers.AddHandler<CustomShadowFrame, CustomShadowFrameRenderer>();
                handlers.AddHandler<MyView, MyViewRenderer>();

                CustomSearchBarHandler.RemoveUnderLine();
            });

#if __ANDROID__
            EntryHandler.Mapper.AppendToMapping("NoUnderline", (h, v) =>
            {
                ((Android.Views.View)h.PlatformView).BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Android.Graphics.Color.Transparent);
            });
#endif
#if IOS
            EntryHandler.Mapper.AppendToMapping("NoUnderline", (h, v) =>
            {
                h.PlatformView.BorderStyle = UIKit.UITextBorderStyle.None;
                h.PlatformView.SetNeedsDisplay();
            });
#endif
#if DEBUG
            builder.Logging.AddDebug();
#endif

            // The pages and view models that Shell's routes make (MauiExtensions).
            builder.Services.ConfigureDependencies();

            var mauiApp = builder.Build();
            Context = mauiApp.Services.GetService<IMauiContext>();
            return mauiApp;
        }
    }
}
