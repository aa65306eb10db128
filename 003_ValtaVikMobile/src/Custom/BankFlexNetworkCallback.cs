using Android.Net;
using LorvaVel.Shared;
using Java.Lang;
using System.Collections.Generic;

namespace ValtaVik.Mobile.Custom
{
    /// <summary>
    /// Android calls these overrides on a system thread. The networks reported available are tracked,
    /// so with several networks, losing one clears the flag only when no other network is still
    /// connected.
    /// </summary>
    public class BankFlexNetworkCallback :ConnectivityManager.NetworkCallback
    {
        internal static string TAG = typeof(BankFlexNetworkCallback).Name;
        private static readonly HashSet<Android.Net.Network> _availableNetworks = new HashSet<Android.Net.Network>();
        private static readonly object _networksLock = new object();
        public override void OnAvailable(Android.Net.Network? network)
        {
            base.OnAvailable(network);
            lock (_networksLock)
            {
                if (network != null)
                    _availableNetworks.Add(network);
                AppUtility.IsInternetAvailable = true;
            }
            AppUtility.LoggingInfo("1.3.a", TAG, nameof(OnAvailable));
        }

        public override void OnLost(Android.Net.Network? network)
        {
            base.OnLost(network);
            lock (_networksLock)
            {
                if (network != null)
                    _availableNetworks.Remove(network);
                AppUtility.IsInternetAvailable = _availableNetworks.Count > 0;
            }
            AppUtility.LoggingInfo("1.3.b", TAG, nameof(OnLost));
        }

        /// <summary>
        /// OnUnavailable fires only when a network request can't be satisfied, not after OnLost.
        /// </summary>
        public override void OnUnavailable()
        {
            base.OnUnavailable();
            AppUtility.IsInternetAvailable= false;
            AppUtility.LoggingInfo("1.3.c", TAG, nameof(OnUnavailable));
        }
    }
}
