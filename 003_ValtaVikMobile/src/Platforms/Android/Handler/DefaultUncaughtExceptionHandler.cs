using LorvaVel.Shared;

namespace LorvaVel.Mobile.Platforms.Android.Handler
{
    /// <summary>
    /// Java's default handler for an exception no thread catches: sends the report (log level,
    /// header with the device description, stack trace) to the server's device log, as the .NET
    /// handlers of MainApplication do, then hands the exception on to the handler it replaced.
    /// </summary>
    public class DefaultUncaughtExceptionHandler : global::Java.Lang.Thread.IUncaughtExceptionHandler
    {
        private readonly string _header;
        private readonly global::Java.Lang.Thread.IUncaughtExceptionHandler _previous;

        public DefaultUncaughtExceptionHandler(string header, string appInfo, global::Java.Lang.Thread.IUncaughtExceptionHandler previous)
        {
            _header = header;
            _previous = previous;
        }

        public void UncaughtException(global::Java.Lang.Thread t, global::Java.Lang.Throwable e)
        {
            try
            {
                var message = $"{AppEnums.LogLevelType.APP_EXCEPTION}±" + _header +
                    $"±StackTrace: {e?.Message}{Environment.NewLine}{e?.StackTrace}" + Environment.NewLine + "----------------------------------" + Environment.NewLine;
                AppUtility.LoggingInfo("1.2.d - error: " + message, nameof(DefaultUncaughtExceptionHandler));
                AppUtility.WebServiceManager?.LogFromDeviceAsync(message, AppUtility.CurrentDevicePlatform);
            }
            catch { }
            _previous?.UncaughtException(t, e);
        }
    }
}
