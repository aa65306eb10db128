using System.Globalization;
using System.Net.NetworkInformation;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Models;

namespace LorvaVel.Shared;

/// <summary>
/// Stand-in for the platform's IApp (the Android/iOS implementation is not in the tree): what
/// .NET itself offers is done for real (HTTP, culture, network state, the local log file, a
/// device id kept on disk); device-only services (keyboard, vibration, GPS, SIM, biometrics,
/// screen capture) answer as a device without them would.
/// </summary>
public class AppImpl : IApp
{
    private static readonly HttpClient SharedClient = new HttpClient(new SocketsHttpHandler());

    public HttpMessageHandler GetPlatformMessageHandler() => new SocketsHttpHandler();

    public HttpClient GetHttpClient() => SharedClient;

    /// <summary>No screen to capture here: an empty image.</summary>
    public Task<byte[]> CaptureScreenAsync(bool isBlurred = true) => Task.FromResult(Array.Empty<byte>());

    public bool CheckInternetConnection() => NetworkInterface.GetIsNetworkAvailable();

    public void CloseApp() => Application.Current?.Quit();

    public string DecryptForDevice(string text, string saltKey = "SALT_KEY_PLACEHOLDER") => text;

    public void DeleteInstanceId()
    {
    }

    public void PushOpenSubmenu(string subMenuType)
    {
    }

    public string DeviceCurrentVersion() => Environment.OSVersion.VersionString;

    public System.Drawing.PointF GetCoordinates(VisualElement view)
    {
        double x = 0, y = 0;
        for (var element = view; element != null; element = element.Parent as VisualElement)
        {
            x += element.X;
            y += element.Y;
        }
        return new System.Drawing.PointF((float)x, (float)y);
    }

    public CultureInfo GetCurrentCultureInfo(string netLanguage = "en")
    {
        try
        {
            return CultureInfo.GetCultureInfo(string.IsNullOrEmpty(netLanguage) ? "en" : netLanguage);
        }
        catch (CultureNotFoundException)
        {
            return CultureInfo.GetCultureInfo("en");
        }
    }

    /// <summary>The device's number separators, from its current culture.</summary>
    public DeviceLocale GetDeviceLocaleDetail() => new DeviceLocale
    {
        DecimalSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator,
        GroupingSeperator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator,
    };

    public double GetHeaderHeight() => 0;

    public bool IsGpsEnabled() => false;

    /// <summary>A device id made once and kept in the app's data folder.</summary>
    public string GetUniqueId()
    {
        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LorvaVel.deviceid");
        if (!File.Exists(path))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, Guid.NewGuid().ToString("N"));
        }
        return File.ReadAllText(path).Trim();
    }

    public void HideKeyboard()
    {
    }

    public bool ImageExists(string imageName) => false;

    public bool IsDeviceCompromised() => false;

    public Task<bool> IsSimAvailable() => Task.FromResult(false);

    public void OpenAppSettings()
    {
    }

    public bool IsDeviceHuawei() => false;

    public bool SupportsiOS120Version() => false;

    public bool SupportsiOSVersion(int major = 12, int minor = 0) => false;

    public void VibrateDevice(long miliseconds)
    {
    }

    public void UpdateUnseenNotificationCount()
    {
    }

    public bool IsBiometricSupported() => false;

    public Enum.BiometricType IphoneBiometric() => Enum.BiometricType.None;

    /// <summary>Appends the line to AppUtility.LocalLogFileName in the app's data folder.</summary>
    public void WriteToLocalLogFile(string text)
    {
        if (string.IsNullOrEmpty(AppUtility.LocalLogFileName))
        {
            return;
        }
        var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppUtility.LocalLogFileName);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.AppendAllText(path, text + Environment.NewLine);
    }
}
