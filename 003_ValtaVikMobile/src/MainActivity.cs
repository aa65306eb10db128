/*
 * Android launcher activity for a MAUI app that fills shared static state on AppUtility at launch:
 * device id, model, fingerprint, culture, database, web service proxy, screen metrics and a device
 * size class. OnCreate reads stored preferences and app properties synchronously, blocking on the
 * database, then starts several fire-and-forget tasks whose results land after it returns. Touches
 * extend the session, and session expiry is routed to HandleSessionExpired. Permission results go
 * first to MAUI and the permissions plugin, then update a camera flag and run browse callbacks
 * that callers store in the delegate fields. LauchPicker, OnActivityResult and GetPickerFile
 * together pick a file, read it into _browsedDocument and hand it back.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Database;
using Android.Util;
using Android.Views;

using AndroidX.Core.Content;

using Java.Util;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Base;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Common;

using Plugin.Permissions;

using System.Collections.Generic;
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;

using Acr.UserDialogs;

using Button = Android.Widget.Button;
using Application = Android.App.Application;
using AndroidX.Activity;
using CommunityToolkit.Maui.Views;

namespace ValtaVik.Mobile;

/// <summary>
/// MainLauncher makes this the app's entry activity, and Exported lets the launcher start it. The
/// listed configuration changes are handled in place, so rotation, resizing, density or UI mode
/// changes do not recreate the activity or rerun OnCreate.
/// </summary>
[Activity(Theme = "@style/Maui.SplashTheme",
    MainLauncher = true,
    ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density, Exported = true)]
public class MainActivity : MauiAppCompatActivity
{
    /// <summary>
    /// Evaluates to "MainActivity" and is passed as the log tag on every logging call in this
    /// class.
    /// </summary>
    internal static string TAG = typeof(MainActivity).Name;
    /// <summary>
    /// Starts true so the first OnStart calls ApplicationWillEnterForeground, which clears it.
    /// ApplicationWillEnterBackground sets it true again. It is static, so every instance of the
    /// activity shares it.
    /// </summary>
    public static bool isAppWentToBackground = true;
    public static AlertDialog CustomPickerDialog = null;
    public static DatePickerDialog CustomDatePickerDialog = null;
    /// <summary>
    /// Static reference to the running instance, assigned twice in OnCreate, before and after the
    /// device id step.
    /// </summary>
    internal static MainActivity _mainActivity = null;
    internal static bool isPlayServiceAvailable = false;
    /// <summary>
    /// Holds model, device and brand separated by spaces. It is written on a thread-pool task in
    /// OnCreate and later passed to InitialiseDataAtLaunchFromPreference2.
    /// </summary>
    public string modelName;
    /// <summary>
    /// Keeps the bundle OnCreate received, so later code can read state saved before recreation.
    /// </summary>
    internal Bundle _savedInstanceState;

    /// <summary>
    /// Set by callers before they request a permission. OnRequestPermissionsResult runs it on the
    /// main thread when, on Android 13 or later, a single ReadMediaImages or ReadSms request comes
    /// back granted.
    /// </summary>
    internal Func<Task> _executeBrowseAfterPermissionCheck;

    /// <summary>
    /// Counterpart of the granted callback. It runs under the same conditions when the single
    /// ReadMediaImages or ReadSms request comes back denied.
    /// </summary>
    internal Func<Task> _denyBrowseAfterPermissionCheck;

    /// <summary>
    /// Runs on the main thread after the picker returns Ok with data, once _browsedDocument has
    /// been refilled.
    /// </summary>
    internal Func<Task> _executeAfterFilePicked;

    internal TapGestureRecognizer _tgr;

    /// <summary>
    /// Links the StartActivityForResult call in LauchPicker to the matching branch in
    /// OnActivityResult. Any other request that used 1001 would be handled as a file pick.
    /// </summary>
    const int RequestCodePickFile = 1001;

    /// <summary>
    /// Every touch event resets TimeOfStart. Only down and move actions extend the session and hide
    /// the keyboard. The event is always passed on to base, so views still receive it.
    /// </summary>
    public override bool DispatchTouchEvent(MotionEvent ev)
    {
        AppUtility.LoggingInfo($"1.0 - IsFakeEnabled: {AppUtility.IsFakeEnabled}, IsAuthenticationPageDisplayed: {AppUtility.IsAuthenticationPageDisplayed}",
            TAG, nameof(DispatchTouchEvent));

        AppUtility.TimeOfStart = DateTime.Now;
        // The mask strips the pointer index bits. For example, a second finger's pointer-down
        // arrives as 0x0105, masks to 0x05 (PointerDown), and so does not count as Down.
        var action = ev.Action & MotionEventActions.Mask;
        if (action == MotionEventActions.Down || action == MotionEventActions.Move)
        {
            LorvaVel.Shared.SessionManager.SessionManager.Instance.ExtendSession();
            AppUtility.AppImpl?.HideKeyboard();
        }
        AppUtility.LoggingInfo($"1.1 - IsFakeEnabled: {AppUtility.IsFakeEnabled}, IsAuthenticationPageDisplayed: {AppUtility.IsAuthenticationPageDisplayed}",
           TAG, nameof(DispatchTouchEvent));

        return base.DispatchTouchEvent(ev);
    }

    /// <summary>
    /// Nothing here is awaited. Each Task.Run is fire-and-forget, so the values those tasks set may
    /// still be unset when later lines run. Window calls are placed before base.OnCreate because
    /// the MAUI base creates the content view.
    /// </summary>
    protected override async void OnCreate(Bundle savedInstanceState)
    {
        {
            // Empties the backup log buffer before this launch writes its first entry.
            AppUtility.LoggingInfoBackup.Clear();

            AppUtility.LoggingInfo("OnCreate...1", TAG, nameof(OnCreate));

            AppUtility.AppName = "NorvaC";

            AppUtility.CurrentDevicePlatform = "Android";

            AppUtility.WriteLine(SharedBehaviour.Uri, typeof(MainActivity), nameof(OnCreate));

            AppUtility.LoggingInfo("OnCreate...2", TAG, nameof(OnCreate));
            // The proxy is built off the UI thread, and the task is not kept. WebServiceManager
            // stays at its previous value until the task finishes.
            Task.Run(() =>
            {
                var proxy = new LorvaVel.Shared.Service.WebClientProxy(new LorvaVel.Shared.Service.SoapService());

                AppUtility.WebServiceManager = proxy;

                return proxy;
            });

            AppUtility.LoggingInfo("OnCreate...3", TAG, nameof(OnCreate));
            AppUtility.PhoneModelName = Android.OS.Build.Model;

            AppUtility.AndroidFingerprint = Android.OS.Build.Fingerprint;

            AppUtility.InitialiseLoggingTimer(2000);

            AppUtility.LoggingInfo("OnCreate...4", TAG, nameof(OnCreate));

            // Acr.UserDialogs needs an activity to show its dialogs. It is initialised again just
            // before base.OnCreate.
            UserDialogs.Init(this);

            AppUtility.LoggingInfo("OnCreate...5", TAG, nameof(OnCreate));

            AppUtility.Username = string.Empty;

            #region "Task.Run"
            // Repeats the model and fingerprint reads off the UI thread and builds modelName. For
            // example, Model "M1", Device "d1" and Brand "b1" give "M1 d1 b1".
            Task.Run(async () =>
            {
                AppUtility.PhoneModelName = Android.OS.Build.Model;

                AppUtility.AndroidFingerprint = Android.OS.Build.Fingerprint;

                modelName = $"{Android.OS.Build.Model} {Android.OS.Build.Device} {Android.OS.Build.Brand}";
            });
            #endregion "Task.Run"

            _mainActivity = this;

            AppUtility.LoggingInfo("OnCreate...6", TAG, nameof(OnCreate));

            string username = string.Empty, dbPassword = string.Empty, tncLastUpdated = string.Empty;

            var keyValueDict = AppUtility.GetPreference();

            // Set true before the preferences are read. The preference block below only ever sets
            // it true again, so a false value can come only from the later database checks of
            // property "2302".
            AppUtility.IsUserRegistered = true;

            #region "Preference"
            // GetPreference may return null. DeviceId then keeps its prior value, and username
            // stays empty until InitialiseDataAtLaunchFromPreference1 replaces it.
            if (keyValueDict != null)
            {
                if (keyValueDict.ContainsKey("device_id"))
                {
                    var deviceID = keyValueDict["device_id"];
                    // An empty stored id is ignored, which leaves DeviceId empty so SetDeviceId
                    // fills it from the system below.
                    if (!string.IsNullOrEmpty(deviceID))
                    {
                        AppUtility.DeviceId = deviceID;
                    }
                }

                if (keyValueDict.ContainsKey("user_name"))
                {
                    // Stored usernames are compared in trimmed lower case. For example, " UserA "
                    // becomes "usera".
                    username = keyValueDict["user_name"].Trim().ToLower();
                }

                if (keyValueDict.ContainsKey("tnc_last_updated_datetime"))
                {
                    tncLastUpdated = keyValueDict["tnc_last_updated_datetime"].Trim().ToUpper();
                }

                if (keyValueDict.ContainsKey("banner_id"))
                {
                    var bannerID = keyValueDict["banner_id"].Trim().ToUpper();
                }

                if (!string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(AppUtility.DeviceId))
                {
                    AppUtility.IsUserRegistered = true;
                }
            }
            #endregion "Preference"

            AppUtility.LoggingInfo($"OnCreate...7 - deviceId: {AppUtility.DeviceId}, username: {username}", TAG, nameof(OnCreate));

            #region "DeviceId"
            // Falls back to the system id only when preferences supplied none. SetDeviceId checks
            // for emptiness again itself.
            if (string.IsNullOrEmpty(AppUtility.DeviceId))
                SetDeviceId();
            #endregion "DeviceId"

            _mainActivity = this;

            AppUtility.LoggingInfo($"OnCreate...8 - deviceId: {AppUtility.DeviceId}, username: {username}", TAG, nameof(OnCreate));
            // Overrides the username read from preferences with whatever
            // InitialiseDataAtLaunchFromPreference1 returns. That value is the one used from here
            // on.
            username = AppUtility.InitialiseDataAtLaunchFromPreference1();

            // AppVersion stays unset until this task runs. PrepareGetAppInfoUsingGrpc reads it.
            Task.Run(() => { SetVersion(); });

            // If AppImpl is null, the null-conditional call yields null and DEVICE_CULTURE becomes
            // null. SetDeviceCulture then falls back to "en-US".
            Task.Run<CultureInfo>(() =>
            {
                var culture = AppUtility.AppImpl?.GetCurrentCultureInfo("en");
                AppUtility.DEVICE_CULTURE = culture;
                return culture;
            });

            AppUtility.LoggingInfo("OnCreate...9", TAG, nameof(OnCreate));
            // IsDatabaseAvailable is set right after the database object is created.
            // CheckDatabaseInitialisation polls that flag, so this line releases any thread
            // waiting there.
            AppUtility.Database = new LorvaVel.Shared.Data.LorvaVelDatabase();

            AppUtility.IsDatabaseAvailable = true;

            // Blocks the UI thread until the database task completes. Every property read and
            // write below depends on this instance.
            LorvaVelDatabase database = AppUtility.GetDatabaseAsync(nameof(OnCreate)).Result;

            AppUtility.LoggingInfo($"Initialize...2.3 - starting invoke of InvokeSayHello", TAG, nameof(OnCreate));
            // Only when no public key is held yet does InvokeSayHello run in the background with
            // app info built from the username. Once it completes, UPDATE_HOME_BINDING_CONTEXT_2
            // is removed.
            if (string.IsNullOrEmpty(AppUtility.PublicKey))
            {
                Task.Run(async () =>
                {
                    await AppUtility.InvokeSayHello(AppUtility.PrepareGetAppInfo(username));

                    AppUtility.LoggingInfo($"Initialize...2.4 - AppUtility.PublicKey: {AppUtility.PublicKey}", TAG, nameof(OnCreate));
                    database.CheckAndRemoveAppProperty("UPDATE_HOME_BINDING_CONTEXT_2", nameof(OnCreate));
                });
            }


            var appPath = database.CheckAndRetrieveAppProperty("1024", nameof(OnCreate));

            var lastLogonKey = database.CheckAndRetrieveAppProperty("1025", nameof(OnCreate));

            var changePwdUsername = database.CheckAndRetrieveAppProperty("2302", nameof(OnCreate));

            var userNameFromLogonKey = string.Empty;
            // userNameFromLogonKey is still empty here, so the branch runs whenever lastLogonKey
            // is non-empty.
            if (!string.IsNullOrEmpty(lastLogonKey) && string.IsNullOrEmpty(userNameFromLogonKey))
            {
                // Removes the value from GetUserNameFromLogonKey plus an underscore. For example,
                // "abc_xyz" with a returned "abc" leaves "xyz". Replace removes every occurrence,
                // not only a leading one.
                userNameFromLogonKey = lastLogonKey.Replace(AppUtility.GetUserNameFromLogonKey(lastLogonKey) + "_", "");
            }

            if (!string.IsNullOrEmpty(userNameFromLogonKey))
            {
                // The stripped value is stored under both "1628" and "1023". Nothing is written
                // when the logon key is absent.
                database.CheckAndCreateOrUpdateAppProperty("1628", userNameFromLogonKey, nameof(OnCreate));
                database.CheckAndCreateOrUpdateAppProperty("1023", userNameFromLogonKey, nameof(OnCreate));
            }

            // The following steps reset per-launch properties: the page name is removed, the start
            // time is recorded, the home binding flag is set to "0", and both cached customer data
            // entries are dropped, so none of them carry over from the previous run.
            database.CheckAndRemoveAppProperty("APP_PAGE_NAME", nameof(OnCreate));

            database.CheckAndCreateOrUpdateAppProperty("IsNotImplementedAlertsEnabled", "true", nameof(OnCreate));

            var currentTicks = System.Convert.ToString(DateTime.Now.Ticks);
            // DateTime.Ticks counts 100-nanosecond intervals in local time, stored as a plain
            // integer string.
            database.CheckAndCreateOrUpdateAppProperty("APP_START_TIME", currentTicks, nameof(OnCreate));

            database.CheckAndCreateOrUpdateAppProperty("UPDATE_HOME_BINDING_CONTEXT", "0", nameof(OnCreate));

            database.CheckAndRemoveAppProperty("BILL_PAYMENTS_CUSTOMER_RELATED_CACHED_DATA", nameof(OnCreate));

            database.CheckAndRemoveAppProperty("QR_SCAN_OR_TRANSER_TO_SELTELIX_CUSTOMER_CACHED_DATA", nameof(OnCreate));

            // In this branch, registration is rechecked off the UI thread: the user counts as
            // registered only if property "2302" is non-empty. The else branch does the same check
            // synchronously and also writes username and device_id back into keyValueDict.
            if (AppUtility.IsUserRegistered)
            {
                Task.Run(() =>
                {
                    if (database != null)
                    {
                        AppUtility.IsUserRegistered = !string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("2302", nameof(OnCreate)));
                    }
                    AppUtility.LoggingInfo($"OnCreate...9a - IsUserRegistered: {AppUtility.IsUserRegistered}", TAG, nameof(OnCreate));
                });
            }
            else
            {
                if (database != null)
                {
                    AppUtility.IsUserRegistered = !string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("2302", nameof(OnCreate)));
                    username = (database.CheckAndRetrieveAppProperty("2302", nameof(OnCreate)) ?? string.Empty).Trim().ToLower();
                    keyValueDict["username"] = username;
                    keyValueDict["device_id"] = AppUtility.DeviceId;
                }

                AppUtility.LoggingInfo($"OnCreate...9b - IsUserRegistered: {AppUtility.IsUserRegistered}", TAG, nameof(OnCreate));
            }

            AppUtility.LoggingInfo($"OnCreate...10 - deviceId: {AppUtility.DeviceId}, username: {username}", TAG, nameof(OnCreate));

            // AdjustResize shrinks the window when the soft keyboard opens, so focused inputs stay
            // visible.
            Window.SetSoftInputMode(SoftInput.AdjustResize);

            // RequestFeature must be called before any content is set, which is why it runs before
            // base.OnCreate.
            Window.RequestFeature(WindowFeatures.ActionBar);

            // SetSustainedPerformanceMode exists from API 24, so the check requires a level above
            // 23.
            if ((int)Android.OS.Build.VERSION.SdkInt > 23)
            {
                this.Window.SetSustainedPerformanceMode(true);
            }

            UserDialogs.Init(this);

            // From here the MAUI platform layer is initialised, and GetScreenResolution can read
            // Platform.CurrentActivity.
            base.OnCreate(savedInstanceState);


            AppUtility.LoggingInfo("OnCreate...11", TAG, nameof(OnCreate));
            AppUtility.ScreenResolution = GetScreenResolution();

            AppUtility.LoggingInfo("OnCreate...12", TAG, nameof(OnCreate));
            // DeviceDisplay is read on the main thread. Width in dp picks the size class. For
            // example, 1080 px at density 2.625 gives about 411 dp, which is "Large". 360 gives
            // "Medium", 390 gives "XLarge", exactly 320 gives "Small" because that test comes
            // before the 380 test, and 600 or more gives "Tablet".
            Task.Run(async () =>
            {
                AppUtility.LoggingInfo("OnCreate...12a", TAG, nameof(OnCreate));
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    AppUtility.LoggingInfo("OnCreate...12b", TAG, nameof(OnCreate));

                    AppUtility.DisplayInfo = DeviceDisplay.MainDisplayInfo;

                    var width = AppUtility.DisplayInfo.Width;
                    var height = AppUtility.DisplayInfo.Height;
                    var density = AppUtility.DisplayInfo.Density;

                    var screenHeight = height / density;
                    var screenWidth = width / density;

                    AppUtility.LoggingInfo("OnCreate...12c", TAG, nameof(OnCreate));
                    AppUtility.DeviceSize = screenWidth < 280 ? "Small" : screenWidth == 320 ? "Small" : screenWidth < 380 ? "Medium" : screenWidth < 400 ? "XLarge" : screenWidth >= 600 ? "Tablet" : "Large";

                    AppUtility.LoggingInfo($"OnCreate...12d - DeviceSize: {AppUtility.DeviceSize}", TAG, nameof(OnCreate));
                });
                return Task.CompletedTask;
            });

            _savedInstanceState = savedInstanceState;

            AppUtility.LoggingInfo("OnCreate...13", TAG, nameof(OnCreate));
            #region "Task.Run"
            // The Play services check is queued to the UI thread and runs after OnCreate returns.
            // The polling task further down waits for its flag.
            Task.Run(() =>
            {
                RunOnUiThread(() =>
                {
                    IsPlayServicesAvailable();
                });
            });
            #endregion "Task.Run"

            AppUtility.LoggingInfo("OnCreate...14", TAG, nameof(OnCreate));
            AppUtility.InitialiseDataAtLaunchFromPreference2(username, modelName);

            AppUtility.LoggingInfo("OnCreate...15", TAG, nameof(OnCreate));
            #region "Task.Run"

            // database is the local read at the start of this method. When it is non-null, both
            // loops exit at once. When it is null, each loop waits up to 15000 ms in 200 ms steps,
            // about 75 checks, and registration is read from a fresh GetDatabaseAsync result
            // instead.
            Task.Run(async () =>
            {
                AppUtility.LoggingInfo("OnCreate...15a", TAG, nameof(OnCreate));
                DateTime st = DateTime.Now;
                while (database == null)
                {
                    DateTime et = DateTime.Now;
                    var diff = et.Subtract(st);
                    if (diff.TotalMilliseconds > 15000)
                    {
                        break;
                    }
                    await Task.Delay(200);
                }

                AppUtility.LoggingInfo($"OnCreate...15b - Database == null: {database == null}", TAG, nameof(OnCreate));
                if (database == null)
                {
                    var database15 = await AppUtility.GetDatabaseAsync(nameof(OnCreate));
                    if (database15 != null)
                    {
                        AppUtility.IsUserRegistered = !string.IsNullOrEmpty(database15.CheckAndRetrieveAppProperty("2302", nameof(OnCreate)));
                    }

                    AppUtility.LoggingInfo($"OnCreate...15c - IsUserRegistered: {AppUtility.IsUserRegistered}", TAG, nameof(OnCreate));
                }

                AppUtility.LoggingInfo($"OnCreate...15d - Database == null: {database == null}", TAG, nameof(OnCreate));

                st = DateTime.Now;
                while (database == null)
                {
                    DateTime et = DateTime.Now;
                    var diff = et.Subtract(st);
                    if (diff.TotalMilliseconds > 15000)
                    {
                        break;
                    }
                    await Task.Delay(200);
                }

                AppUtility.LoggingInfo($"OnCreate...15f - Database == null: {database == null}", TAG, nameof(OnCreate));

                Task.Run(() =>
                {
                    string deviceCulture = database.CheckAndRetrieveAppProperty("APP_UI_CULTURE", nameof(OnCreate));
                    if (!string.IsNullOrEmpty(deviceCulture))
                    {
                        // A stored culture such as "fr" becomes the specific culture fr-FR.
                        // CreateSpecificCulture throws on an unknown name, and that exception
                        // stays inside this task.
                        AppUtility.DEVICE_CULTURE = CultureInfo.CreateSpecificCulture(database.CheckAndRetrieveAppProperty("APP_UI_CULTURE", nameof(OnCreate)));

                        AppUtility.SetLocale(AppUtility.DEVICE_CULTURE);
                    }
                    else
                    {
                        // With no stored culture, the Java default locale is set from
                        // DEVICE_CULTURE before AppUtility.SetLocale applies the same culture.
                        SetDeviceCulture();
                        AppUtility.SetLocale(AppUtility.DEVICE_CULTURE);
                    }

                    AppUtility.LoggingInfo($"OnCreate...15g - Database == null: {database == null}", TAG, nameof(OnCreate));
                });

                AppUtility.LoggingInfo($"OnCreate...15h - Database == null: {database == null}", TAG, nameof(OnCreate));
            });
            #endregion "Task.Run"

            AppUtility.LoggingInfo("OnCreate...16", TAG, nameof(OnCreate));
            // Only queues the screen-size calculation to the main thread, so screenSize is unset
            // until that runs.
            CreateMainAppXaml();

            AppUtility.LoggingInfo("OnCreate...17", TAG, nameof(OnCreate));
            Android.Views.Window? window = (this as Activity)?.Window;
            window?.ClearFlags(WindowManagerFlags.TranslucentStatus);
            window?.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            // Assigning SystemUiVisibility replaces all other visibility flags with
            // LightStatusBar, which draws dark status bar icons over a light background.
            window?.DecorView.SystemUiVisibility = (StatusBarVisibility)SystemUiFlags.LightStatusBar;

            AppUtility.LoggingInfo($"OnCreate...18", TAG, nameof(OnCreate));
            // Each separator is copied only when it is not whitespace. A space-like grouping
            // separator, as some locales use, therefore leaves DeviceGroupSeparator at its prior
            // value.
            var deviceLocale = AppUtility.AppImpl?.GetDeviceLocaleDetail();
            if (deviceLocale != null)
            {
                if (!string.IsNullOrWhiteSpace(deviceLocale.DecimalSeperator.ToString()))
                {
                    AppUtility.DeviceDecimalSeparator = deviceLocale.DecimalSeperator.ToString();
                }

                if (!string.IsNullOrWhiteSpace(deviceLocale.GroupingSeperator.ToString()))
                {
                    AppUtility.DeviceGroupSeparator = deviceLocale.GroupingSeperator.ToString();
                }
            }

            // Waits for the Play services result. The loop breaks once the flag is true or counter
            // passes 20, which means at most 21 delays of 100 ms, about 2.1 seconds. The outcome
            // is only logged.
            Task.Run(async () =>
            {
                AppUtility.LoggingInfo($"OnCreate...18a - AppUtility.deviceId: {AppUtility.DeviceId}, _isPlayServiceAvailable: {AppUtility.IsPlayServicesAvailable}",
             TAG, nameof(OnCreate));
                int counter = 0;
                while (true)
                {
                    if (AppUtility.IsPlayServicesAvailable || counter > 20)
                    {
                        break;
                    }

                    counter++;
                    await Task.Delay(100);
                }

                AppUtility.LoggingInfo($"OnCreate...18b - AppUtility.deviceId: {AppUtility.DeviceId}, _isPlayServiceAvailable: {AppUtility.IsPlayServicesAvailable}",
                TAG, nameof(OnCreate));
            });

            // The expiry handler is attached at the end of OnCreate. Sessions extended by touches
            // before this point expire without reaching HandleSessionExpired.
            LorvaVel.Shared.SessionManager.SessionManager.Instance.OnSessionExpired = HandleSessionExpired;

            AppUtility.LoggingInfo("OnCreate...19", TAG, nameof(OnCreate));
        }
    }

    /// <summary>
    /// Returns the current activity's density DPI as a string, for example 420 becomes "420".
    /// Returns an empty string when MAUI has no current activity.
    /// </summary>
    private string GetScreenResolution()
    {
        AppUtility.LoggingInfo("MainActivity-GetScreenResolution...1", TAG, "GetScreenResolution");

        var activity = Microsoft.Maui.ApplicationModel.Platform.CurrentActivity;
        if (activity != null)
        {
            return Convert.ToString((activity as Activity)?.Resources.DisplayMetrics.DensityDpi);
        }

        return string.Empty;
    }

    /// <summary>
    /// Stores the usable screen size in dp on AppUtility.screenSize, with width as Key and height
    /// as Value. The work is queued to the main thread, so it completes after the caller returns.
    /// </summary>
    public void CreateMainAppXaml()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            AppUtility.LoggingInfo("MainActivity-CreateMainAppXaml...1", TAG, nameof(CreateMainAppXaml));

            DisplayMetrics displayMetrics = new DisplayMetrics();
            this.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

            float density = displayMetrics.Density;
            // Half a pixel is subtracted before converting to dp. For example, 1080 px at density
            // 2.625 gives 1079.5 / 2.625, about 411.2 dp.
            double screenWidth = ((float)displayMetrics.WidthPixels - 0.5f) / density;
            double screenHeight = ((float)displayMetrics.HeightPixels - 0.5f) / density;
            AppUtility.screenSize = new KeyValuePair<double, double>(screenWidth, screenHeight);

            AppUtility.LoggingInfo("MainActivity-CreateMainAppXaml...3", TAG, nameof(CreateMainAppXaml));
        });
    }

    /// <summary>
    /// MAUI Essentials gets the result first so its own pending permission requests complete. The
    /// plugin follows in a separate try, so a failure in one still lets the other run.
    /// </summary>
    public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
    {
        AppUtility.LoggingInfo("1.0", TAG, nameof(OnRequestPermissionsResult));

        try
        {
            Microsoft.Maui.ApplicationModel.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
        catch (Exception ex)
        {
            //ignore
        }

        try
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            // May block the UI thread for up to 60 seconds while IsDatabaseAvailable is false.
            CheckDatabaseInitialisation();
            var database = AppUtility.GetDatabaseAsync(nameof(OnRequestPermissionsResult)).Result;
            for (int i = 0; i < permissions.Length; i++)
            {
                // A camera result changes the flag only while it is 2. Granted sets 1, and denied
                // sets 0 and pops the current page. Each new value is persisted as
                // IsCameraDeniedForZingQR.
                if (AppUtility.isCameraDeniedForZingQR == 2 && permissions[i].Equals(Android.Manifest.Permission.Camera) && grantResults[i] == Permission.Granted)
                {
                    AppUtility.isCameraDeniedForZingQR = 1;
                    database?.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "1", nameof(OnRequestPermissionsResult));
                }
                else if (AppUtility.isCameraDeniedForZingQR == 2 && permissions[i].Equals(Android.Manifest.Permission.Camera) && grantResults[i] == Permission.Denied)
                {
                    AppUtility.isCameraDeniedForZingQR = 0;
                    database?.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "0", nameof(OnRequestPermissionsResult));
                    AppUtility.AppShell.Navigation.PopAsync();
                }
            }
        }
        catch (Exception ex)
        {
            //ignore
        }

        AppUtility.LoggingInfo("1.1", TAG, nameof(OnRequestPermissionsResult));
        base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

        AppUtility.LoggingInfo("1.2", TAG, nameof(OnRequestPermissionsResult));
        // Only Android 13 or later with exactly one requested permission qualifies. Callers must
        // set both browse delegates before requesting ReadMediaImages or ReadSms, because they are
        // invoked without a null check.
        if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Tiramisu && permissions.Length == 1)
        {
            if (permissions[0] == Manifest.Permission.ReadMediaImages || permissions[0] == Manifest.Permission.ReadSms)
            {
                AppUtility.LoggingInfo("1.3", TAG, nameof(OnRequestPermissionsResult));

                var grantResult = grantResults[0];
                if (grantResult == Permission.Denied)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await _denyBrowseAfterPermissionCheck();
                    });
                }
                else if (grantResult == Permission.Granted)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await _executeBrowseAfterPermissionCheck();
                    });
                }
            }
        }
        AppUtility.LoggingInfo("1.4", TAG, nameof(OnRequestPermissionsResult));
    }

    /// <summary>
    /// Runs on every start, including returns from the background. Each time it refreshes
    /// fingerprint, device id and culture, resets MobileAppState to 0, and clears the app's
    /// notifications.
    /// </summary>
    protected override void OnStart()
    {
        base.OnStart();
        AppUtility.LoggingInfo("1.0", TAG, nameof(OnStart));
        if (isAppWentToBackground == true)
        {
            ApplicationWillEnterForeground();
        }

        // Can block the UI thread for up to 60 seconds if the database flag is still false.
        CheckDatabaseInitialisation();

        AppUtility.LoggingInfo("1.0.1", TAG, nameof(OnStart));
        AppUtility.AndroidFingerprint = Android.OS.Build.Fingerprint;

        // Keeps the existing id, because SetDeviceId writes only when DeviceId is blank.
        SetDeviceId();

        SetDeviceCulture();

        AppUtility.SetLocale(AppUtility.DEVICE_CULTURE);

        AppUtility.MobileAppState = 0;

        // True for API levels below 33, where media access still uses the external storage
        // permissions.
        AppUtility.AndroidIsBelowTiramisu = ((int)Android.OS.Build.VERSION.SdkInt < (int)Android.OS.BuildVersionCodes.Tiramisu) ? true : false;

        AppUtility.LoggingInfo("1.1", TAG, nameof(OnStart));

        #region "Permissions"
        IList<string> permissions = new List<string>();

        permissions.Add(Manifest.Permission.ReadSms);
        permissions.Add(Manifest.Permission.AccessCoarseLocation);
        permissions.Add(Manifest.Permission.AccessFineLocation);
        permissions.Add(Manifest.Permission.ReadPhoneState);
        permissions.Add(Manifest.Permission.ReadPhoneNumbers);

        // The storage permissions are added only below API 33. PostNotifications is added only on
        // 33 or later, and only when notifications are currently disabled.
        if ((int)Android.OS.Build.VERSION.SdkInt < (int)Android.OS.BuildVersionCodes.Tiramisu)
        {
            permissions.Add(Manifest.Permission.ReadExternalStorage);
            permissions.Add(Manifest.Permission.WriteExternalStorage);
        }

        AppUtility.LoggingInfo("1.2", TAG, nameof(OnStart));
        var nm = (NotificationManager)GetSystemService(NotificationService);

        AppUtility.LoggingInfo($"1.3 - nm: {nm != null}, SdkInt: {Android.OS.Build.VERSION.SdkInt}", TAG, nameof(OnStart));
        if ((int)Android.OS.Build.VERSION.SdkInt >= (int)Android.OS.BuildVersionCodes.Tiramisu)
        {
            if (!nm.AreNotificationsEnabled())
            {
                permissions.Add(Manifest.Permission.PostNotifications);
            }
        }
        #endregion "Permissions"

        AppUtility.LoggingInfo("1.4", TAG, nameof(OnStart));

        AppUtility.LoggingInfo("1.5", TAG, nameof(OnStart));

        try
        {
            #region "NotificationManager"
            // Dismiss all notifications in status bar and drawer.
            if (nm != null)
            {
                // CancelAll removes every notification this app has posted. Any exception from the
                // call is swallowed.
                nm.CancelAll();
            }
            #endregion "NotificationManager"
        }
        catch { }
    }

    protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent? data)
    {
        base.OnActivityResult(requestCode, resultCode, data);
        AppUtility.LoggingInfo("MainActivity-OnActivityResult...1", TAG, nameof(OnActivityResult));
        if (requestCode == AppUtility.REQUEST_CODE_OPEN_DOWNLOADED_PDF_DOCUMENT)
        {
            
        }
        // Any pick result, including a cancel, first empties the previous selection, so
        // GetPickerFile returns an empty dictionary after a cancelled pick.
        if (requestCode == RequestCodePickFile)
        {
            if (_browsedDocument != null && _browsedDocument.Count > 0)
                _browsedDocument.Clear();
            if (resultCode == Result.Ok && data != null)
            {
                var uri = data.Data;
                if (uri != null)
                {
                    using Stream stream = GetStreamFromUri(uri);
                    byte[] fileBytes = null;
                    using (var memoryStream = new MemoryStream())
                    {
                        // The whole file is copied into memory. Large files cost their full size
                        // in the byte array.
                        stream.CopyTo(memoryStream);
                        fileBytes = memoryStream.ToArray();
                    }
                    // "n" holds the display name from the content provider, "p" holds the URI path
                    // rather than a filesystem path, and "b" holds the file bytes.
                    _browsedDocument["n"] = GetFilePathFromUri(uri);
                    _browsedDocument["p"] = uri.Path;
                    _browsedDocument["b"] = fileBytes;
                }

                // called after when user has selected a file from file chooser
                if (_executeAfterFilePicked != null)
                {
                    // The callback runs whenever the result is Ok with data, even if the URI is
                    // null and the dictionary stayed empty.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await _executeAfterFilePicked();
                    });
                }
            }
        }
        
    }

    /// <summary>
    /// Reads VersionName from the installed package info. OnCreate calls this on the thread pool.
    /// </summary>
    public void SetVersion()
    {
        Context context = Application.Context;

        AppUtility.AppVersion = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
    }

    /// <summary>
    /// Sets AppUtility.IsPlayServicesAvailable from Google Play services' availability check. A
    /// resolvable error is only logged. A non-resolvable one closes the activity with Finish. Both
    /// failure paths leave the flag false.
    /// </summary>
    internal void IsPlayServicesAvailable()
    {
        AppUtility.LoggingInfo($"1.5.a - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(IsPlayServicesAvailable));

        int resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
        if (resultCode != ConnectionResult.Success)
        {
            AppUtility.LoggingInfo($"1.5.b - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(IsPlayServicesAvailable));
            if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))
            {
                AppUtility.LoggingInfo($"1.5.c - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(IsPlayServicesAvailable));
            }
            else
            {
                AppUtility.LoggingInfo($"1.5.d - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(IsPlayServicesAvailable));
                this.Finish();
                AppUtility.LoggingInfo($"1.5.e - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(IsPlayServicesAvailable));
            }
            AppUtility.IsPlayServicesAvailable = false;
            AppUtility.LoggingInfo($"1.5.f - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(IsPlayServicesAvailable));
        }
        else
        {
            AppUtility.LoggingInfo($"1.5.g - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(IsPlayServicesAvailable));
            AppUtility.IsPlayServicesAvailable = true;
        }
        AppUtility.LoggingInfo($"1.5.h - AppUtility.DeviceId: {AppUtility.DeviceId}, isPlayServiceAvailable: {AppUtility.IsPlayServicesAvailable}",
            TAG, nameof(IsPlayServicesAvailable));
    }

    internal void ApplicationWillEnterForeground()
    {
        AppUtility.LoggingInfo("1.0", TAG, nameof(ApplicationWillEnterForeground));
        // Cleared here so the next OnStart skips this call until ApplicationWillEnterBackground
        // sets the flag again.
        isAppWentToBackground = false;
    }

    internal void ApplicationWillEnterBackground()
    {
        AppUtility.LoggingInfo("1.0", TAG, nameof(ApplicationWillEnterBackground));
        isAppWentToBackground = true;
    }

    /**
     * <summary>Checking For Notification Permissions Added in API Level 33 (Android 13)
     *  On devices running Android 13, the Notifications permission is automatically included in your project.
     *  To prompt the user to grant this permission at runtime, you must explicitly request the permission.</summary>
     */
    internal void CheckNotificationPermission()
    {
        string[] PermissionsGroup = { Android.Manifest.Permission.PostNotifications };

        // The notification permission is not requested at runtime below API 33, so the method
        // returns there.
        if ((int)Android.OS.Build.VERSION.SdkInt < 33)
        {
            return;
        }
        else
        {
            if (CheckSelfPermission(Android.Manifest.Permission.PostNotifications) != Android.Content.PM.Permission.Granted)
            {
                // Uses request code 0. The result reaches OnRequestPermissionsResult, where a lone
                // PostNotifications request matches neither browse callback.
                RequestPermissions(new string[] { Android.Manifest.Permission.PostNotifications }, 0);
            }
        }
    }

    internal void SetDeviceId()
    {
        AppUtility.LoggingInfo("1.2.a.a", TAG, nameof(SetDeviceId));

        // Fills DeviceId only when it is blank, so a stored id always wins over the system value.
        if (string.IsNullOrWhiteSpace(AppUtility.DeviceId))
        {
            // ANDROID_ID from Settings.Secure. On Android 8 and later it is scoped to the app
            // signing key and user.
            AppUtility.DeviceId = Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Settings.Secure.AndroidId);

            AppUtility.LoggingInfo($"1.2.a.b - AppUtility.DeviceId: {AppUtility.DeviceId}", TAG, nameof(SetDeviceId));
        }
    }

    internal void SetDeviceCulture()
    {
        AppUtility.LoggingInfo($"1.12.e.a - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(SetDeviceCulture));
        // The device's own locale is captured only on the first call. Later calls would see the
        // overridden Java default, but they skip this because DeviceLocale is already set.
        if (string.IsNullOrEmpty(AppUtility.DeviceLocale))
            AppUtility.DeviceLocale = Java.Util.Locale.Default.ToString();

        {
            // Uses the DEVICE_CULTURE name, for example "de-DE", or "en-US" when the culture is
            // null. The result becomes both the Java default locale and the base context's
            // resource locale.
            var androidLocale = Java.Util.Locale.ForLanguageTag(AppUtility.DEVICE_CULTURE != null ? AppUtility.DEVICE_CULTURE.Name : "en-US");
            Java.Util.Locale.Default = androidLocale;

            var configuration = new Android.Content.Res.Configuration
            {
                Locale = androidLocale
            };

            this.BaseContext.Resources.UpdateConfiguration(configuration, this.BaseContext.Resources.DisplayMetrics);
        }

        AppUtility.LoggingInfo($"1.12.e.b - AppUtility.deviceId: {AppUtility.DeviceId}, DeviceLocale: {AppUtility.DeviceLocale}", TAG, nameof(SetDeviceCulture));
    }

    /// <summary>
    /// Builds a single dictionary of numbered keys, wraps it in a list and serializes it with
    /// AppUtility.Serialize. On any exception, such as a null DEVICE_CULTURE, the error is logged
    /// and null is returned.
    /// </summary>
    internal byte[] PrepareGetAppInfoUsingGrpc(string logonKey = null)
    {
        AppUtility.LoggingInfo($"1.14.c.a - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(PrepareGetAppInfoUsingGrpc));

        byte[] appInfoByteAr = null;

        try
        {
            IList<Dictionary<string, string>> serializationInputList = new List<Dictionary<string, string>>();

            // The capacity of 2 is only an initial size, and the dictionary grows as more keys are
            // added. Add throws on a duplicate key, but each key here is added once.
            var appDictionary = new Dictionary<string, string>(2);
            appDictionary.Add("1017", "62");
            appDictionary.Add("1092", AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName);
            appDictionary.Add("1529", AppUtility.DeviceId);
            appDictionary.Add("1148", "");
            appDictionary.Add("2148", AppUtility.CurrentDevicePlatform);

            CheckDatabaseInitialisation();
            var database = AppUtility.GetDatabaseAsync(nameof(PrepareGetAppInfoUsingGrpc)).Result;

            // Stored as null when the database is unavailable or the property is missing.
            appDictionary.Add("2150", database?.CheckAndRetrieveAppProperty("TC_LAST_UPDATED_DATETIME", nameof(PrepareGetAppInfoUsingGrpc)));
            appDictionary.Add("APP_VERSION", AppUtility.AppVersion);

            if (!string.IsNullOrEmpty(logonKey))
            {
                appDictionary.Add("1025", logonKey);
            }

            database = AppUtility.GetDatabaseAsync(nameof(PrepareGetAppInfoUsingGrpc)).Result;
            IList<PromotionalBanner> banners = database?.GetAllPromotionalBanners();
            if (banners != null && banners.Count > 0)
            {
                StringBuilder sbBanners = new StringBuilder();
                foreach (PromotionalBanner banner in banners)
                {
                    sbBanners.AppendFormat("{0},", banner.ID);
                }
                // Replaces the empty "1148" value with banner ids joined by commas. For example,
                // ids 4, 7 and 9 give "4,7,9," and then "4,7,9" after trimming.
                appDictionary["1148"] = sbBanners.ToString().Trim(',');
            }


            serializationInputList.Add(appDictionary);


            AppUtility.LoggingInfo($"1.14.c.b - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, nameof(PrepareGetAppInfoUsingGrpc));
            {
                //serialize it
                appInfoByteAr = AppUtility.Serialize(serializationInputList, nameof(PrepareGetAppInfoUsingGrpc));
            }
        }
        catch (Exception ex)
        {
            AppUtility.LoggingError($"1.14.c.c - AppUtility.deviceId: {AppUtility.DeviceId}", TAG, ex, nameof(PrepareGetAppInfoUsingGrpc));
        }
        finally
        {
            AppUtility.LoggingInfo($"1.14.c.d - AppUtility.deviceId: {AppUtility.DeviceId}, appInfoByteAr: {(appInfoByteAr == null ? -1 : appInfoByteAr.Length)}",
                TAG, nameof(PrepareGetAppInfoUsingGrpc));
        }

        return appInfoByteAr;
    }

    /// <summary>
    /// Blocks the calling thread with 200 ms sleeps, about 300 checks, until IsDatabaseAvailable is
    /// true or 60000 ms pass. It returns in either case, and callers still fetch the database
    /// afterwards.
    /// </summary>
    internal void CheckDatabaseInitialisation()
    {
        if (AppUtility.IsDatabaseAvailable == false)
        {
            DateTime now = DateTime.Now;
            while (AppUtility.IsDatabaseAvailable == false)
            {
                DateTime now1 = DateTime.Now;
                var span = now1.Subtract(now);
                if (span.TotalMilliseconds > 60000)
                {
                    break;
                }

                System.Threading.Thread.Sleep(200);
            }

        }
    }

    internal async void HandleSessionExpired(object sender, EventArgs e)
    {
        AppUtility.LoggingInfo($"1.0", TAG, nameof(HandleSessionExpired));

        // When a formatted amount entry is selected, the first AmountWithDecimalPlacesBehaviorNew
        // attached to it is removed and the entry is unfocused before the expiry popup shows.
        // Otherwise only the popup is shown.
        if (LorvaVel.Corporate.Common.Utility.SelectedFormattedAmountEntry != null)
        {
            Entry amountEntry = LorvaVel.Corporate.Common.Utility.SelectedFormattedAmountEntry;

            LorvaVel.Corporate.Behaviors.AmountWithDecimalPlacesBehaviorNew behaviorNew = null;
            if (amountEntry != null && amountEntry.Behaviors != null)
            {
                foreach (Behavior bh in amountEntry.Behaviors)
                {
                    if (bh is LorvaVel.Corporate.Behaviors.AmountWithDecimalPlacesBehaviorNew)
                    {
                        behaviorNew = bh as LorvaVel.Corporate.Behaviors.AmountWithDecimalPlacesBehaviorNew;
                        break;
                    }
                }

                if (behaviorNew != null)
                {
                    amountEntry.Behaviors.Remove(behaviorNew);
                }
            }

            amountEntry.Unfocus();
            AppUtility.ShowSessionExpirationPopup();
        }
        else
        {
            AppUtility.ShowSessionExpirationPopup();
        }
    }

    /// <summary>
    /// One dictionary instance is reused for every pick. OnActivityResult clears and refills it.
    /// </summary>
    private IDictionary<string, Object> _browsedDocument = new Dictionary<string, Object>();

    private string GetFilePathFromUri(Android.Net.Uri uri)
    {
        string filePath = null;

        // Reads the "_display_name" column from the first row of the provider's result. Returns
        // null if the cursor is null or has no rows.
        using (ICursor cursor = ContentResolver.Query(uri, null, null, null))
        {
            if (cursor != null && cursor.MoveToFirst())
            { 
                int columnIndex = cursor.GetColumnIndex("_display_name");
                filePath = cursor.GetString(columnIndex);
            }
        }

        return filePath;
    }

    private Stream GetStreamFromUri(Android.Net.Uri uri)
    {
        return ContentResolver.OpenInputStream(uri);
    }

    /**
     * <summary>Method to invoke the file picker for android.</summary>
     */
    public void LauchPicker()
    {
        Intent intent = new Intent(Intent.ActionOpenDocument);
        intent.AddCategory(Intent.CategoryOpenable);
        intent.SetType("*/*");

        // The chosen document comes back through OnActivityResult under RequestCodePickFile.
        StartActivityForResult(intent, RequestCodePickFile);
    }

    /**
     * <summary>Method to get the file details that is picked by user.</summary>
     * <returns>IDictionary{string, object} - File details (n -> FileName, p -> filePath, b -> byteData)</returns>
     */
    public IDictionary<string, Object> GetPickerFile()
    {
        // Returns the live dictionary rather than a copy, so the next pick or cancel clears what
        // the caller holds.
        return _browsedDocument;
    }
}
