using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Notifications;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui;
using Microcharts;
using Plugin.Maui.Biometric;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Views.Notifications;

[global::Microsoft.Maui.Controls.Xaml.XamlFilePath("Notifications\\Notifications.xaml")]
#if NOTIFICATIONS_REPEATS // repeats Notifications.xaml.cs's attribute
[global::Microsoft.Maui.Controls.Xaml.XamlCompilation(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
#endif
public partial class Notifications : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Fetches the notification list, keeps only items whose "1017" field equals "89", stores them
    /// and shows them ordered by NotificationId, highest first. The retrieval flag and loader are
    /// reset on every path that gets past the await, even when nothing is stored.
    /// </summary>
    private async Task LoadNotificationsFromServer(ObservableCollection<Dictionary<string, string>> requestList, LorvaVelDatabase database)
    {
        IList<Notification> nDBList = new List<Notification>();
        IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBNotificationListAsync(requestList);
        if (Utility.CheckForException(response, this, "", "", false, null, false, false))
        {
            // Only items that pass the exception check are read; each kept item must carry every
            // key read below.
            IList<BFDictionary<string, string>> filtered = response.Where(x => x["1017"].Equals("89")).ToList();
            if (filtered != null && filtered.Count > 0)
            {
                foreach (BFDictionary<string, string> item in filtered)
                {
                    nDBList.Add(new Notification
                    {
                        AlertType = item["1923"],
                        CoreRawData = item["1704"],
                        CreateDateTime = item["1702"],
                        DescriptionEn = item["1698"],
                        IsSeen = Convert.ToBoolean(item["1701"]),
                        NotificationDetail = item["1212"],
                        NotificationId = long.Parse(item["1148"]),
                        PersonId = item["1703"],
                        ReferenceNumber = item["1334"],
                        TitleEn = item["1697"],
                        Type = item["1284"],
                        icon = getIcons(item["1284"])
                    });
                }
            }
        }
        // The database is written and the list redrawn only when at least one item survived the
        // filter, so an empty response leaves the current display untouched.
        if (nDBList.Count > 0)
        {
            database.Add(nDBList);
            // Ordering uses the numeric id rather than CreateDateTime, which is held as a string.
            HandleNotificationListResponse(nDBList.OrderByDescending(x => x.NotificationId));
        }
        isNotificationListBeingRetrieved = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        _isLoaderOn = false;
    }

    /// <summary>
    /// Unlike the full load, this saves each item as it is built, so items parsed before a failing
    /// one are already stored.
    /// </summary>
    private async Task LoadNewNotificationsFromServer(ObservableCollection<Dictionary<string, string>> requestList, LorvaVelDatabase database, IList<Notification> nList)
    {
        IList<Notification> nDBList = new List<Notification>();
        IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBNotificationListAsync(requestList);
        if (Utility.CheckForException(response, this, "", "", false, null, false, false))
        {
            IList<BFDictionary<string, string>> filtered = response.Where(x => x["1017"].Equals("89")).ToList();
            if (filtered != null && filtered.Count > 0)
            {
                foreach (BFDictionary<string, string> item in filtered)
                {
                    Notification notification = new Notification
                    {
                        AlertType = item["1923"],
                        CoreRawData = item["1704"],
                        CreateDateTime = item["1702"],
                        DescriptionEn = item["1698"],
                        IsSeen = Convert.ToBoolean(item["1701"]),
                        NotificationDetail = item["1212"],
                        NotificationId = long.Parse(item["1148"]),
                        PersonId = item["1703"],
                        ReferenceNumber = item["1334"],
                        TitleEn = item["1697"],
                        Type = item["1284"],
                        icon = getIcons(item["1284"])
                    };
                    nDBList.Add(notification);
                    database.Add(notification);
                }
            }
            if (nDBList.Count > 0)
            {
                // New items are merged with nList and both branches narrow the result to the current tab.
                HandleNotificationListResponse(nList.Concat(nDBList).Where(x => x.Type.Equals(_vm.CurrentTab)).OrderByDescending(x => x.NotificationId));
            }
            else
            {
                HandleNotificationListResponse(nList.Where(x => x.Type.Equals(_vm.CurrentTab)).OrderByDescending(x => x.NotificationId));
            }
        }
        // The flag and loader are reset whether or not the response passes the exception check.
        isNotificationListBeingRetrieved = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        _isLoaderOn = false;
    }
}
