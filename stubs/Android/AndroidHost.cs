// Stand-in for the Android host (the phone that runs the app): the fixed values that the Android
// API stand-ins in this folder report for the device and the installed package. Each can be set
// from an environment variable of the same name, e.g. ANDROID_ID=1234abcd.
namespace Android
{
    internal static class AndroidHost
    {
        internal static string Setting(string name, string fallback) =>
            System.Environment.GetEnvironmentVariable(name) is { Length: > 0 } value ? value : fallback;

        internal static string AndroidId => Setting("ANDROID_ID", "a1b2c3d4e5f60718");
        internal static string Model => Setting("ANDROID_MODEL", "Pixel 7");
        internal static string Manufacturer => Setting("ANDROID_MANUFACTURER", "Google");
        internal static string Device => Setting("ANDROID_DEVICE", "panther");
        internal static string Brand => Setting("ANDROID_BRAND", "google");
        internal static string Fingerprint => Setting("ANDROID_FINGERPRINT", "google/panther/panther:14/UQ1A.240105.004/11206848:user/release-keys");
        internal static string Release => Setting("ANDROID_RELEASE", "14");
        internal static string PackageName => Setting("ANDROID_PACKAGE", "com.valtavik.mobile");
        internal static string AppName => Setting("ANDROID_APP_NAME", "WelneMex");
        internal static string VersionName => Setting("ANDROID_VERSION_NAME", "1.0");
        internal static string VersionCode => Setting("ANDROID_VERSION_CODE", "1");
        internal static string Signature => Setting("ANDROID_SIGNATURE", "3082stand-in-signing-certificate");
        // Where the phone is, "latitude,longitude" (its location service's last fix).
        internal static string Location => Setting("ANDROID_LOCATION", "11.5564,104.9282");

        // The screen: 1080 x 2400 pixels at density 2.625 (420 dpi).
        internal const int WidthPixels = 1080, HeightPixels = 2400, DensityDpi = 420;
        internal const float Density = DensityDpi / 160f;
    }
}
