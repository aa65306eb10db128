/*
 * Home page of the corporate app, which loads account data and runs background refreshes. The DI
 * constructor leaves loading to ApplyQueryAttributes, while the other constructor builds its own
 * view model and loads at once; both routes end in InitializeUIElement and then set
 * vm.IsLoadedFirstTime so the load happens once. InitializeUIElement copies the account response
 * into vm.ParsedReponse and picks out entries by their "1017" value. When the response is null or
 * empty, it falls back to a stored-logon path. That path either starts a background refresh of the
 * home screen or registers ShowAlert as the callback for a later logon result. OnAppearing and
 * OnDisappearing switch the account and balance frames on and off and clear per-transaction app
 * properties in the local database. UpdateModel and the exchange-rate request push new data into
 * vm.ParsedReponse or AppUtility, then call PopulateTotalBalance or PopulateBalanceAndGraph.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Common;
using LorvaVel.Base;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.Common;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using Plugin.Maui.Biometric;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using Microcharts;
using Microcharts.Maui;
using SkiaSharp;
using LorvaVel.Shared.Data;
using Microsoft.Extensions.DependencyInjection;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Contracts;
using LorvaVel.Corporate.Views.Login;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Com.DraraRia.Retail.Dev.Portable.CustomControls;
using System.Collections.Generic;
namespace LorvaVel.Corporate.Views.Home
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Home : ContentPage, IQueryAttributable
	{
		private static readonly string TAG = nameof(Home);

		#region Local Variables
		private DateTime dtCurrentDate;
		internal System.Timers.Timer timer;
		internal bool _isInitialised = false;
		internal bool islocked = false;
		private bool postFinalizer = false;
		bool isBeingUpdated;
		BoxImageModel CurrentFrameid;
		/// <summary>
		/// While true, the setter disables the account and balance frames, and setting it false
		/// enables them again; a frame not found by name is skipped. OnAppearing resets the backing
		/// field directly, so that reset leaves the frames as they are.
		/// </summary>
		public bool IsBeingUpdated
		{
			get => isBeingUpdated;
			set
			{
				Frame gtAccountFrame = this.FindByName<Frame>("gtAccountFrame");
				if (gtAccountFrame != null) gtAccountFrame.IsEnabled = !value;
				Frame gtBalanceFrame = this.FindByName<Frame>("FrameShowHideBalance");
				if (gtBalanceFrame != null) gtBalanceFrame.IsEnabled = !value;
				isBeingUpdated = value;
			}
		}
		private HomeViewModel vm;
		private bool invokingLogonAgain = false;
		private bool invokingBalanceAgain = false;
        bool _isMenuTapped = false;

        /// <summary>
        /// Filled by InitializeUIElement with the entries whose "1017" value is "138", and pbd
        /// below with those whose value is "137"; each stays an empty list when nothing matches,
        /// because it is reassigned only after Any finds a match.
        /// </summary>
        IList<BFDictionary<string, string>> pb = new List<BFDictionary<string, string>>();
		IList<BFDictionary<string, string>> pbd = new List<BFDictionary<string, string>>();
        bool _isPostAuthenticationFunctionInvoked = false;
		int _timerRefreshTime = 10;
        string CurrentClassid = string.Empty;
		int posit = 0;
        string synclockObject = "jajajajajakaj";
		private ObservableCollection<BannerModel> promotionalBannerCollection = new ObservableCollection<BannerModel>();

		public bool IsMenuTapped { get => _isMenuTapped; set => _isMenuTapped = value; }

		#endregion
		CustomLoaderControl loader;
		
		/// <summary>
		/// Does not call InitializeUIElement and leaves vm.IsLoadedFirstTime untouched, so loading
		/// waits for ApplyQueryAttributes to see the flag still false.
		/// </summary>
		public Home(HomeViewModel _vm)
		{
			InitializeComponent();
			vm = _vm;
			vm.RemoveSafeAreaInset(this);
			vm.ContentPage = this;
			BindingContext = vm;
		}

		public Home(IList<BFDictionary<string, string>> accountServiceResponse = null, bool usingStoredLogonResponse = false)
		{
			InitializeComponent();

			vm = new HomeViewModel();
			vm.ContentPage = this;
            vm.UsingStoredLogonResponse = usingStoredLogonResponse;
            vm.AccountServiceRespons = accountServiceResponse;
            BindingContext = vm;
			InitializeUIElement();
			vm.IsLoadedFirstTime = true; // Set the flag to true so ApplyQueryAttributes will not be invoked subsequently to load the UI elements
            RestoreOriginalStatusBarColor();
		}

		#region Event Handlers
		/// <summary>
		/// Key "12" is applied only when it holds a boxed bool, and key "13" only when it holds a
		/// BFDictionary array; a List under "13" is ignored. The status bar colour is restored on
		/// every call, even after the first load.
		/// </summary>
		public void ApplyQueryAttributes(IDictionary<string, object> query)
		{
			if (vm.IsLoadedFirstTime == false)
			{
                if (query != null)
                {
                    if (query.ContainsKey("12") && query["12"] is bool)
                    {
                        vm.UsingStoredLogonResponse = Convert.ToBoolean(query["12"]);
                    }
                    if (query.ContainsKey("13") && query["13"] is BFDictionary<string, string>[])
                    {
                        vm.AccountServiceRespons = (IList<BFDictionary<string, string>>)(query["13"] as BFDictionary<string, string>[]);
                    }
                }
				InitializeUIElement();
				vm.IsLoadedFirstTime = true; // Set the flag to true so ApplyQueryAttributes will not be invoked subsequently to load the UI elements
            }
            RestoreOriginalStatusBarColor();
        }

        private void RestoreOriginalStatusBarColor()
        {
			try
			{
				// Any failure here, such as a missing "Colors" dictionary, a missing "lipstick"
				// key or a value that is not a Color, is swallowed and the status bar keeps its
				// current colour.
				statusBar.StatusBarColor = (Color)(AppUtility.MergedDictionaries["Colors"]["lipstick"]);
			}
			catch { }
		}

		public void InitializeUIElement()
		{
			curveImage.CurveColor = Color.FromArgb("#FFFFFF");
			AbsoluteMainLayout.InputTransparent = true;
			AppUtility.WebServiceManager.LogFromDeviceAsync($"Home.ctor - 1. AccountServiceResponse == null: {vm.AccountServiceRespons == null}", AppUtility.CurrentDevicePlatform);
			StartStopActivityIndicator(true);
			privilegeCollection.ScrollTo(0, position: ScrollToPosition.MakeVisible);
			// Runs before the privilege collection is cleared below, so the height is sized from
			// whatever items the collection already holds.
			SetPrivilegeDisplayArea();
			DateTime currentDateTime;
			// The date in yyyyMMdd and the time in HH:mm:ss are joined by a space and parsed
			// together; if parsing fails, currentDateTime is DateTime.MinValue and the reformatted
			// dd/MM/yy HH:mm text is built from that.
			DateTime.TryParseExact(AppUtility.LastLoginDate + " " + AppUtility.LastLoginTime, "yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out currentDateTime);
			var lastLoginDateTime = currentDateTime.ToString("dd/MM/yy HH:mm", CultureInfo.InvariantCulture);
			vm.ItemCollectionOfPrivileges.Clear();
			vm.ItemCollectionOfPromotions.Clear();
            // Only an IsFakeEnabled value of 1 clears the pending flag; 0, -1 or any other value
            // leaves authentication pending.
            vm.IsAuthenticationPending = AppUtility.IsFakeEnabled == 1 ? false : true;
			displayOn();
			// A null response leaves vm.ParsedReponse as it was, so data set earlier, for example
			// by UpdateModel, still drives the checks below.
			if (vm.AccountServiceRespons != null)
			{
				vm.ParsedReponse = new ObservableCollection<BFDictionary<string, string>>(vm.AccountServiceRespons);
			}
            if (vm.ParsedReponse != null && vm.ParsedReponse.Count > 0)
			{
                DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtCurrentDate);
				if (vm.ParsedReponse.Any(x => "137".Equals(x["1017"])))
				{
					pbd = vm.ParsedReponse.Where(x => "137".Equals(x["1017"])).ToList();
				}
				if (vm.ParsedReponse.Any(x => "138".Equals(x["1017"])))
				{
					pb = vm.ParsedReponse.Where(x => "138".Equals(x["1017"])).ToList();
				}
			}
			else
			{
			    // A null or empty parsed response switches to the stored-logon path below, even
			    // when the caller passed false.
			    vm.UsingStoredLogonResponse = true;
			}
			privilegeCollection.SelectedItem = null;
			AbsoluteMainLayout.InputTransparent = false;
			AppUtility.WebServiceManager.LogFromDeviceAsync($"Home.ctor - 2. AccountServiceResponse == null: {vm.AccountServiceRespons == null}", AppUtility.CurrentDevicePlatform);
			if (vm.UsingStoredLogonResponse)
			{
				// .Result blocks the calling thread until the database is available.
				LorvaVelDatabase _appDB = AppUtility.GetDatabaseAsync($"{nameof(InitializeUIElement)}", 151).Result;
				var b = _appDB.CheckAndRetrieveAppProperty("2017", nameof(InitializeUIElement), 152);
				// The flag is written back as "0" before the background refresh starts, so a later
				// load finds "0" and takes the else branch instead of refreshing again.
				if (!string.IsNullOrEmpty(b) && "1".Equals(b))
				{
					invokingBalanceAgain = true;
					_appDB.CheckAndCreateOrUpdateAppProperty(
						"2017",
						"0",
						nameof(InitializeUIElement),
						157);
					AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.updating_home_screen);
					_ = Task.Run(async () =>
					{
						await Utility.InvokeHomeWithPopulatedValues();
					});
				}
				else
				{
					// While invokingLogonAgain is true, OnBackButtonPressed consumes the back
					// press without offering logout; ShowAlert clears the flag when the callback
					// arrives.
					invokingLogonAgain = true;
                    Utility._callBack = ShowAlert;
				}
			}
		}

		/// <summary>
		/// Height buckets by privilege count: 1 to 3 items give 103 on Android or 105 on iOS, 4 to
		/// 6 give 290, and 7 or more give 410. For example, 5 items on iOS give 290. An empty
		/// collection, or any other platform string, leaves the height unchanged.
		/// </summary>
		private void SetPrivilegeDisplayArea()
		{
			if (vm.ItemCollectionOfPrivileges != null && vm.ItemCollectionOfPrivileges.Count > 0)
			{
				int _offSetValue = vm.ItemCollectionOfPrivileges.Count();
				switch (AppUtility.CurrentDevicePlatform)
				{
					case "Android":
						if (_offSetValue <= 3)
						{
							privilegeCollection.HeightRequest = 103;
						}
						else if (_offSetValue > 3 && _offSetValue <= 6)
						{
							privilegeCollection.HeightRequest = 290;
						}
						else
						{
							privilegeCollection.HeightRequest = 410;
						}
						break;
					case "iOS":
						if (_offSetValue <= 3)
						{
							privilegeCollection.HeightRequest = 105;
						}
						else if (_offSetValue > 3 && _offSetValue <= 6)
						{
							privilegeCollection.HeightRequest = 290;
						}
						else
						{
							privilegeCollection.HeightRequest = 410;
						}
						break;
				}
			}
        }

		/// <summary>
		/// invokingLogonAgain is cleared first, even for a null request, so the back button can
		/// offer logout again. Error numbers "1846" and "10056" capture the screen. "1867" removes
		/// the stored login properties, shows the error, and then makes the welcome screen the main
		/// page. Any other error number only hides the loader.
		/// </summary>
		public async void ShowAlert(Request r)
		{
			invokingLogonAgain = false;
            if (r != null)
            {
				AppUtility.DrarariaUtilityImpl?.HideLoader();
                switch (r.ErrorNumber)
                {
                    case "1846":
                        await AppUtility.AppImpl?.CaptureScreenAsync();
						break;
				    case "1867":
						LorvaVelDatabase _appDB = AppUtility.GetDatabaseAsync($"{nameof(ShowAlert)}", 214).Result;
						_appDB.CheckAndRemoveAppProperty("2302", nameof(ShowAlert), 215);
						_appDB.CheckAndRemoveAppProperty("1025", nameof(ShowAlert), 216);
						_appDB.CheckAndRemoveAppProperty("DISPLAY_USER_NAME", nameof(ShowAlert), 217);
						_appDB.CheckAndRemoveAppProperty("USER_PIN", nameof(ShowAlert), 218);
						_appDB.CheckAndRemoveAppProperty("WELCOME_PAGE_OPENED", nameof(ShowAlert), 219);
						// ShowDrarariaAlert is called without "?.", so a null DrarariaUtilityImpl
						// throws here even though the other calls in this method tolerate null.
						await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(AppInfo.Name, r.ErrorMessage, DraraRiaResx.btnOk, new Request(), LoginRegisteredOnAnotherDeviceCallback, true);
						AppUtility.DrarariaUtilityImpl?.SetWelcomeScreenAsMainPage();
						break;
				    case "10056":
						await AppUtility.AppImpl?.CaptureScreenAsync();
						break;
                }
            }
        }

		/// <summary>
		/// Passed as the OK callback of the "1867" alert in ShowAlert, which also sets the welcome
		/// screen directly after awaiting the alert.
		/// </summary>
		private void LoginRegisteredOnAnotherDeviceCallback(Request r)
		{
			AppUtility.DrarariaUtilityImpl?.SetWelcomeScreenAsMainPage();
		}

		private void AccountBlockedAlertPopup_OkClicked(object sender, EventArgs e)
		{
			// PerformNavigation is passed on as the action the PIN verification page receives.
			AppUtility.DrarariaUtilityImpl?.SetPinVerificationAsMainPage(PerformNavigation);
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			AppUtility.DrarariaUtilityImpl?.HideLoader();
			// Each appearance resets the balance flag and recomputes the privilege height and the
			// pending-authentication flag, so the page does not keep stale state from its previous
			// visit.
			vm.IsBalancePopulated = false;
			SetPrivilegeDisplayArea();
			vm.IsAuthenticationPending = AppUtility.IsFakeEnabled == 1 ? false : true;
			AppUtility.WebServiceManager.LogFromDeviceAsync($"{nameof(Home)}.{nameof(OnAppearing)}...1", AppUtility.CurrentDevicePlatform);
			AppUtility.DrarariaUtilityImpl?.HideLoader();
			checkAppRespawn();
			if (!_isPostAuthenticationFunctionInvoked)
			{
				AppUtility.DrarariaUtilityImpl?.HideLoader();
			}
            checkAppRespawn();
			if (isBeingUpdated)
			{ 
				isBeingUpdated = false;
			}
			AppUtility.WebServiceManager.LogFromDeviceAsync($"{nameof(Home)}.{nameof(OnAppearing)}...2", AppUtility.CurrentDevicePlatform);
			// An entry whose "1017" value is "HOME_FROM_LOGON" keeps the balance frame disabled.
			// Otherwise the balance frame is enabled only when the account frame is enabled, and
			// in any other case it is left as it is.
			var isFromLogonPage = false;
			if (vm.ParsedReponse != null)
			{
				if (vm.ParsedReponse.Any(x => "HOME_FROM_LOGON".Equals(x["1017"])))
				{
					isFromLogonPage = true;
				}
			}
			Frame gtBalanceFrame = this.FindByName<Frame>("FrameShowHideBalance");
			if (gtBalanceFrame != null)
			{
				if (isFromLogonPage)
				{
					gtBalanceFrame.IsEnabled = false;
				}
				else
				{
					Frame gtAccountFrame = this.FindByName<Frame>("gtAccountFrame");
					if (gtAccountFrame != null && gtAccountFrame.IsEnabled)
					{
						gtBalanceFrame.IsEnabled = true;
					}
				}
			}
            _isMenuTapped = false;
            AppUtility.DrarariaUtilityImpl?.UpdateLogoutButtonStatus();

            // Removes the repeat-button and selected-account properties if they are present, so a
            // later transaction starts without them.
            LorvaVelDatabase _appDB = AppUtility.GetDatabaseAsync($"{nameof(OnAppearing)}", 283).Result;
            var retrieveRepeatButtonTapped = _appDB.CheckAndRetrieveAppProperty("REPEAT_BUTTON_TAPPED", nameof(OnAppearing), 284);
            if (!string.IsNullOrWhiteSpace(retrieveRepeatButtonTapped))
            {
                _appDB.CheckAndRemoveAppProperty("REPEAT_BUTTON_TAPPED", nameof(OnAppearing), 285);
            }
            var retrieveSelectedAccount = _appDB.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION", nameof(OnAppearing), 286);
            if (!string.IsNullOrEmpty(retrieveSelectedAccount))
            {
                _appDB.CheckAndRemoveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION", nameof(OnAppearing), 287);
            }

			// Notification counts are copied only when IsFakeEnabled is 1 and the authentication
			// page has been displayed. The badge stays hidden for a null, empty or "0" count.
			if (AppUtility.IsFakeEnabled == 1 && AppUtility.IsAuthenticationPageDisplayed)
			{
                vm.UnreadNotificationCount = string.Format(DraraRiaResx.lbl_notification_messages, AppUtility.UnreadNotificationCount);
                vm.UnreadNotificationCountToShow = AppUtility.UnreadNotificationCountToShow;
                vm.IsNotificationCountToShow = !string.IsNullOrEmpty(AppUtility.UnreadNotificationCountToShow) && !"0".Equals(AppUtility.UnreadNotificationCountToShow);
            }
		}
		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			// Both frames are enabled unconditionally, which undoes any disabling done by
			// IsBeingUpdated or by the "HOME_FROM_LOGON" check in OnAppearing.
			Frame gtAccountFrame = this.FindByName<Frame>("gtAccountFrame");
			if (gtAccountFrame != null)
				gtAccountFrame.IsEnabled = true;

			Frame gtBalanceFrame = this.FindByName<Frame>("FrameShowHideBalance");
			if (gtBalanceFrame != null)
				gtBalanceFrame.IsEnabled = true;
		}
		#endregion

		#region Middle Ware
		/// <summary>
		/// Convert.ToBoolean accepts "True" or "False" in any letter case and throws
		/// FormatException for other text. postFinalizer is never reset to false here, so once it
		/// is true, every later call passes the hide-balance label to vm.ShowBalance.
		/// </summary>
		private void checkAppRespawn()
		{
			LorvaVelDatabase _appDB = AppUtility.GetDatabaseAsync($"{nameof(checkAppRespawn)}", 313).Result;
			var respawnedRestartTime = _appDB.CheckAndRetrieveAppProperty("PostFinalizer", nameof(checkAppRespawn), 314);
			if (!string.IsNullOrEmpty(respawnedRestartTime))
			{
				postFinalizer = Convert.ToBoolean(_appDB.CheckAndRetrieveAppProperty("PostFinalizer", nameof(checkAppRespawn), 315));
			}
			if (postFinalizer)
			{
				object label_hide_balance = DraraRiaResx.label_hide_balance;
				vm.ShowBalance(label_hide_balance);
			}
			if (!_isPostAuthenticationFunctionInvoked)
			{
				AppUtility.DrarariaUtilityImpl?.HideLoader();
			}
		}

        protected override bool OnBackButtonPressed()
        {
			// IsFakeEnabled of -1 returns false and lets the platform handle the back press. A
			// value of 1 with no pending logon asks for logout confirmation. All other cases
			// consume the press and do nothing.
			if (AppUtility.IsFakeEnabled == -1)
				return false;
			if (!invokingLogonAgain && AppUtility.IsFakeEnabled == 1)
			{
				Utility.ShowConfirmPopup(Utility.GetPageForNavigationStack() as ContentPage, DraraRiaResx.label_logout, DraraRiaResx.logout_message, DraraRiaResx.btnOk, DraraRiaResx.btnCancel, () => Logout(null));
				return true;

			}
			return true;
        }

		private void Logout(Request r)
		{
			// AppUtility.Logout runs on the main thread, and the Request parameter is ignored.
			MainThread.BeginInvokeOnMainThread(()=> AppUtility.Logout());
		}
		public ObservableCollection<BFDictionary<string, string>> GetModel()
		{
			AppUtility.LoggingInfo($"{nameof(Home)}-{nameof(GetModel)}....1", TAG);

			// Returns the current collection reference; UpdateModel later replaces
			// vm.ParsedReponse with a new collection, so a reference returned earlier does not see
			// that update.
			return vm.ParsedReponse;
		}
		public void UpdateModel(IList<BFDictionary<string, string>> response, bool updateTotal = false)
		{
			// The parsed response is always replaced, while totals are recomputed only when
			// updateTotal is true.
			vm.ParsedReponse = new ObservableCollection<BFDictionary<string, string>>(response);
			if (updateTotal)
			{
				PopulateTotalBalance(response);
			}
		}
		#endregion

		#region web Services
		public async void RetireiveCommercialExchangeRate()
		{
			// Sends one request entry with "1017" set to "62" and "1253" naming the exchange-rate
			// enquiry, then passes the awaited result straight to the completion handler.
			ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>
			{
				new BFDictionary<object, object>
				{
					{"1017", "62"},
					{"1253", "EXCHANGE_RATE_ENQUIRY"},
				}
			};
			NativeMBGetCommercialExchangeRatesCompleted(await AppUtility.WebServiceManager.NativeMBGetCommercialExchangeRatesAsync(request));
		}

		public void NativeMBGetCommercialExchangeRatesCompleted(IList<BFDictionary<string, string>> rList)
		{
			IList<BFDictionary<string, string>> validExchangeRates = rList;
			// Continues only when CheckForException returns true. It keeps the entries whose
			// "1017" is "46", stores them in AppUtility on the main thread, and rebuilds the
			// balance and graph from vm.AccountBalanceList.
			if (validExchangeRates.CheckForException())
			{
				if (validExchangeRates.Any(x => x["1017"].Equals("46")))
				{
					IList<BFDictionary<string, string>> commertialExchangeRates = validExchangeRates.Where(x => x["1017"].Equals("46")).ToList();
					if (commertialExchangeRates != null && commertialExchangeRates.Count > 0)
					{
						MainThread.BeginInvokeOnMainThread(() =>
						{
							AppUtility.CommercialExchangeRateList = commertialExchangeRates;
							PopulateBalanceAndGraph(vm.AccountBalanceList);
						});
					}
				}
			}
		}
		#endregion

    }
}
