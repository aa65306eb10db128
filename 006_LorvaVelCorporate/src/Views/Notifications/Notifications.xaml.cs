/*
 * Code-behind for the notifications page, which pulls notification records from a web service and
 * keeps the bound list in the view model up to date. The first load clears the list and sends a
 * request seeded from the local database. Scrolling to the last row sends a paged request keyed by
 * that row's id. Each response is turned into NotificationModel items: other platforms append them
 * directly, while iOS merges them into the current items on the main thread, skipping duplicate
 * ids. Tapping a row marks it seen through the service, flags it locally and then requests its
 * instruction details by reference number. The fields isNotificationListBeingRetrieved,
 * _isLoaderOn and _nm carry state between these calls.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Views.Home;
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Platform.Enum;

namespace LorvaVel.Corporate.Views.Notifications;

using System.Collections;

using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.Notifications;
using LorvaVel.Shared;



[XamlCompilation(XamlCompilationOptions.Compile)]
[SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "<Pending>")]
public partial class Notifications : IQueryAttributable
{
    #region private variables
    #region RESPONSE RELATED VARIABLES
    private IList<BFDictionary<string, string>> pb = new List<BFDictionary<string,string>>();
    private IList<BFDictionary<string, string>> pbd = new List<BFDictionary<string,string>>();
    #endregion
   
    /// <summary>
    /// View model from the constructor; it owns the bound NotificationList, the CurrentTab value
    /// and the IsLoadedFirstTime flag that decides whether a navigation reloads the list.
    /// </summary>
    private NotificationsViewModel _vm;
    /// <summary>
    /// Taken from the navigation query, recomputed on the first load and reset to false after every
    /// list response; while it is true, the mark-seen and details requests do not show a loader of
    /// their own.
    /// </summary>
    private bool _isLoaderOn;
    /// <summary>
    /// Index of the row most recently reported by ItemAppearing. A next-page request is sent only
    /// when the last row appears with a higher index than this one, so scrolling back over the same
    /// row does not request the page again.
    /// </summary>
    private int _lastItemIndex;
    private BFDictionary<string, string> SelectedItemIWDB;
    private DateTime dtCurrentDate;
    private bool _isInitialized;

    /// <summary>
    /// Set just before each list request and cleared by its completion handler. While it is set, a
    /// second GetNotificationList call and any tap-to-mark-seen return at once.
    /// </summary>
    private bool isNotificationListBeingRetrieved;
    /// <summary>
    /// Lets only one iOS merge callback run at a time. A batch that arrives while a merge is
    /// running is dropped.
    /// </summary>
    private bool isInProgress;

    /// <summary>
    /// The tapped notification, kept so the mark-seen completion handler can find it in the list
    /// and pass it on to the details request.
    /// </summary>
    NotificationModel _nm;
    #endregion
    

    private BFDictionary<string, string> OtherDB;
    private BFDictionary<string, string> FinancialDB;
    private IList<BFDictionary<string, string>> InstructionData;
    private IList<BFDictionary<string, string>> DestinationBankDB;
    private IList<BFDictionary<string, string>> EmployeePayrollDB;
    private IList<BFDictionary<string, string>>? supportingDocs;

    #region Constructor

    /// <summary>
    /// The view model is injected. It is given this page and set as the binding context, so XAML
    /// bindings and view model calls both reach the same instance.
    /// </summary>
    public Notifications(NotificationsViewModel nvm)
    {
        InitializeComponent();
        _vm = nvm;

        _vm.RemoveSafeAreaInset(this);

        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    #endregion

    /// <summary>
    /// IsLoadedFirstTime is only set in OnNavigatedTo, so the loader flag is read and the list
    /// reloaded only while that flag is still false. Later calls only reset the status bar colour.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null!)
            {
                // The value is used only when it is a bool. A missing key or a value of another
                // type leaves _isLoaderOn unchanged.
                if (query.ContainsKey("40") && query["40"] is bool)
                {
                    _isLoaderOn = Convert.ToBoolean(query["40"]);
                }
            }

            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!_vm.IsLoadedFirstTime)
        {
            _vm.IsLoadedFirstTime = true;
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // The colour is read from the merged "Colors" dictionary under "lipstick". Any
            // failure, such as a missing dictionary or key or a failed cast, is swallowed and the
            // bar keeps its current colour.
            statusBar.StatusBarColor = (Color?)AppUtility.MergedDictionaries["Colors"]["lipstick"]!;
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// Clears the bound list and starts a first-page fetch, with notification id "0".
    /// </summary>
    public void InitializeUIElement()
    {
        _isInitialized = false;
        _vm.NotificationList.Clear();
        GetNotificationList();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, not only the first, so the unseen-count badge is refreshed
        // each time the user returns to this page.
        AppUtility.AppImpl?.UpdateUnseenNotificationCount();
    }

    void TapGestureRecognizer_Tapped(object? sender, EventArgs e)
    {
        // The sender must be a StackLayout. Repeated taps are filtered per element Id, and the
        // tapped element's ClassId then selects the action.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender!).Id.ToString())) return;
        string controlID = ((VisualElement)sender!).ClassId;

        switch (controlID)
        {
            case "homeIcon":
                _vm.GoToHome();
                break;
            case "moreIcon":
                AppUtility.DrarariaUtilityImpl?.MakeFakeServiceCall();
                ObservableCollection<BFDictionary<string, string>>? destAcList = new ObservableCollection<BFDictionary<string, string>>();
                // The shell navigation stack is searched from the bottom for the first Home page.
                // Its model list is passed on if one is found; otherwise an empty collection is
                // passed.
                var navigationStackCount = AppUtility.AppShell.Navigation.NavigationStack.Count;
                if (navigationStackCount>0) { 
                    Home.Home? homeNav = null;
                    for (int i = 0; i < navigationStackCount; i++)
                    {
                        if (AppUtility.AppShell.Navigation.NavigationStack[i] is Home.Home)
                        {
                            homeNav = AppUtility.AppShell.Navigation.NavigationStack[i] as Home.Home;
                            break;
                        }
                    }
                    if(homeNav != null){
                        destAcList = homeNav.GetModel();
                        
                    }
                }
                Utility.PushOpenSelectedPageFromHome(controlID, string.Empty,destAcList);
                break;
        }
    }

    /// <summary>
    /// Notification id "0" means a first load, which reads the local database and tab state. Any
    /// other id asks for the page that follows that notification. The response goes straight to
    /// NativeMBNotificationListCompleted.
    /// </summary>
    async void GetNotificationList(string notificationId = "0")
    {
        if (isNotificationListBeingRetrieved) return;

        #region REQUEST OBJECT CREATION
        ObservableCollection<Dictionary<string, string>> requestList = new();

        Dictionary<string, string> data = new(2);
        #endregion

        #region DATABASE RETRIEVAL
        // Waits synchronously for the database before building the request.
        LorvaVelDatabase? db = AppUtility.GetDatabaseAsync(nameof(GetNotificationList), 132).Result;
        #endregion
        if (notificationId.Equals("0"))
        {
            // On a first load, cached Notification rows are deleted and the stored list is then
            // read back. isDatabaseEmpty is true when that list is null or has no entries.
            db.Delete<Shared.Data.Notification>();
            var nList = db.GetNotificationList();
            bool isDatabaseEmpty = nList == null || nList != null && nList.Count == 0;
            _isLoaderOn = isDatabaseEmpty;
            var hasNotificationAvaibale = db.CheckAndRetrieveAppProperty("HAS_NEWS_NOTIFICATION", nameof(GetNotificationList), 142);
            // When the database is empty, the loader flag stays on unless the
            // HAS_NEWS_NOTIFICATION property equals "True", compared case-insensitively. For
            // example, "true" gives false, while "false", empty or missing gives true.
            if (_isLoaderOn)
            {
                _isLoaderOn = string.IsNullOrWhiteSpace(hasNotificationAvaibale) || !string.IsNullOrWhiteSpace(hasNotificationAvaibale) && !bool.TrueString.Equals(hasNotificationAvaibale, StringComparison.OrdinalIgnoreCase) ? true : false;
            }

            if (isDatabaseEmpty)
            {
                // For an empty database, both id fields carry "0" and key "1284" carries the
                // current tab.
                data.Add("1017", "62");
                data.Add("1689", notificationId);

                data.Add("1995", notificationId);
                data.Add("1284", _vm.CurrentTab);
                requestList.Add(data);

                // Set just before the call. NativeMBNotificationListCompleted clears it whatever
                // the outcome.
                isNotificationListBeingRetrieved = true;

                List<Shared.Data.Notification>? nDBList = new List<Shared.Data.Notification>();

                // The service call runs on a pool thread. Its completion handler runs back on the
                // calling thread.
                var listResponse = await Task.Run(async () =>
                {
                    return await AppUtility.WebServiceManager.NativeMBNotificationListAsync(requestList);
                });
                NativeMBNotificationListCompleted(listResponse);
            }
            else
            {
                data.Add("1017", "62");
                // Key "1689" carries the highest stored NotificationId, for example "40" from
                // stored ids 12, 40 and 7, while "1995" still carries "0".
                data.Add("1689", Convert.ToString(nList!.OrderByDescending(x => x.NotificationId).First().NotificationId));
                data.Add("1995", notificationId);
                data.Add("1284", _vm.CurrentTab);
                requestList.Add(data);

                isNotificationListBeingRetrieved = true;

                List<Shared.Data.Notification>? nDBList = new List<Shared.Data.Notification>();

                // The service call runs on a pool thread, as in the empty-database branch above.
                var listResponse = await Task.Run(async () =>
                {
                    return await AppUtility.WebServiceManager.NativeMBNotificationListAsync(requestList);
                });
                NativeMBNotificationListCompleted(listResponse);
            }
        }
        else
        {
            // A paging request sends only key "1017" and the id of the last visible row under
            // "1689", with no tab value. It is awaited directly rather than through Task.Run.
            data.Add("1017", "62");
            data.Add("1689", notificationId);
            requestList.Add(data);
            isNotificationListBeingRetrieved = true;

            NativeMBNotificationListCompleted(await AppUtility.WebServiceManager.NativeMBNotificationListAsync(requestList));
        }

    }

    /// <summary>
    /// Builds models from database rows, numbering ItemIndex from 0 in the order given. Other
    /// platforms append to the view model list as they go; iOS gathers the rows and merges them on
    /// the main thread. Only the iOS path clears isNotificationListBeingRetrieved here.
    /// </summary>
    void HandleNotificationListResponse(IOrderedEnumerable<Shared.Data.Notification> nDBList)
    {
        if (nDBList != null && nDBList.Count() > 0)
        {
            int i = 0;
            var tempList = new ObservableCollection<NotificationModel>();
            foreach (var item in nDBList)
            {
                NotificationModel notificationModel = new NotificationModel()
                {
                    ItemIndex = i,
                    AlertType = item.AlertType,
                    CoreRawData = item.CoreRawData,
                    CreateDateTime = item.CreateDateTime,
                    DescriptionEn = item.DescriptionEn,
                    IsSeen = item.IsSeen,
                    NotificationDetail = item!.NotificationDetail,
                    NotificationId = Convert.ToString(item.NotificationId),
                    PersonId = item.PersonId,
                    ReferenceNumber = item.ReferenceNumber,
                    TitleEn = item!.TitleEn,
                    Type = item.Type,
                    icon = item.icon
                };

                if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
                {
                    tempList.Add(notificationModel);
                }
                else
                {
                    _vm.NotificationList.Add(notificationModel);
                }
                i++;
            }

            if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
            {
                // The current items are captured before dispatching, so the merge compares against
                // the list as it was when this batch arrived.
                var prevList = NotificationList.ItemsSource as ObservableCollection<NotificationModel>;
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (isInProgress) return;
                    isInProgress = true;
                    NotificationList.HasUnevenRows = false;
                    if (prevList != null)
                    {
                        List<NotificationModel> nmList = new List<NotificationModel>();
                        if (prevList.Count >= 0)
                        {
                            if (prevList.Count > 0)
                            {
                                foreach (var np in prevList)
                                {
                                    nmList.Add(np);
                                }
                            }
                            // Existing rows keep their order, followed by each new row whose
                            // NotificationId is not already present. For example, existing ids 5
                            // and 4 plus new ids 4 and 3 give 5, 4, 3.
                            foreach (var nm in tempList)
                            {
                                if (prevList.Count == 0) { nmList.Add(nm); continue; }
                                if (!prevList.Any(x => x.NotificationId.Equals(nm.NotificationId)))
                                {
                                    nmList.Add(nm);
                                }
                            }
                            // The swap is posted as a further main-thread callback: the old list
                            // is cleared and a new collection holding the merged rows is assigned
                            // to the view model.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                NotificationList.HasUnevenRows = false;
                                _vm.NotificationList.Clear();
                                NotificationList.HasUnevenRows = true;
                                _vm.NotificationList = new ObservableCollection<NotificationModel>(nmList);

                            });


                        }
                        else
                        {
                            foreach (var nm in tempList)
                            {
                                (NotificationList.ItemsSource as ObservableCollection<NotificationModel>).Add(nm);
                            }
                        }

                    }
                    else
                    {
                        prevList = tempList;
                    }
                    NotificationList.HasUnevenRows = true;
                    isNotificationListBeingRetrieved = false;
                    isInProgress = false;
                });
            }


        }
    }

    /// <summary>
    /// Returns a value only on the "ALL" tab when NEWS rows exist, and "" otherwise. Ids are sorted
    /// as strings and the first is taken, so "10" comes before "9".
    /// </summary>
    private string GetLastNewsId()
    {
        string? lastId = "";
        if ("ALL".Equals(_vm.CurrentTab))
        {
            if (_vm.NotificationList.Any(x => NotificationType.NEWS.ToString().Equals(x.Type)))
            {
                lastId = _vm.NotificationList.Where(x => NotificationType.NEWS.ToString().Equals(x.Type)).OrderBy(x => x.NotificationId).ToList().FirstOrDefault()?.NotificationId;
            }
        }
        return lastId;
    }

    /// <summary>
    /// Clears the retrieval flag first, then checks the response with Utility.CheckForException.
    /// Rows whose "1017" value is "89" are notifications. When there are none, a row with "1017"
    /// equal to "51" decides whether the no-notification message is shown. The loader is hidden and
    /// _isLoaderOn reset on every path.
    /// </summary>
    private void NativeMBNotificationListCompleted(IList<BFDictionary<string, string>> rList)
    {
        isNotificationListBeingRetrieved = false;
      
        IList<BFDictionary<string, string>> requestList = rList;
        if (Utility.CheckForException(requestList, this))
        {
            var recievedList = requestList.Where(x => x["1017"].Equals("89")).ToList();
            
            if (recievedList != null && recievedList.Count > 0)
            {
             
                var tempList = new ObservableCollection<NotificationModel>();
                foreach (var item in recievedList)
                {
                    // Every listed key is read from each row, and the icon is chosen from the type
                    // value. Convert.ToBoolean accepts only "True" or "False" in any casing and
                    // throws on other non-null text.
                    NotificationModel notificationModel = new NotificationModel()
                    {
                        NotificationId = item["1148"], //notificationId
                        Type = item["1284"],//type
                        TitleEn = item["1697"],//TitleEn
                        icon = getIcons(item["1284"]),//icon
                        DescriptionEn = item["1698"],//DescriptionEn
                        ReferenceNumber = item["1334"],//referenceNumber
                        IsSeen = Convert.ToBoolean(item["1701"]),//isSeen
                        CreateDateTime = item["1702"],//createDateTime
                        CreateDateTimeToDisplay = item["1121"],//createDateTime to display
                        PersonId = item["1703"],//personId
                        CoreRawData = item["1704"],//coreRawData
                        NotificationDetail = item["1212"],//notificationDetail
                    };

                    if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
                    {
                        tempList.Add(notificationModel);
                    }
                    else
                    {
                        _vm.NotificationList.Add(notificationModel);
                    }
                }

  
                // iOS uses the same merge as HandleNotificationListResponse: existing rows first,
                // then new rows with unseen ids, swapped in through a nested main-thread callback.
                if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
                {
                    var prevList = NotificationList.ItemsSource as ObservableCollection<NotificationModel>;
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (isInProgress) return;
                        isInProgress = true;
                        if (prevList != null)
                        {
                            List<NotificationModel> nmList = new List<NotificationModel>();
                            if (prevList.Count >= 0)
                            {
                                if (prevList.Count > 0)
                                {
                                    foreach (var np in prevList)
                                    {
                                        nmList.Add(np);
                                    }
                                }
                                foreach (var nm in tempList)
                                {
                                    if (prevList.Count == 0)
                                    {
                                        nmList.Add(nm);
                                        continue;
                                    }
                                    if (!prevList.Any(x => x.NotificationId.Equals(nm.NotificationId)))
                                    {
                                        nmList.Add(nm);
                                    }
                                }
                                MainThread.BeginInvokeOnMainThread(() =>
                                 {
                                     NotificationList.HasUnevenRows = false;
                                     _vm.NotificationList.Clear();
                                     NotificationList.HasUnevenRows = true;
                                     _vm.NotificationList = new ObservableCollection<NotificationModel>(nmList);
                                 });

                            }
                            else
                            {
                                foreach (var nm in tempList)
                                {
                                    (NotificationList.ItemsSource as ObservableCollection<NotificationModel>).Add(nm);
                                }
                            }

                        }
                        else
                        {
                            prevList = tempList;
                        }
                        isNotificationListBeingRetrieved = false;
                        isInProgress = false;
                    });
                }
            }
            else if (requestList.Any(x => x["1017"].Equals("51")))
            {
                var response = requestList.First(x => x["1017"].Equals("51"));
                // The message is shown only when the service reports "False" under "1921" and the
                // list is still empty, so earlier pages keep the message hidden.
                _vm.IsNoNotificationMessageVisible = response["1921"].Equals(bool.FalseString) && _vm.NotificationList.Count == 0;
                isNotificationListBeingRetrieved = false;
            }
        }
        else
        {
            isNotificationListBeingRetrieved = false;
            
        }
        AppUtility.DrarariaUtilityImpl?.HideLoader("Notifications\\Notifications.xaml.cs", nameof(NativeMBNotificationListCompleted), 457);
        _isLoaderOn = false;
    }

    /// <summary>
    /// Matches the notification type exactly and case-sensitively against a fixed set of names. Any
    /// other value, including a different casing, returns an empty icon string.
    /// </summary>
    string getIcons(string status)
    {
        string icon = string.Empty;

        switch (status)
        {
            case "ACC_CREDIT":
                icon = IconFont.ACC_CREDIT;
            break;
            case "ACC_DEBIT":
                icon = IconFont.ACC_DEBIT;
            break;
            case "AMOUNT_BLOCK":
                icon = IconFont.AMOUNT_BLOCK;
            break;
            case "AUTH_STATUS_REQ":
                icon = IconFont.AUTH_STATUS_REQ;
            break;
            case "AUTH_STATUS":
                icon = IconFont.AUTH_STATUS;
            break;
            case "Loan_Repay":
                icon = IconFont.Loan_Repay;
            break;
            case "Overdraft":
                icon = IconFont.Overdraft;
            break;
            case "Card_Expiry_Reminder":
                icon = IconFont.Card_Expiry_Reminder;
            break;
            case "Recurring_Payment_Due":
                icon = IconFont.Recurring_Payment_Due;
            break;
            case "DECLINE_STATUS":
                icon = IconFont.DECLINE_STATUS;
            break;
            case "AWAITING_CHECKING_STATUS":
                icon = IconFont.AWAITING_CHECKING_STATUS;
            break;
            case "APPROVED_STATUS":
                icon = IconFont.APPROVED_STATUS;
            break;
            case "VERSION_INFO":
                icon = IconFont.VERSION_INFO;
            break;
            case "ALERT_INFO":
                icon = IconFont.ALERT_INFO;
            break;
            case "REVERT_STATUS":
                icon = IconFont.REVERT_STATUS;
            break;

        }
        return icon;
    }

    /// <summary>
    /// Triggers paging. For example, with 20 rows and _lastItemIndex at 18, the appearance of row
    /// 19, which is the last row, requests the page after its id. If row 19 appears again, no
    /// request is sent because 19 is not greater than 19.
    /// </summary>
    void NotificationList_ItemAppearing(System.Object sender, Microsoft.Maui.Controls.ItemVisibilityEventArgs e)
    {
        {
            if (e.Item != null)
            {
                var item = e.Item as NotificationModel;
                var itemList = NotificationList.ItemsSource as IList<NotificationModel>;
                if (item != null && itemList != null && itemList.Count > 0)
                {
                    int itemIndex = itemList.IndexOf(item);
                    if (item!.NotificationId == itemList[itemList.Count - 1].NotificationId && itemIndex > _lastItemIndex)
                    {
                        GetNotificationList(item!.NotificationId);
                    }
                    _lastItemIndex = itemIndex;
                }
            }
        }
    }

    void NotificationList_ItemTapped(System.Object sender, System.EventArgs e)
    {
        // The sender is the row's StackLayout; its Id drives the debounce and its BindingContext
        // supplies the model.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;

        var item = (StackLayout)sender;
        var notificationModel = item.BindingContext as NotificationModel;

        if (notificationModel != null)
        {
            _nm = notificationModel;
            MarkedNotificationSeen(notificationModel.NotificationId);
        }
    }




    #region MARK NOTIFICATION SEEN REQUEST->RESPONSE AND PUSH
    /// <summary>
    /// Returns at once while a list fetch is pending. It shows a loader unless _isLoaderOn is set,
    /// sends the notification id under key "1148", and passes the reply to the completion handler
    /// below.
    /// </summary>
    async void MarkedNotificationSeen(string notificationId = "0")
    {
        if (isNotificationListBeingRetrieved) return;
        if (!_isLoaderOn)
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg, "Notifications\\Notifications.xaml.cs", nameof(MarkedNotificationSeen), 521);
        }

        #region REQUEST OBJECT CREATION
        ObservableCollection<Dictionary<string, string>> requestList = new();

        Dictionary<string, string> data = new(2) { { "1017", "62" }, { "1148", notificationId } };

        requestList.Add(data);
        #endregion

        #region CALL REQUEST
        NativeMBMarkNotificationAsSeenAndRetrieveDetailsCompleted(await AppUtility.WebServiceManager.NativeMBMarkNotificationAsSeenAndRetrieveDetailsAsync(requestList));
        #endregion
    }

    /// <summary>
    /// If the reply passes CheckForException, the first list row with the tapped id is flagged seen
    /// and the details request follows. Otherwise the loader is hidden and the flow stops.
    /// </summary>
    void NativeMBMarkNotificationAsSeenAndRetrieveDetailsCompleted(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> responseList = rList;
        if (Utility.CheckForException(responseList, this))
        {

            if (_vm.NotificationList.Any(x => x.NotificationId.Equals(_nm.NotificationId)))
            {
                _vm.NotificationList.FirstOrDefault(x => x.NotificationId.Equals(_nm.NotificationId)).IsSeen = true;
            }

           
            MarkNotificationAsSeenAndRetriveNotificationDetails(_nm);
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader("Notifications\\Notifications.xaml.cs", nameof(NativeMBMarkNotificationAsSeenAndRetrieveDetailsCompleted), 545);
        }

    }



    /// <summary>
    /// Shows a loader again unless _isLoaderOn is set, then asks for instruction details using the
    /// tapped row's reference number under key "1439" and passes the reply to
    /// NativeMBRetrieveInstructionByInstructionIdCompleted.
    /// </summary>
    async void MarkNotificationAsSeenAndRetriveNotificationDetails(NotificationModel nm)
    {
        if (!_isLoaderOn)
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg, "Notifications\\Notifications.xaml.cs", nameof(MarkNotificationAsSeenAndRetriveNotificationDetails), 552);
        }

        #region REQUEST OBJECT CREATION
        ObservableCollection<Dictionary<string, string>> requestList = new();

        Dictionary<string, string> data = new(2) { { "1017", "62" }, { "1439", nm.ReferenceNumber } };

        requestList.Add(data);
        #endregion
        NativeMBRetrieveInstructionByInstructionIdCompleted(await AppUtility.WebServiceManager.NativeMBRetrieveInstructionByInstructionIdAsync(requestList));
    }
    #endregion
}
