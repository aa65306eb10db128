namespace LorvaVel.Shared.SessionManager
{
    /// <summary>
    /// The idle-session countdown: started when a screen wants idle users logged out, extended on
    /// every touch, ended when the app no longer tracks the session. When it runs out,
    /// OnSessionExpired is called once.
    /// </summary>
    public class SessionManager
    {
        public static SessionManager Instance { get; } = new SessionManager();

        private readonly object gate = new object();
        private Timer timer;

        /// <summary>How long the user may stay idle.</summary>
        public TimeSpan SessionDuration { get; set; } = TimeSpan.FromMinutes(5);

        /// <summary>Called when the countdown runs out (the host shows the timeout notice).</summary>
        public EventHandler OnSessionExpired { get; set; }

        public bool IsTracking
        {
            get
            {
                lock (gate)
                {
                    return timer != null;
                }
            }
        }

        /// <summary>Starts the countdown anew from SessionDuration.</summary>
        public void StartTrackSession()
        {
            lock (gate)
            {
                timer?.Dispose();
                timer = new Timer(Expire, null, SessionDuration, Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>Restarts a running countdown (user activity); does nothing when none runs.</summary>
        public void ExtendSession()
        {
            lock (gate)
            {
                timer?.Change(SessionDuration, Timeout.InfiniteTimeSpan);
            }
        }

        /// <summary>Stops the countdown.</summary>
        public void EndTrackSession()
        {
            lock (gate)
            {
                timer?.Dispose();
                timer = null;
            }
        }

        private void Expire(object state)
        {
            lock (gate)
            {
                timer?.Dispose();
                timer = null;
            }
            OnSessionExpired?.Invoke(this, EventArgs.Empty);
        }
    }
}
