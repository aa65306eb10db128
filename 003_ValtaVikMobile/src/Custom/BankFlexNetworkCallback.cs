using Android.Net;
using LorvaVel.Shared;
using Java.Lang;

namespace ValtaVik.Mobile.Custom
{
    /// <summary>
    /// Android calls these overrides on a system thread, and each one only overwrites the shared
    /// flag, so the most recent event wins. With several networks, losing one clears the flag while
    /// another may still be connected.
    /// </summary>
    public class BankFlexNetworkCallback :ConnectivityManager.NetworkCallback
    {
        internal static string TAG = typeof(BankFlexNetworkCallback).Name;
        public override void OnAvailable(Android.Net.Network? network)
        {
            base.OnAvailable(network);
            AppUtility.IsInternetAvailable = true;
            AppUtility.LoggingInfo("1.3.a", TAG, nameof(OnAvailable));
        }

        public override void OnLost(Android.Net.Network? network)
        {
            base.OnLost(network);
            AppUtility.IsInternetAvailable = false;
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
