using SQLite;

namespace LorvaVel.Shared.Data
{
    /// <summary>
    /// The app's local SQLite database (sqlite-net). It keeps the app properties: named values
    /// the app stores between screens and starts (logon key, user name, cached answers, ...).
    /// Callers pass their own name and line for the log only.
    /// </summary>
    public class LorvaVelDatabase
    {
        private const string DatabaseFileName = "LorvaVel.db3";

        private readonly SQLiteConnection connection;
        private readonly object gate = new object();

        /// <summary>Opens (and creates when new) the database file; by default in the app's data folder.</summary>
        public LorvaVelDatabase(string databasePath = null)
        {
            databasePath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), DatabaseFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(databasePath));
            connection = new SQLiteConnection(databasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            connection.CreateTable<AppProperty>();
        }

        /// <summary>The stored value of the property, or null when it is not stored.</summary>
        public string CheckAndRetrieveAppProperty(string name, string callerName = null, int callerLine = 0)
        {
            lock (gate)
            {
                return connection.Find<AppProperty>(name)?.Value;
            }
        }

        /// <summary>Stores the value under the name, replacing a stored one.</summary>
        public Task CheckAndCreateOrUpdateAppProperty(string name, string value, string callerName = null, int callerLine = 0)
        {
            lock (gate)
            {
                connection.InsertOrReplace(new AppProperty { Name = name, Value = value });
            }
            return Task.CompletedTask;
        }

        /// <summary>Removes the property when it is stored.</summary>
        public Task CheckAndRemoveAppProperty(string name, string callerName = null, int callerLine = 0)
        {
            lock (gate)
            {
                connection.Delete<AppProperty>(name);
            }
            return Task.CompletedTask;
        }
    }

    /// <summary>One stored app property.</summary>
    [Table("AppProperty")]
    public class AppProperty
    {
        [PrimaryKey]
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
