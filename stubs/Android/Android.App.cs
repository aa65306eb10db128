// Stand-in for the Android API (Mono.Android) namespaces Android.App, Android.OS, Android.Runtime,
// Android.Provider, Android.Manifest and Android.Accounts: the application and activity classes,
// build information, device settings and runtime attributes that the app head calls. There is no
// Java side: activities are driven by calling their Perform... methods, as Android would.
using Android.Content;
using Android.Content.PM;

namespace Android
{
    public sealed class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
            public const string ReadMediaImages = "android.permission.READ_MEDIA_IMAGES";
            public const string ReadSms = "android.permission.READ_SMS";
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string ReadPhoneState = "android.permission.READ_PHONE_STATE";
            public const string ReadPhoneNumbers = "android.permission.READ_PHONE_NUMBERS";
            public const string ReadExternalStorage = "android.permission.READ_EXTERNAL_STORAGE";
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
            public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
        }
    }

    /// <summary>Android's built-in resource ids (named in a using static only).</summary>
    public sealed class Resource { }
}

namespace Android.Accounts
{
    /// <summary>An account on the device (the namespace is named in a using only).</summary>
    public class Account { }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public bool Exported { get; set; }
    }

    public enum Result { Canceled = 0, Ok = -1 }

    /// <summary>The process-wide application; Android creates one before any activity.</summary>
    public class Application : ContextWrapper
    {
        static Context _context;

        public Application(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(null)
        {
            _context = this;
        }

        /// <summary>The application context, usable from anywhere once the application exists.</summary>
        public static Context Context => _context ??= new Context();

        public virtual void OnCreate() { }
    }

    /// <summary>A screen. Android calls its lifecycle methods; here PerformCreate/PerformStart do.</summary>
    public class Activity : ContextWrapper
    {
        public Activity() : base(Application.Context) { }

        public Android.Views.Window Window { get; } = new Android.Views.Window();
        public Android.Views.IWindowManager WindowManager { get; } = new Android.Views.WindowManager();
        public bool IsFinishing { get; private set; }

        public void PerformCreate(Android.OS.Bundle savedInstanceState) => OnCreate(savedInstanceState);
        public void PerformStart() => OnStart();

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual bool DispatchTouchEvent(Android.Views.MotionEvent ev) => true;

        /// <summary>Runs the action on the UI thread: the MAUI dispatcher of the thread that started the app.</summary>
        public void RunOnUiThread(Action action) => Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(action);

        public void Finish() => IsFinishing = true;

        /// <summary>No dialog on the stand-in: the request is answered at once, granted.</summary>
        public void RequestPermissions(string[] permissions, int requestCode) =>
            OnRequestPermissionsResult(requestCode, permissions, permissions.Select(_ => Permission.Granted).ToArray());

        /// <summary>No other app answers on the stand-in: the request comes back cancelled.</summary>
        public void StartActivityForResult(Intent intent, int requestCode) => OnActivityResult(requestCode, Result.Canceled, null);
    }

    public class AlertDialog { }

    public class DatePickerDialog { }

    /// <summary>The status-bar notifications: the stand-in posts none, so there is nothing to cancel.</summary>
    public class NotificationManager
    {
        public bool AreNotificationsEnabled() => true;
        public void CancelAll() { }
    }
}

namespace Android.OS
{
    public enum BuildVersionCodes { M = 23, N = 24, Q = 29, R = 30, S = 31, Tiramisu = 33, UpsideDownCake = 34 }

    public static class Build
    {
        public static string Model => AndroidHost.Model;
        public static string Manufacturer => AndroidHost.Manufacturer;
        public static string Device => AndroidHost.Device;
        public static string Brand => AndroidHost.Brand;
        public static string Fingerprint => AndroidHost.Fingerprint;

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
            public static string Release => AndroidHost.Release;
        }
    }

    /// <summary>An activity's saved state; the stand-in starts every activity fresh.</summary>
    public class Bundle { }
}

namespace Android.Provider
{
    public static class Settings
    {
        public static class Secure
        {
            public const string AndroidId = "android_id";

            public static string GetString(ContentResolver resolver, string name) =>
                name == AndroidId ? AndroidHost.AndroidId : null;
        }
    }

    /// <summary>Sync adapter state contract (named in a using static only).</summary>
    public static class SyncStateContract { }
}

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0, TransferLocalRef = 1, TransferGlobalRef = 2 }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception) => Exception = exception;
        public Exception Exception { get; }
        public bool Handled { get; set; }
    }

    /// <summary>Raised on a phone for exceptions thrown across the Java boundary; the stand-in has no such boundary.</summary>
    public static class AndroidEnvironment
    {
#pragma warning disable CS0067
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;
#pragma warning restore CS0067
    }
}
