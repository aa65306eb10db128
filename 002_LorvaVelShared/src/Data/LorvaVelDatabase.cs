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
            databasePath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), DatabaseFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(databasePath));
            connection = new SQLiteConnection(databasePath, SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex);
            connection.CreateTable<AppProperty>();
            connection.CreateTable<Notification>();
            connection.CreateTable<PromotionalBanner>();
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

        /// <summary>Keeps the notifications, each replacing a stored one with the same id.</summary>
        public void Add(IList<Notification> notifications)
        {
            lock (gate)
            {
                connection.RunInTransaction(() =>
                {
                    foreach (var notification in notifications)
                    {
                        AddLocked(notification);
                    }
                });
            }
        }

        /// <summary>Keeps the notification, replacing a stored one with the same id.</summary>
        public void Add(Notification notification)
        {
            lock (gate)
            {
                AddLocked(notification);
            }
        }

        private void AddLocked(Notification notification)
        {
            var id = notification.NotificationId;
            connection.Table<Notification>().Delete(n => n.NotificationId == id);
            connection.Insert(notification);
        }

        /// <summary>The stored notifications, newest (highest id) first.</summary>
        public IList<Notification> GetNotificationList()
        {
            lock (gate)
            {
                return connection.Table<Notification>().OrderByDescending(n => n.NotificationId).ToList();
            }
        }

        /// <summary>The stored promotional banners.</summary>
        public IList<PromotionalBanner> GetAllPromotionalBanners()
        {
            lock (gate)
            {
                return connection.Table<PromotionalBanner>().ToList();
            }
        }

        /// <summary>Keeps the promotional banners, each replacing a stored one with the same id.</summary>
        public void Add(IList<PromotionalBanner> banners)
        {
            lock (gate)
            {
                connection.RunInTransaction(() =>
                {
                    foreach (var banner in banners)
                    {
                        var id = banner.ID;
                        connection.Table<PromotionalBanner>().Delete(b => b.ID == id);
                        connection.Insert(banner);
                    }
                });
            }
        }

        /// <summary>Deletes every stored row of the table.</summary>
        public int Delete<T>() where T : new()
        {
            lock (gate)
            {
                return connection.DeleteAll<T>();
            }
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
