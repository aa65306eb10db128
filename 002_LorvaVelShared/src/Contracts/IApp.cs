/*
 * Declares platform services that shared code calls into, covering HTTP setup, screen capture,
 * connectivity and GPS checks, device identity, locale and version queries, keyboard and
 * vibration, biometrics, device security checks and local logging.
 */
using LorvaVel.Shared.Models;

namespace LorvaVel.Shared.Contracts;

public interface IApp
{
	HttpMessageHandler GetPlatformMessageHandler();
	HttpClient GetHttpClient();
	/// <summary>
	/// Callers that omit the flag request a blurred capture.
	/// </summary>
	Task<byte[]> CaptureScreenAsync(bool isBlurred = true);
	bool CheckInternetConnection();
	void CloseApp();
	string DecryptForDevice(string text, string saltKey = "SALT_KEY_PLACEHOLDER");
	void DeleteInstanceId();
	void PushOpenSubmenu(string subMenuType);
	string DeviceCurrentVersion();
	System.Drawing.PointF GetCoordinates(VisualElement view);
	System.Globalization.CultureInfo GetCurrentCultureInfo(string netLanguage = "en");
	DeviceLocale GetDeviceLocaleDetail();
	double GetHeaderHeight();
	bool IsGpsEnabled();
	string GetUniqueId();
	void HideKeyboard();
	bool ImageExists(string imageName);
	bool IsDeviceCompromised();
	Task<bool> IsSimAvailable();
	void OpenAppSettings();
	bool IsDeviceHuawei();
	bool SupportsiOS120Version();
	/// <summary>
	/// With no arguments this checks against version 12.0.
	/// </summary>
	bool SupportsiOSVersion(int major = 12, int minor = 0);
	void VibrateDevice(long miliseconds);
	void UpdateUnseenNotificationCount();
	bool IsBiometricSupported();
	Enum.BiometricType IphoneBiometric();
	void WriteToLocalLogFile(string text);
}
