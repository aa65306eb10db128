/*
 * Shows an alert on an otherwise empty page and, once the user answers it, closes the app or first
 * opens the store listing and then closes it. PopulateDetails must run first: it stores the
 * message and the store flag and hands VersionMismatchCallback to the alert as its callback. The
 * callback and CloseAppTimer share the static cancellation source, which gates the delayed close.
 * The lifecycle overrides only log.
 */
using CommunityToolkit.Maui.Core;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Globalization;

namespace LorvaVel.Corporate.Views;

public partial class EmptyPageToStart : ContentPage
{
    private int _pageCounter;

    public string AlertMessage { get; set; }

    /// <summary>
    /// Read in VersionMismatchCallback: false closes the app at once, true opens the store page
    /// before scheduling the close.
    /// </summary>
    public bool StoreToOpen { get; set; }

    /// <summary>
    /// Static and replaced on every CloseAppTimer call, so cancelling it within the 100 ms delay
    /// stops the pending close.
    /// </summary>
    public static CancellationTokenSource CloseAppCancellationToken { get; set; }

    private static readonly string TAG = typeof(EmptyPageToStart).Name;

    public EmptyPageToStart()
    {
        InitializeComponent();
    }

    private void VersionMismatchCallback(Request r)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if (StoreToOpen == false)
            {
                AppUtility.AppImpl?.CloseApp();
            } 
            else
            {
                var url = String.Empty;
                var launchMode = BrowserLaunchMode.External;

                // Matched against the nameof strings, so only "iOS" and "Android" open a store;
                // any other platform opens nothing but still schedules the close.
                switch (AppUtility.CurrentDevicePlatform)
                {
                    case nameof(DevicePlatform.iOS):
                        var region = RegionInfo.CurrentRegion.Name.ToLower();
                        url = $"https://itunes.apple.com/{region}/app/id???";
                        launchMode = BrowserLaunchMode.SystemPreferred;

                        // iOS 16.0 and later pass a Uri to Browser.Default; older versions use the
                        // static Browser call with the same SystemPreferred mode set above.
                        if (AppUtility.AppImpl.SupportsiOSVersion(16, 0))
                        {
                            await Browser.Default.OpenAsync(new Uri(url), BrowserLaunchMode.SystemPreferred);
                        }
                        else
                        {
                            await Browser.OpenAsync(url, launchMode);
                        }
                        break;
                    case nameof(DevicePlatform.Android):
                        url = $"https://play.google.com/store/apps/details?id=???";
                        await Browser.OpenAsync(url, launchMode);
                        break;
                    default:
                        break;
                }
                // The close is scheduled only after the store open call has returned.
                Task.Factory.StartNew(() =>
                {
                    _ = CloseAppTimer();
                });
            }

        });
    }



    public async Task CloseAppTimer()
    {
        CloseAppCancellationToken = new CancellationTokenSource();
        // ContinueWith runs whether the delay finished or was cancelled, so the check inside
        // decides whether the app closes.
        await Task.Delay(100, CloseAppCancellationToken.Token).ContinueWith(async (arg) =>
        {
            if (!CloseAppCancellationToken.IsCancellationRequested)
            {
                CloseAppCancellationToken.Token.ThrowIfCancellationRequested();
                AppUtility.AppImpl?.CloseApp();

                if (CloseAppCancellationToken != null)
                {
                    CloseAppCancellationToken.Cancel();
                }
            }
        });
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        AppUtility.LoggingInfo("EmptyPageToStart-OnAppearing...1", TAG, nameof(OnAppearing));
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        AppUtility.LoggingInfo("EmptyPageToStart-OnDisappearing...1", TAG, nameof(OnDisappearing));
    }

    public void PopulateDetails(string alertMessage, bool openStore = false)
    {
        AlertMessage = alertMessage;
        StoreToOpen = openStore;

        // With a null or empty message no alert is shown, so the callback never runs and the app
        // is not closed here.
        if (!string.IsNullOrEmpty(AlertMessage))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Waits 300 ms, then hides the loader before showing the alert.
                await Task.Delay(300);
                AppUtility.DrarariaUtilityImpl?.HideLoader();
                AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.label_information, AlertMessage, DraraRiaResx.btnOk, new Request(), VersionMismatchCallback, true);
            });
        }
    }
}
