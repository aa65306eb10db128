// Stand-in for the Android API (Mono.Android) namespaces Android.Content (+ .PM, .Res),
// Android.Database and Android.Net: the context with its package manager, content resolver and
// resources, intents, cursors, URIs and the network callback, as the app head calls them.
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    /// <summary>
    /// Only the notification name gives a service here; any other name, including one Android
    /// answers with a manager, such as connectivity, gives null.
    /// </summary>
    public class Context
    {
        public const string NotificationService = "notification";

        public virtual string PackageName => AndroidHost.PackageName;
        public virtual PackageManager PackageManager { get; } = new PackageManager();
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();
        public virtual Resources Resources { get; } = new Resources();

        public virtual object GetSystemService(string name) =>
            name == NotificationService ? new Android.App.NotificationManager() : null;

        /// <summary>The stand-in device grants every permission the app asks for.</summary>
        public virtual Permission CheckSelfPermission(string permission) => Permission.Granted;
    }

    public class ContextWrapper : Context
    {
        /// <summary>
        /// A null base makes the wrapper its own base context in this stub, whereas Android's
        /// BaseContext stays null until a base is attached.
        /// </summary>
        public ContextWrapper(Context baseContext) => BaseContext = baseContext ?? this;

        public Context BaseContext { get; }
    }

    /// <summary>Opens documents by URI; on the stand-in a URI's path is a path on this machine.</summary>
    public class ContentResolver
    {
        /// <summary>
        /// The projection, selection and selection arguments are ignored. The cursor always has
        /// only the display-name and size columns of a file on this machine, and a missing file
        /// gives null instead of a content provider's answer.
        /// </summary>
        public Android.Database.ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs) =>
            File.Exists(uri?.Path) ? new Android.Database.DocumentCursor(uri.Path) : null;

        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(uri.Path);
    }

    public class Intent
    {
        public const string ActionOpenDocument = "android.intent.action.OPEN_DOCUMENT";
        public const string CategoryOpenable = "android.intent.category.OPENABLE";

        public Intent(string action) => Action = action;

        public string Action { get; }
        public string Type { get; private set; }
        public IList<string> Categories { get; } = new List<string>();
        public Android.Net.Uri Data { get; set; }

        public Intent AddCategory(string category) { Categories.Add(category); return this; }
        public Intent SetType(string type) { Type = type; return this; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80, ScreenLayout = 0x100, UiMode = 0x200, ScreenSize = 0x400, SmallestScreenSize = 0x800, Density = 0x1000,
    }

    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum PackageInfoFlags { Signatures = 0x40 }

    [Flags]
    public enum PackageInfoFlagsLong : long { Signatures = 0x40 }

    public class Signature
    {
        readonly string _chars;
        public Signature(string chars) => _chars = chars;
        public string ToCharsString() => _chars;
    }

    public class PackageInfo
    {
        public string PackageName { get; init; }
        public string VersionName { get; init; }
        public Signature[] Signatures { get; init; }
    }

    /// <summary>Knows one installed package: this app, with the version and signature of AndroidHost.</summary>
    public class PackageManager
    {
        public sealed class PackageInfoFlags
        {
            PackageInfoFlags(long value) => Value = value;
            public long Value { get; }
            public static PackageInfoFlags Of(PackageInfoFlagsLong flags) => new((long)flags);
        }

        public class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        public PackageInfo GetPackageInfo(string packageName, Android.Content.PM.PackageInfoFlags flags) => GetPackageInfo(packageName, (long)flags);

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName, flags.Value);

        PackageInfo GetPackageInfo(string packageName, long flags)
        {
            if (packageName != AndroidHost.PackageName)
                throw new NameNotFoundException(packageName);
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = AndroidHost.VersionName,
                Signatures = (flags & (long)PackageInfoFlagsLong.Signatures) != 0 ? new[] { new Signature(AndroidHost.Signature) } : null,
            };
        }
    }
}

namespace Android.Content.Res
{
    public class ColorStateList
    {
        ColorStateList(Android.Graphics.Color color) => DefaultColor = color;
        public Android.Graphics.Color DefaultColor { get; }
        public static ColorStateList ValueOf(Android.Graphics.Color color) => new(color);
    }

    public class Configuration
    {
        public Java.Util.Locale Locale { get; set; }
    }

    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = Android.Util.DisplayMetrics.OfHostScreen();
        public Configuration Configuration { get; private set; } = new Configuration { Locale = Java.Util.Locale.Default };

        /// <summary>
        /// Only the configuration is kept and the metrics argument is ignored, whereas Android also
        /// applies the display metrics it is given.
        /// </summary>
        public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics) => Configuration = config;

        /// <summary>The stand-in holds no named resources: every name gives 0, Android's "not found".</summary>
        public int GetIdentifier(string name, string defType, string defPackage) => 0;
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        bool MoveToFirst();
        int GetColumnIndex(string columnName);
        string GetString(int columnIndex);
    }

    /// <summary>The one-row answer for a document: its display name and size.</summary>
    internal sealed class DocumentCursor : ICursor
    {
        static readonly string[] Columns = { "_display_name", "_size" };
        readonly string[] _row;
        bool _onRow;

        internal DocumentCursor(string path) => _row = new[] { Path.GetFileName(path), new FileInfo(path).Length.ToString() };

        public bool MoveToFirst() => _onRow = true;
        public int GetColumnIndex(string columnName) => Array.IndexOf(Columns, columnName);
        public string GetString(int columnIndex) => _onRow && columnIndex >= 0 ? _row[columnIndex] : throw new InvalidOperationException("no row");
        public void Dispose() { }
    }
}

namespace Android.Net
{
    public class Uri
    {
        Uri(string text) => Text = text;
        string Text { get; }

        public string Path => System.Uri.TryCreate(Text, UriKind.Absolute, out var uri) ? uri.LocalPath : Text;

        public static Uri Parse(string text) => new(text);
        public override string ToString() => Text;
    }

    public class Network { }

    public class ConnectivityManager
    {
        /// <summary>Told of networks coming and going; the stand-in reports none.</summary>
        public class NetworkCallback
        {
            public virtual void OnAvailable(Network network) { }
            public virtual void OnLost(Network network) { }
            public virtual void OnUnavailable() { }
        }
    }
}
