// Stand-in for the Android-only part of .NET MAUI (the net10.0-android build of
// Microsoft.Maui.Core/Controls, the Microsoft.Maui.Controls.Compatibility package, and the
// _Microsoft.Android.Resource.Designer assembly of an Android build): MauiApplication and
// MauiAppCompatActivity, Platform.CurrentActivity, the Context of handlers and of the MAUI context,
// the Android platform views, and the compatibility renderer bases. As on a phone, the activity's
// OnCreate opens the window of the MAUI application.
using Android.Content;
using Android.OS;
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    /// <summary>The Android application that builds the MAUI app (CreateMauiApp) when Android calls OnCreate.</summary>
    public abstract class MauiApplication : global::Android.App.Application, IPlatformApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
            Current = this;
            EssentialsOnAndroid.Install();
        }

        public static MauiApplication Current { get; private set; }
        public IServiceProvider Services { get; protected set; }
        public IApplication Application { get; protected set; }

        protected abstract MauiApp CreateMauiApp();

        public override void OnCreate()
        {
            IPlatformApplication.Current = this;
#pragma warning disable CS0612, CS0618 // named font sizes ("Small", "Large"...) in the app's XAML still go through this service
            Microsoft.Maui.Controls.DependencyService.RegisterSingleton<Microsoft.Maui.Controls.Internals.IFontNamedSizeService>(new NamedFontSizes());
#pragma warning restore CS0612, CS0618
            Services = CreateMauiApp().Services;
            Application = Services.GetRequiredService<IApplication>();
            base.OnCreate();
        }
    }

#pragma warning disable CS0612, CS0618
    /// <summary>The sizes, in device-independent units, that the phone gives XAML's named font sizes.</summary>
    sealed class NamedFontSizes : Microsoft.Maui.Controls.Internals.IFontNamedSizeService
    {
        public double GetNamedSize(Microsoft.Maui.Controls.NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            Microsoft.Maui.Controls.NamedSize.Micro => 10,
            Microsoft.Maui.Controls.NamedSize.Small => 14,
            Microsoft.Maui.Controls.NamedSize.Medium => 17,
            Microsoft.Maui.Controls.NamedSize.Large => 22,
            Microsoft.Maui.Controls.NamedSize.Caption => 12,
            Microsoft.Maui.Controls.NamedSize.Title => 24,
            Microsoft.Maui.Controls.NamedSize.Header => 96,
            _ => 14,
        };
    }
#pragma warning restore CS0612, CS0618

    /// <summary>The activity that hosts the MAUI window: its OnCreate creates the application's window.</summary>
    public class MauiAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        /// <summary>The MAUI window this activity shows.</summary>
        public IWindow MauiWindow { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Microsoft.Maui.ApplicationModel.AndroidPlatform.Activity = this;
            var application = MauiApplication.Current;
            var mauiContext = new MauiContext(application.Services);
            MauiWindow = application.Application.CreateWindow(new ActivationState(mauiContext));
            MauiWindow.Handler = new WindowHandlerOnAndroid(mauiContext);
        }
    }

    /// <summary>The window's handler on the activity: it gives the window's pages the MAUI context
    /// (the app's services), through which Shell makes the pages of its ShellContents.</summary>
    sealed class WindowHandlerOnAndroid(IMauiContext mauiContext) : Microsoft.Maui.Handlers.IWindowHandler
    {
        public IMauiContext MauiContext => mauiContext;
        public IWindow VirtualView { get; private set; }
        IElement IElementHandler.VirtualView => VirtualView;
        public object PlatformView => null;
        public void SetMauiContext(IMauiContext context) { }
        public void SetVirtualView(IElement view) => VirtualView = (IWindow)view;
        public void UpdateValue(string property) { }
        public void Invoke(string command, object args = null) { }
        public void DisconnectHandler() => VirtualView = null;
    }

    public static class MauiContextAndroidExtensions
    {
        extension(IMauiContext mauiContext)
        {
            /// <summary>The Android context: the current activity, or the application before there is one.</summary>
            public Context Context => (Context)Microsoft.Maui.ApplicationModel.AndroidPlatform.Activity ?? global::Android.App.Application.Context;
        }
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    /// <summary>Android-only static members of Platform.</summary>
    public static class AndroidPlatform
    {
        internal static global::Android.App.Activity Activity { get; set; }

        extension(Platform)
        {
            public static global::Android.App.Activity CurrentActivity => AndroidPlatform.Activity;

            /// <summary>Hands a permission answer to MAUI's pending permission requests; the stand-in
            /// grants at once (Activity.RequestPermissions), so no request is ever pending.</summary>
            public static void OnRequestPermissionsResult(int requestCode, string[] permissions, global::Android.Content.PM.Permission[] grantResults) { }
        }
    }
}

