// Stand-in for the Android implementation of MAUI Essentials. The net10.0 build of
// Microsoft.Maui.Essentials only throws NotImplementedInReferenceAssemblyException; on a phone
// its Android build answers. MauiApplication installs, through Essentials' own SetCurrent hooks,
// Android answers for AppInfo, DeviceInfo and DeviceDisplay (from AndroidHost) and Preferences
// (Android's shared preferences, held in memory: each run starts as a fresh install) and Geolocation
// (the phone's position, AndroidHost.Location), Browser, Launcher and Share (the address or file handed to
// another app, kept), and MainThread
// below replaces the Essentials class of that name inside this assembly (compiler warning CS0436;
// internal, so other assemblies still see Essentials' own): the main thread is the thread that
// created the Android application, as Android's main looper, and work for it goes to the MAUI
// dispatcher of that thread.
using System.Reflection;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;

namespace Microsoft.Maui.ApplicationModel
{
    internal static class MainThread
    {
        static Thread _mainThread;
        static IDispatcher _mainDispatcher;

        /// <summary>Makes the calling thread the main thread (Android's main looper).</summary>
        internal static void Prepare()
        {
            _mainThread = Thread.CurrentThread;
            _mainDispatcher = DispatcherProvider.Current?.GetForCurrentThread();
        }

        public static bool IsMainThread => _mainThread == null || _mainThread == Thread.CurrentThread;

        /// <summary>Runs the action now on the main thread, else queues it to the main thread's dispatcher.</summary>
        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread || _mainDispatcher == null)
                action();
            else
                _mainDispatcher.Dispatch(action);
        }

        public static Task InvokeOnMainThreadAsync(Func<Task> funcTask)
        {
            if (IsMainThread || _mainDispatcher == null)
                return funcTask();
            var done = new TaskCompletionSource();
            _mainDispatcher.Dispatch(async () =>
            {
                try { await funcTask(); done.SetResult(); }
                catch (Exception ex) { done.SetException(ex); }
            });
            return done.Task;
        }
    }
}

namespace Microsoft.Maui
{
    using Microsoft.Maui.ApplicationModel;
    using Microsoft.Maui.ApplicationModel.DataTransfer;

    internal static class EssentialsOnAndroid
    {
        internal static void Install()
        {
            MainThread.Prepare();
            SetCurrent(typeof(AppInfo), new AndroidAppInfo());
            SetCurrent(typeof(DeviceInfo), new AndroidDeviceInfo());
            SetCurrent(typeof(DeviceDisplay), new AndroidDeviceDisplay());
            SetCurrent(typeof(Microsoft.Maui.Storage.Preferences), new AndroidPreferences());
            SetCurrent(typeof(Geolocation), new AndroidGeolocation());
            SetCurrent(typeof(Browser), new AndroidBrowser());
            SetCurrent(typeof(Launcher), new AndroidLauncher());
            SetCurrent(typeof(Share), new AndroidShare());
        }

