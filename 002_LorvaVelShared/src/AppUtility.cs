using System.Diagnostics;
using System.Globalization;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Service;

namespace LorvaVel.Shared;

/// <summary>
/// The app-wide state and helpers every part reads: the service objects the host creates at
/// start, the local database, resources, logging, and the values the back end and the device
/// hand over during start and logon. The rest of the class stands in the AppUtility.*.cs files
/// beside this one.
/// </summary>
public static partial class AppUtility
{
    #region Services the host creates at start

    /// <summary>The shell's navigation, alert and loader service (set by MainApplication).</summary>
    public static IBankflexUtility BankflexUtilityImpl { get; set; }

    /// <summary>The platform's name for the same service as BankflexUtilityImpl.</summary>
    public static IBankflexUtility DrarariaUtilityImpl
    {
        get => BankflexUtilityImpl;
        set => BankflexUtilityImpl = value;
    }

    /// <summary>The proxy every back-end call goes through.</summary>
    public static WebClientProxy WebServiceManager { get; set; }

    /// <summary>Screen-level service requests (CommonServiceImpl).</summary>
    public static IServiceCalls ServiceImpl { get; set; }

    /// <summary>Device and platform services.</summary>
    public static IApp AppImpl { get; set; }

    /// <summary>The shell the pages are pushed on (App sets it to its AppShell).</summary>
    public static Shell AppShell { get; set; }

    #endregion

    #region Local database

    public static LorvaVelDatabase Database { get; set; }

    public static bool IsDatabaseAvailable { get; set; }

    private static readonly object databaseGate = new object();

    /// <summary>
    /// The local database: the one the host created at start, or, when the host has not made one
    /// yet, one opened now in the app's data folder. The caller's name and line only go to the log.
    /// </summary>
    public static Task<LorvaVelDatabase> GetDatabaseAsync(string callerName = null, int callerLine = 0)
    {
        lock (databaseGate)
        {
            if (Database == null)
            {
                Database = new LorvaVelDatabase();
                IsDatabaseAvailable = true;
            }
            return Task.FromResult(Database);
        }
    }

    #endregion

    #region Resources

    /// <summary>The text of a resource key in the current resource culture, or null when there is none.</summary>
    public static string GetResource(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return string.Empty;
        }
        return BankFlexResx.ResourceManager.GetString(key, BankFlexResx.Culture);
    }

    /// <summary>True when the resource table holds the key.</summary>
    public static bool FindResource(string key)
    {
        return !string.IsNullOrEmpty(key) && BankFlexResx.ResourceManager.GetString(key, BankFlexResx.Culture) != null;
    }

    /// <summary>
    /// The text of the key for the bank the app is built for: "key_" + FinancialInstitutionId
    /// (e.g. "label_home_BFBBC") where the table holds it, else the key's common text.
    /// </summary>
    public static string GetResouceValueForChannel(string key)
    {
        if (!string.IsNullOrEmpty(FinancialInstitutionId))
        {
            var channelText = GetResource(key + "_" + FinancialInstitutionId);
            if (channelText != null)
            {
                return channelText;
            }
        }
        return GetResource(key);
    }

    /// <summary>
    /// The app's resource dictionaries by group name ("Colors", "Styles"):
    /// MergedDictionaries["Colors"]["white"] reads the key from the application resources and
    /// every dictionary merged into them.
    /// </summary>
    public static ResourceDictionaryIndex MergedDictionaries { get; } = new ResourceDictionaryIndex();

    /// <summary>Group-name access to the application's resources (see MergedDictionaries).</summary>
    public sealed class ResourceDictionaryIndex
    {
        /// <summary>
        /// A merged dictionary whose class or source is named <paramref name="name"/>, or else the
        /// application resources as a whole; indexing either one searches its merged dictionaries.
        /// </summary>
        public dynamic this[string name]
        {
            get
            {
                var resources = Application.Current?.Resources;
                if (resources == null)
                {
                    return null;
                }
                var named = resources.MergedDictionaries.FirstOrDefault(d => d.GetType().Name == name
                    || (d.Source?.OriginalString?.EndsWith(name + ".xaml", StringComparison.OrdinalIgnoreCase) ?? false));
                return new ResourceDictionaryView(named ?? resources, resources);
            }
        }
    }

    /// <summary>
    /// One dictionary read by key: the key is looked up in the named dictionary first and then
    /// in all application resources, so a colour defined in another merged dictionary still
    /// resolves. Assigning sets the key in the application resources.
    /// </summary>
    public sealed class ResourceDictionaryView
    {
        private readonly ResourceDictionary first;
        private readonly ResourceDictionary all;

        internal ResourceDictionaryView(ResourceDictionary first, ResourceDictionary all)
        {
            this.first = first;
            this.all = all;
        }

        public dynamic this[string key]
        {
            get
            {
                if (first.TryGetValue(key, out var value) || all.TryGetValue(key, out value))
                {
                    return value;
                }
                throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            }
            set => all[key] = value;
        }
    }

    #endregion

    #region Logging

    /// <summary>The last log lines, kept for the upload to the back end.</summary>
    public static List<string> LoggingInfoBackup { get; } = new List<string>();

    public static string LocalLogFileName { get; set; }

    public static DateTime TimeOfStart { get; set; } = DateTime.Now;

    private const int LoggingBackupSize = 500;

    /// <summary>Writes an info line "[tag.method] message" (with the caller's line when given) to the debug output and the backup.</summary>
    public static void LoggingInfo(string message, string tag = null, string methodName = null, int callerLine = 0)
    {
        WriteLog("INFO", message, tag, callerLine > 0 ? $"{methodName}:{callerLine}" : methodName, null);
    }

    /// <summary>Writes an error line with the exception to the debug output and the backup.</summary>
    public static void LoggingError(string message, string tag, Exception exception, string methodName = null)
    {
        WriteLog("ERROR", message, tag, methodName, exception);
    }

    /// <summary>Writes "[type.method] message" to the debug output.</summary>
    public static void WriteLine(string message, Type type, string methodName = null)
    {
        WriteLog("INFO", message, type?.Name, methodName, null);
    }

    private static void WriteLog(string level, string message, string tag, string methodName, Exception exception)
    {
        var line = $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture)} {level} [{tag}.{methodName}] {message}";
        if (exception != null)
        {
            line += Environment.NewLine + exception;
        }
        Debug.WriteLine(line);
        lock (LoggingInfoBackup)
        {
            LoggingInfoBackup.Add(line);
            if (LoggingInfoBackup.Count > LoggingBackupSize)
            {
                LoggingInfoBackup.RemoveAt(0);
            }
        }
    }

    #endregion
}