namespace Microsoft.Maui.Handlers
{
    public static class ElementHandlerAndroidExtensions
    {
        extension(IElementHandler handler)
        {
            /// <summary>The Android context the handler creates its platform view in.</summary>
            public Context Context => handler.MauiContext?.Context ?? global::Android.App.Application.Context;
        }
    }
}

namespace Microsoft.Maui.Platform
{
    public class MauiTimePicker : AndroidX.AppCompat.Widget.AppCompatEditText
    {
        public MauiTimePicker(Context context) : base(context) { }
    }

    public class ContentViewGroup : global::Android.Views.ViewGroup
    {
        public ContentViewGroup(Context context) : base(context) { }
    }

    public class LayoutViewGroup : global::Android.Views.ViewGroup
    {
        public LayoutViewGroup(Context context) : base(context) { }
    }

    public static class ContextExtensions
    {
        /// <summary>Device-independent units to pixels at the screen's density.</summary>
        public static float ToPixels(this Context context, double dp) =>
            (float)Math.Ceiling(dp * (context?.Resources.DisplayMetrics.Density ?? 1f));
    }
}

namespace Microsoft.Maui.LifecycleEvents
{
    /// <summary>Android lifecycle events (named in a using static only).</summary>
    public static class AndroidLifecycle { }
}

namespace Microsoft.Maui.Controls.Compatibility.Platform.Android
{
    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Microsoft.Maui.Graphics.Color color)
        {
            color.ToRgba(out byte r, out byte g, out byte b, out byte a);
            return new global::Android.Graphics.Color(r, g, b, a);
        }
    }
}

namespace Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat
{
    public class SwitchRenderer : Microsoft.Maui.Controls.Handlers.Compatibility.VisualElementRenderer<Switch>
    {
        public SwitchRenderer(Context context) : base(context) { }
    }
}

namespace Microsoft.Maui.Controls.Handlers.Compatibility
{
    using System.ComponentModel;
    using Microsoft.Maui.Controls.Platform;
    using Microsoft.Maui.Handlers;
    using AView = global::Android.Views.View;
    using AViewGroup = global::Android.Views.ViewGroup;

    /// <summary>
    /// A Xamarin.Forms-style renderer run as a MAUI handler: its platform view is an Android view
    /// group, it reports element changes (OnElementChanged) and element property changes
    /// (OnElementPropertyChanged), and passes on the view's Click and LongClick.
    /// </summary>
    public abstract class VisualElementRenderer<TElement> : ViewHandler<TElement, AViewGroup>
        where TElement : Element, IView
    {
        protected VisualElementRenderer(Context context) : base(ViewHandler.ViewMapper) => Context = context;

        public Context Context { get; }
        public TElement Element => VirtualView;

        public event EventHandler Click;
        public event EventHandler<AView.LongClickEventArgs> LongClick;

        public override void SetVirtualView(IView view)
        {
            var old = VirtualView;
            if (old != null)
                old.PropertyChanged -= ElementPropertyChanged;
            base.SetVirtualView(view);
            if (VirtualView != null)
                VirtualView.PropertyChanged += ElementPropertyChanged;
            if (!ReferenceEquals(old, VirtualView))
                OnElementChanged(new ElementChangedEventArgs<TElement>(old, VirtualView));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e) { }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e) { }

        void ElementPropertyChanged(object sender, PropertyChangedEventArgs e) => OnElementPropertyChanged(sender, e);

        protected override AViewGroup CreatePlatformView() => new AViewGroup(Context);

        protected override void ConnectHandler(AViewGroup platformView)
        {
            platformView.Click += PlatformClick;
            platformView.LongClick += PlatformLongClick;
        }

        protected override void DisconnectHandler(AViewGroup platformView)
        {
            platformView.Click -= PlatformClick;
            platformView.LongClick -= PlatformLongClick;
        }

        void PlatformClick(object sender, EventArgs e) => Click?.Invoke(this, e);
        void PlatformLongClick(object sender, AView.LongClickEventArgs e) => LongClick?.Invoke(this, e);
    }

    /// <summary>Renders a Frame as a view group with a rounded (gradient) background: Control.</summary>
    public class FrameRenderer : VisualElementRenderer<Frame>
    {
        public FrameRenderer(Context context) : base(context) { }

        public AView Control => PlatformView;

        protected override AViewGroup CreatePlatformView() =>
            new AViewGroup(Context) { Background = new global::Android.Graphics.Drawables.GradientDrawable() };
    }
}

namespace _Microsoft.Android.Resource.Designer
{
    /// <summary>The resource ids of an Android build; the stand-in build has none.</summary>
    public class ResourceConstant { }

    public class Resource : ResourceConstant { }
}