        static void SetCurrent(Type facade, object implementation) =>
            (facade.GetMethod("SetCurrent", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
             ?? facade.GetMethod("SetDefault", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))!.Invoke(null, new[] { implementation });

        sealed class AndroidPreferences : Microsoft.Maui.Storage.IPreferences
        {
            readonly Dictionary<(string, string), object> _values = new();

            public bool ContainsKey(string key, string sharedName = null) { lock (_values) return _values.ContainsKey((sharedName, key)); }
            public void Remove(string key, string sharedName = null) { lock (_values) _values.Remove((sharedName, key)); }
            public void Clear(string sharedName = null) { lock (_values) foreach (var k in _values.Keys.Where(k => k.Item1 == sharedName).ToList()) _values.Remove(k); }
            public void Set<T>(string key, T value, string sharedName = null) { lock (_values) _values[(sharedName, key)] = value; }
            public T Get<T>(string key, T defaultValue, string sharedName = null) { lock (_values) return _values.TryGetValue((sharedName, key), out var v) && v is T t ? t : defaultValue; }
        }

        sealed class AndroidAppInfo : IAppInfo
        {
            public string PackageName => Android.AndroidHost.PackageName;
            public string Name => Android.AndroidHost.AppName;
            public string VersionString => Android.AndroidHost.VersionName;
            public Version Version => Version.TryParse(VersionString, out var v) ? v : new Version(0, 0);
            public string BuildString => Android.AndroidHost.VersionCode;
            public void ShowSettingsUI() { }
            public AppTheme RequestedTheme => AppTheme.Light;
            public AppPackagingModel PackagingModel => AppPackagingModel.Packaged;
            public LayoutDirection RequestedLayoutDirection => LayoutDirection.LeftToRight;
        }

        sealed class AndroidDeviceInfo : IDeviceInfo
        {
            public string Model => Android.AndroidHost.Model;
            public string Manufacturer => Android.AndroidHost.Manufacturer;
            public string Name => Android.AndroidHost.Model;
            public string VersionString => Android.AndroidHost.Release;
            public Version Version => Version.TryParse(VersionString, out var v) ? v : new Version(int.Parse(VersionString), 0);
            public DevicePlatform Platform => DevicePlatform.Android;
            public DeviceIdiom Idiom => DeviceIdiom.Phone;
            public DeviceType DeviceType => DeviceType.Physical;
        }

        /// <summary>The location service: the phone's position (AndroidHost.Location) is its last fix and its current one.</summary>
        sealed class AndroidGeolocation : IGeolocation
        {
            static Location Fix()
            {
                var parts = Android.AndroidHost.Location.Split(',');
                return new Location(double.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture), double.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture)) { Timestamp = DateTimeOffset.Now };
            }

            public Task<Location> GetLastKnownLocationAsync() => Task.FromResult(Fix());
            public Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) => Task.FromResult(Fix());
            public bool IsListeningForeground { get; private set; }
            public bool IsEnabled => true;
            public Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request) => Task.FromResult(IsListeningForeground = true);
            public void StopListeningForeground() => IsListeningForeground = false;
#pragma warning disable CS0067 // the stand-in phone does not move
            public event EventHandler<GeolocationLocationChangedEventArgs> LocationChanged;
            public event EventHandler<GeolocationListeningFailedEventArgs> ListeningFailed;
#pragma warning restore CS0067
        }

        /// <summary>The browser: the phone hands the address to its browser app; the stand-in keeps each address it was given.</summary>
        sealed class AndroidBrowser : IBrowser
        {
            public List<Uri> Opened { get; } = new();

            public Task<bool> OpenAsync(Uri uri, BrowserLaunchOptions options)
            {
                lock (Opened) Opened.Add(uri);
                return Task.FromResult(true);
            }
        }

        /// <summary>The launcher: the phone hands the address or the file to the app that opens it; the stand-in keeps each one it was given.</summary>
        sealed class AndroidLauncher : ILauncher
        {
            public List<object> Opened { get; } = new();

            Task<bool> Open(object given)
            {
                lock (Opened) Opened.Add(given);
                return Task.FromResult(true);
            }

            public Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);
            public Task<bool> OpenAsync(Uri uri) => Open(uri);
            public Task<bool> OpenAsync(OpenFileRequest request) => Open(request);
            public Task<bool> TryOpenAsync(Uri uri) => Open(uri);
        }

        /// <summary>The share sheet: the phone hands the text or files to the app the user picks; the stand-in keeps each request it was given.</summary>
        sealed class AndroidShare : IShare
        {
            public List<object> Shared { get; } = new();

            Task Keep(object given)
            {
                lock (Shared) Shared.Add(given);
                return Task.CompletedTask;
            }

            public Task RequestAsync(ShareTextRequest request) => Keep(request);
            public Task RequestAsync(ShareFileRequest request) => Keep(request);
            public Task RequestAsync(ShareMultipleFilesRequest request) => Keep(request);
        }

        sealed class AndroidDeviceDisplay : IDeviceDisplay
        {
            public bool KeepScreenOn { get; set; }

            public DisplayInfo MainDisplayInfo => new(Android.AndroidHost.WidthPixels, Android.AndroidHost.HeightPixels,
                Android.AndroidHost.Density, DisplayOrientation.Portrait, DisplayRotation.Rotation0);

#pragma warning disable CS0067 // the stand-in screen never turns or changes
            public event EventHandler<DisplayInfoChangedEventArgs> MainDisplayInfoChanged;
#pragma warning restore CS0067
        }
    }
}
