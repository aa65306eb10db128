/*
 * Sets up the Android application process: the constructor fills the shared static AppUtility
 * settings, including log file name, version, service implementations, platform name and a device
 * description string, and then builds the exception headers from that description. It then hooks
 * the Java, .NET domain, task scheduler and Android runtime exception events so each failure is
 * logged locally and sent through AppUtility.WebServiceManager with the matching header. The order
 * matters because the headers and the Java handler read AppInfo, so AppInfo must be assigned
 * first. Numbered LoggingInfo markers trace how far startup got.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using LorvaVel.Shared;
using Enums = LorvaVel.Shared.AppEnums;
using LorvaVel.Mobile.Platforms.Android.Handler;
using ValtaVik.Mobile.Services;
using Java.Interop;
using Microsoft.Maui.Devices;
using System.Threading.Tasks;

namespace ValtaVik.Mobile
{
    /// <summary>
    /// The attribute registers this class as the Android Application, so the runtime creates it
    /// when the process starts, before any activity.
    /// </summary>
    [Application]
    public class MainApplication : MauiApplication
    {
        /// <summary>
        /// Holds "MainApplication" and is passed as the tag on every log call in this class.
        /// </summary>
        internal static string TAG = typeof(MainApplication).Name;

        /// <summary>
        /// This handle/ownership constructor is the one the Android runtime uses to create the
        /// managed wrapper.
        /// </summary>
        public MainApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
        {
            // Invariant culture keeps the timestamp in Western digits on every device locale, e.g.
            // "WelneMex.Android.20240105.093012.txt" for 5 Jan 09:30:12.
            AppUtility.LocalLogFileName = "WelneMex.Android." + DateTime.Now.ToString("yyyyMMdd.HHmmss", 
                System.Globalization.CultureInfo.InvariantCulture) + ".txt"; 
            AppUtility.AppName = "WelneMex";

            // The string arguments "1.0" to "1.4" are progress markers, so a local log shows which
            // startup step was reached last.
            AppUtility.LoggingInfo("1.0", TAG);
            AppUtility.AppVersion = Microsoft.Maui.ApplicationModel.AppInfo.VersionString;
            AppUtility.AppImpl = new AppImpl();
            AppUtility.ServiceImpl = new CommonServiceImpl();
            AppUtility.BankflexUtilityImpl = new BankflexUtilityImpl();
            // nameof gives the literal "Android", which the exception handlers pass as the
            // platform on each remote log call.
            AppUtility.CurrentDevicePlatform = nameof(DevicePlatform.Android);

            AppUtility.WriteLine(LorvaVel.Corporate.SharedBehaviour.Uri, typeof(MainApplication));

            AppUtility.LoggingInfo("1.1", TAG);
            // Each header below copies this string when it is built, so a later change to AppInfo
            // does not reach them.
            AppUtility.AppInfo = ($"UserDeviceInfo:DeviceType={DeviceInfo.DeviceType};DeviceIdom={DeviceInfo.Idiom};" +
                $"Manufacturer={DeviceInfo.Manufacturer};Model={DeviceInfo.Model};Name={DeviceInfo.Name};Platform={DeviceInfo.Platform};" +
                $"Version={DeviceInfo.VersionString};BuildNumber={AppInfo.BuildString};AppName={AppInfo.Name};PackageName={AppInfo.PackageName};" +
                $"AppVersion={AppInfo.VersionString};Locale={Java.Util.Locale.Default}");

            AppUtility.UnhandledExceptionHeader = "CurrentDomain_UnhandledException - " + Environment.NewLine + AppUtility.AppInfo + Environment.NewLine;
            AppUtility.UnobservedTaskExceptionHeader = "TaskScheduler_UnobservedTaskException - " + Environment.NewLine + AppUtility.AppInfo + Environment.NewLine;
            AppUtility.UnhandledExceptionRaiserHeader = "UnhandledExceptionRaiser - " + Environment.NewLine + AppUtility.AppInfo + Environment.NewLine;
            AppUtility.UncaughtExceptionHeader = "UncaughtException - " + Environment.NewLine + AppUtility.AppInfo + Environment.NewLine;
            AppUtility.HandledExceptionHeader = "HandledException - " + Environment.NewLine + AppUtility.AppInfo + Environment.NewLine;

            AppUtility.LoggingInfo("1.2", TAG);
            // The right side is evaluated before the assignment, so the new handler receives
            // whatever handler was installed before this line.
            Java.Lang.Thread.DefaultUncaughtExceptionHandler = 
                new DefaultUncaughtExceptionHandler(AppUtility.UncaughtExceptionHeader, AppUtility.AppInfo, Java.Lang.Thread.DefaultUncaughtExceptionHandler);

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;
            AndroidEnvironment.UnhandledExceptionRaiser += AndroidEnvironment_UnhandledExceptionRaiser;

            AppUtility.LoggingInfo("1.3", TAG);
            // The device id must be set before the constructor returns, so code started later can
            // read AppUtility.DeviceId.
            SetDeviceId();
            AppUtility.LoggingInfo("1.4", TAG);
        }

        /// <summary>
        /// App construction is passed to the shared MauiProgram.CreateMauiApp.
        /// </summary>
        protected override Microsoft.Maui.Hosting.MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();

        internal void SetDeviceId()
        {
            AppUtility.LoggingInfo("1.3.a", TAG);

            // The settings lookup runs only while the id is null or blank, so repeated calls keep
            // the first value.
            if (string.IsNullOrWhiteSpace(AppUtility.DeviceId))
            {
                AppUtility.DeviceId = Android.Provider.Settings.Secure.GetString(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Secure.AndroidId);
                AppUtility.LoggingInfo($"1.3.b - DeviceId: {AppUtility.DeviceId}", TAG);
            }
        }

        internal void SetAppSignature()
        {
            AppUtility.LoggingInfo("1.3.c", TAG);

            if (string.IsNullOrWhiteSpace(AppUtility.appSignature))
            {
                // Only the first entry of the returned signatures is kept. It is computed once
                // while the stored value stays blank.
                AppUtility.appSignature = new AppSignatureHelper(Android.App.Application.Context).GetAppSignatures()[0];
                AppUtility.LoggingInfo($"1.3.d - AppSignature: {AppUtility.appSignature}", TAG);
            }
        }

        private void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
        {
            AppUtility.LoggingInfo("1.2.b", TAG);
            try
            {
                if (e?.Exception != null)
                {
                    // Flatten merges nested AggregateExceptions into one, so the text lists every
                    // inner exception at a single level.
                    var exceptionflat = e.Exception.Flatten();

                    // Parts are joined with "±": the log level, then the header, then the stack
                    // trace text, then a dashed separator line.
                    var message = $"{Enums.LogLevelType.APP_EXCEPTION}±" + AppUtility.UnobservedTaskExceptionHeader +
                        $"±StackTrace: {exceptionflat}" + Environment.NewLine + "----------------------------------" + Environment.NewLine;
                    AppUtility.LoggingInfo("1.2.b - error: " + message, TAG);
                    // The returned task is not awaited, so the handler returns without waiting for
                    // the upload.
                    AppUtility.WebServiceManager.LogFromDeviceAsync(message, AppUtility.CurrentDevicePlatform);
                }
            }
            catch { }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            AppUtility.LoggingInfo("1.2.a", TAG);
            string message = string.Empty;

            try
            {
                if (e != null)
                {
                    // ExceptionObject is typed as object, so it is cast to Exception before its
                    // Message and StackTrace are read.
                    var ex = e.ExceptionObject as Exception;
                    message = $"{Enums.LogLevelType.APP_EXCEPTION}±" + AppUtility.UnhandledExceptionHeader +
                        $"±StackTrace: {ex.Message}{Environment.NewLine}{ex.StackTrace}" + Environment.NewLine + "----------------------------------" + Environment.NewLine;
                    AppUtility.LoggingInfo("1.2.a - error: " + message, TAG);
                    AppUtility.WebServiceManager.LogFromDeviceAsync(message, AppUtility.CurrentDevicePlatform);
                }
            }
            catch { }
        }

        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, RaiseThrowableEventArgs e)
        {
            AppUtility.LoggingInfo("1.2.c", TAG);
            // This handler has no try/catch, unlike the other two, and leaves e.Handled unchanged.
            if (e != null)
            {
                Exception ex = e.Exception;
                var message = $"{Enums.LogLevelType.APP_EXCEPTION}±" + AppUtility.UnhandledExceptionRaiserHeader +
                    $"±StackTrace: {ex.Message}{Environment.NewLine}{ex.StackTrace}" + Environment.NewLine + "----------------------------------" + Environment.NewLine;
                AppUtility.LoggingInfo("1.2.c - error: " + message, TAG);
                AppUtility.WebServiceManager.LogFromDeviceAsync(message, AppUtility.CurrentDevicePlatform);
            }
        }
    }
}
