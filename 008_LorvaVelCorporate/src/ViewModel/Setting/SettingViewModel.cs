/*
 * Backs the settings screen: profile name and phone number, a biometric switch, an alerts switch,
 * auto-logout and language choices shown in popup dropdowns, and the popup heights. Values are
 * read from AppUtility and the app-property database when the object is built, and the two
 * switches write their new state back to that store on every set. Tapping an entry runs
 * ProcessKeyTapped, which finds the matching popup on the page and shows it over a blurred
 * screenshot. Choosing an auto-logout option turns its text into seconds and restarts idle-session
 * tracking; choosing a language switches the app culture and stores it. Database calls block on
 * the async result with .Result.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.SessionManager;
using LorvaVel.Corporate.Views.UserControls;
using System.Linq;
using LorvaVel.Corporate.CustomControl;
using System.Timers;
using Microsoft.Maui.ApplicationModel;
using System.Threading.Tasks;
using System.Globalization;

namespace LorvaVel.Corporate.ViewModel.Setting
{
    public  class SettingViewModel : ViewModelBase
    {
        /// <summary>
        /// Works as a counter, not a flag: the biometric setter adds one on each change so anything
        /// bound to it gets a new value every time.
        /// </summary>
        private int _IsFromMainScreen;
        private string customerName = AppUtility.CustomerFullName;
        private string customerPhoneNumber = AppUtility.CustomerPhoneNum;
        /// <summary>
        /// Read once when the object is built by blocking on the database task; a missing or empty
        /// stored value means false, otherwise the stored text is parsed with Convert.ToBoolean.
        /// </summary>
        private bool _IsBiometricEnabled = (!string.IsNullOrEmpty((AppUtility.GetDatabaseAsync()).Result.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE"))) ? Convert.ToBoolean((AppUtility.GetDatabaseAsync()).Result.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false;
        private int _autoLogoutHeight;
        private string _version = string.Empty;
        private string _BiometricIcon = string.Empty;
        private string _BiometricLabel = string.Empty;
        private bool _IsNotImplementedAlertsEnabled;
        private ObservableCollection<ROFields> _roCollection = new ObservableCollection<ROFields>();

        public ICommand LogoutCommand { get; private set; }
        public delegate void Logoutcommand();

        public ContentPage navfrom { get; set; }

        private PropertyBase _AutoLogout = new PropertyBase();
        private string _selectedALOption = string.Empty;
        private double _timeoutInSeconds;
        private ObservableCollection<PopupDropDownModel> _AutoLogoutItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _AutoLogoutItemSelected = new PopupDropDownModel();

        /// <summary>
        /// Defaults of English and "en" stay in place until a language is chosen through
        /// LanguagesItemSelected.
        /// </summary>
        private string _Language = "English";
        private string _Locale = "en";
        private string _selectedLangOption = string.Empty;
        private ObservableCollection<Language> _LanguagesList = new ObservableCollection<Language>();
        private ObservableCollection<PopupDropDownModel> _LanguagesItemsSource = new ObservableCollection<PopupDropDownModel>();
        private PopupDropDownModel _languagesPreviousItemSelected = new PopupDropDownModel();
		private bool _languagesChanged;
		private PopupDropDownModel _languagesItemSelected = new PopupDropDownModel();
        private double _AutoLogoutPopUpHeight;
        private double _LanguagePopUpHeight;

        public ICommand EntryTappedCommand { get; private set; }


#pragma warning disable CA2252 // This API requires opting into preview features
        public SettingViewModel()
        {
            HeaderText = DraraRiaResx.label_settings;
            NavigationBackgroundColor = "#0a3b7d";
           
            // The command passes the tapped entry's key string, such as "AutoLogout" or
            // "Language", to ProcessKeyTapped.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
        /// <summary>
        /// This method opens the popup dropdown for the tapped setting entry
        /// </summary>
        /// <param name="k">Name of the tapped setting entry</param>  
        public async void ProcessKeyTapped(string k)
        {
            // Null or empty keys do nothing; any key other than the two handled below also does
            // nothing.
            if (!string.IsNullOrEmpty(k))
            {
                // Both popups are looked up on every tap so that opening one can hide the other.
                var dtp = ContentPage.FindByName<PopupDropDown>("AutoLogoutPopUp");
                var ltp = ContentPage.FindByName<PopupDropDown>("LanguagePopUp");

                if (k == "AutoLogout")
                {
                    if (dtp != null)
                    {
                        // UI work is sent to the main thread; the screen is captured first so the
                        // popup can show a blurred copy behind it, then the popup is shown and the
                        // shared open-popup flag is set.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var oImgBlur = await AppUtility.AppImpl?.CaptureScreenAsync();
                            dtp.ImgBAr = oImgBlur;
                            dtp.IsVisible = true;
                            dtp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                            ltp.IsVisible = false;
                        });
                    }
                }
                else if (k == "Language")
                {
                    
                    // For the language entry, the dropdown's hidden entry field is made visible
                    // and focused before the popup opens.
                    var dd = ContentPage.FindByName<EntryItemDropdown>(k);
                    if (dd != null)
                    {
                        var entry = dd.FindByName<CustomEntry>("customDropdown");
                        var stkItemlist = dd.FindByName<StackLayout>("SLCustomEntry");

                        if (entry != null)
                        {
                            entry.IsVisible = true;

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                entry.Focus();
                            });
                        }
                    }
                    if (ltp != null)
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            var oImgBlur = await AppUtility.AppImpl?.CaptureScreenAsync();
                            ltp.ImgBAr = oImgBlur;
                            ltp.IsVisible = true;
                            ltp.BlurImage = true;
                            IsPopUpDropDownOpen = true;
                            if (dtp != null)
                            {
                                dtp.IsVisible = false;
                            }
                        });
                    }
                }
            }
        }



		#region Biometrics Changes

		public int IsFromMainScreen
		{
			get => _IsFromMainScreen;
			set
			{
				_IsFromMainScreen = value;
				OnPropertyChanged(nameof(IsFromMainScreen));
			}
		}

        public string CustomerName
        {
            get => customerName;
            set
            {
                customerName = value;
                OnPropertyChanged(nameof(CustomerName));
            }
        }

        public string CustomerPhoneNumber
        {
            get => customerPhoneNumber;
            set
            {
                customerPhoneNumber = value;
                OnPropertyChanged(nameof(CustomerPhoneNumber));
            }
        }

        /// <summary>
        /// Every set writes the flag straight through to the property store as "true" or "false",
        /// so the stored value always matches the switch after a change.
        /// </summary>
        /// <summary>The biometric kind being switched on in Settings; sent with the registration ("1815").</summary>
        public LorvaVel.Shared.Enum.BiometricType BiometricAuthenticationType { get; set; }

        /// <summary>
        /// Every set blocks on the database, bumps IsFromMainScreen so its notification fires, then
        /// stores "true" or "false" under the same key the field initializer reads.
        /// </summary>
        public bool IsBiometricEnabled
		{
			get => _IsBiometricEnabled;
			set
			{
				var database = (AppUtility.GetDatabaseAsync()).Result;
				_IsBiometricEnabled = value;
				IsFromMainScreen = IsFromMainScreen + 1;
				if (value) { database.CheckAndCreateOrUpdateAppProperty("IS_BIOMETRIC_ENABLE", "true"); } else { database.CheckAndCreateOrUpdateAppProperty("IS_BIOMETRIC_ENABLE", "false"); }
				OnPropertyChanged(nameof(IsBiometricEnabled));
			}
		}

        public int AutoLogoutHeight
        {
            get => _autoLogoutHeight;
            set
            {
               _autoLogoutHeight = value;
                OnPropertyChanged(nameof(AutoLogoutHeight));
            }
        }


        public string Version
        {
            get => _version;
            set
            {
                _version = value;
                OnPropertyChanged(nameof(Version));
            }
        }

		public string BiometricIcon
		{
			get => _BiometricIcon;
			set
			{
				_BiometricIcon = value;
				OnPropertyChanged(nameof(BiometricIcon));
			}
		}

		public string BiometricLabel
		{
			get => _BiometricLabel;
			set
			{
				_BiometricLabel = value;
				OnPropertyChanged(nameof(BiometricLabel));
			}
		}

		/// <summary>
		/// Same write-through pattern as the biometric switch, under its own property key, without
		/// touching IsFromMainScreen.
		/// </summary>
		public bool IsNotImplementedAlertsEnabled
		{
			get => _IsNotImplementedAlertsEnabled;
			set
			{
				var database = (AppUtility.GetDatabaseAsync()).Result;
				_IsNotImplementedAlertsEnabled = value;
				if (value) { database.CheckAndCreateOrUpdateAppProperty("IsNotImplementedAlertsEnabled", "true"); } else { database.CheckAndCreateOrUpdateAppProperty("IsNotImplementedAlertsEnabled", "false"); }
				OnPropertyChanged(nameof(IsNotImplementedAlertsEnabled));
			}
		}

		public ObservableCollection<ROFields> ROCollection
		{
			get => _roCollection;
			set
			{
				_roCollection = value;
				OnPropertyChanged(nameof(ROCollection));
			}
		}

		#endregion


		#region Auto LogOut Changes
		public PropertyBase SelectedAutoLogout
		{
			get => _AutoLogout;
			set
			{
				_AutoLogout = value;
				OnPropertyChanged(nameof(SelectedAutoLogout));
			}
		}

        public string SelectedALOption
        {
            get => _selectedALOption;
            set
            {
                    _selectedALOption = value;
                    OnPropertyChanged(nameof(SelectedALOption));
            }
        }

        public double TimeoutInSeconds
        {
            get => _timeoutInSeconds;
            set
            {
                _timeoutInSeconds = value;
                OnPropertyChanged(nameof(TimeoutInSeconds));
            }
        }

        /// <summary>
        /// Assigning a new list recalculates the popup height from its items before notifying, so
        /// the popup grows or shrinks with the number of options; the value must not be null.
        /// </summary>
        public ObservableCollection<PopupDropDownModel> AutoLogoutItemsSource
        {
            get => _AutoLogoutItemsSource;
            set
            {
                var Count = value.Count;
                _AutoLogoutItemsSource = value;
                AutoLogoutPopUpHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(AutoLogoutItemsSource));
            }
        }

        /// <summary>
        /// Marks the chosen option in the list, shows "auto logout after" plus its text, and
        /// restarts idle tracking unless the option is "NONE" or its text starts with '0'. For
        /// example "5 Minutes" starts with '5' and calls LetsLogout, while "0 Seconds" leaves the
        /// tracking unchanged. A null value skips the label update but the old SelectedALOption is
        /// still checked.
        /// </summary>
        public PopupDropDownModel AutoLogoutItemSelected
        {
            get => _AutoLogoutItemSelected;
            set
            {
                _AutoLogoutItemSelected = value;
                UpdateAutoLogoutList(value);
                if (value is not null)
                {
                    SelectedAutoLogout.Value = DraraRiaResx.label_auto_logout_after + " " + value.OptionText ;
                    SelectedALOption = value.OptionText;
                }
                if (!string.IsNullOrEmpty(SelectedALOption) && !SelectedALOption.Equals("NONE"))
                {
                    if (!"0".Equals(SelectedALOption[0].ToString()))
                    {
                        LetsLogout();
                    }
                }  
                // The field label is shown only while the auto-logout text is not blank.
                IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_AutoLogout.Value);
                OnPropertyChanged(nameof(AutoLogoutItemSelected));
            }
        }

        /// <summary>
        /// Converts the selected option text into seconds and restarts session tracking with it.
        /// For example "5 Minutes" gives digits "5", matches Minute, and gives 60 * 5 = 300
        /// seconds; "2 Hours" gives 7200. All digits in the text are joined into one number, and
        /// text matching none of the units leaves TimeoutInSeconds at its previous value.
        /// </summary>
        public async Task LetsLogout()
        {
			string sLogoutIdleTimeInSec = new string(SelectedALOption.Where(char.IsDigit).ToArray());
            if (SelectedALOption.Contains("Second") || SelectedALOption.Contains("Seconds"))
            {
                TimeoutInSeconds = AppUtility.TryCastToDouble(sLogoutIdleTimeInSec);
            }
            else if (SelectedALOption.Contains("Minute") || SelectedALOption.Contains("Minutes"))
            {
                TimeoutInSeconds = 60 * AppUtility.TryCastToDouble(sLogoutIdleTimeInSec);
            }
            else if (SelectedALOption.Contains("Hour") || SelectedALOption.Contains("Hours"))
            {
                TimeoutInSeconds = 3600 * AppUtility.TryCastToDouble(sLogoutIdleTimeInSec);
            }
            // The old session is ended before the new duration is set and tracking starts again,
            // so the new timeout takes effect from this point; the stored page name used after a
            // logout is cleared in between.
            AppUtility.IdleSessionTimeoutInSeconds = Convert.ToInt32(TimeoutInSeconds);
            SessionManager.Instance.EndTrackSession();
            SessionManager.Instance.SessionDuration = TimeSpan.FromSeconds(AppUtility.IdleSessionTimeoutInSeconds);
			AppUtility.GetDatabaseAsync().Result.CheckAndRemoveAppProperty("APP_PAGE_NAME_FROM_LOGOUT");
			AppUtility.StartSessionTimeoutTracking();
            
        }

        /// <summary>
        /// Sends the user to PIN verification under the idle-timeout category with
        /// PerformNavigations as the callback, then shows the timeout alert.
        /// </summary>
        public void AlertForTimeOut()
        {
			AppUtility.DrarariaUtilityImpl?.NavigateToPinVerification(PerformNavigations, (byte)VASServiceCategory.IDLE_TIMEOUT_LOGOUT);
			AppUtility.DrarariaUtilityImpl?.TimeoutAlert();
        }
        #endregion

        /// <summary>
        /// The callback ignores the OTP, authentication type and error action and always returns to
        /// home.
        /// </summary>
        private void PerformNavigations(string otp, string authenticationType, Action onError)
        {
			GoToHome();
		}


		/// <summary>
		/// Acts only when the chosen value exists in the list. It copies the list, marks only the
		/// matching item visible, and assigns the copy through the setter so the popup height and
		/// bindings refresh. The copy holds the same item objects, so the IsVisible changes also
		/// apply to the items of the old list.
		/// </summary>
		private void UpdateAutoLogoutList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                var found = AutoLogoutItemsSource.Any(x => x.OptionValue == ci.OptionValue);

                if (found == true)
                {
                    var autologoutlist = new ObservableCollection<PopupDropDownModel>(AutoLogoutItemsSource);

                    foreach (var itm in autologoutlist)
                    {
                        itm.IsVisible = ci.OptionValue.Equals(itm.OptionValue);
                    }                 

                    AutoLogoutItemsSource = autologoutlist;
                }
            }
        }
        #region Language Changes
        public string Language
        {
            get => _Language;
            set
            {
                _Language = value;
                OnPropertyChanged(nameof(Language));
            }
        }

        public string Locale
        {
            get => _Locale;
            set
            {
                _Locale = value;
                OnPropertyChanged(nameof(Locale));
            }
        }

        public string SelectedLangOption
        {
            get => _selectedLangOption;
            set
            {
                _selectedLangOption = value;
                OnPropertyChanged(nameof(SelectedLangOption));
            }
        }

        public ObservableCollection<Language> LanguagesList
        {
            get => _LanguagesList;
            set
            {
                _LanguagesList = value;
                OnPropertyChanged(nameof(LanguagesList));
            }
        }


        public ObservableCollection<PopupDropDownModel> LanguagesItemsSource
        {
            get => _LanguagesItemsSource;
            set
            {
                _LanguagesItemsSource = value;
                LanguagePopUpHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");
                OnPropertyChanged(nameof(LanguagesItemsSource));
            }
        }

		public PopupDropDownModel LanguagesPreviousItemSelected
		{
			get => _languagesPreviousItemSelected;
			set
			{
				_languagesPreviousItemSelected = value;
				OnPropertyChanged(nameof(LanguagesPreviousItemSelected));
			}
		}

        public bool LanguagesChanged
        {
            get => _languagesChanged;
            set
            {
                _languagesChanged = value;
                OnPropertyChanged(nameof(LanguagesChanged));
            }
        }

		/// <summary>
		/// Acts only when the new option value is non-empty and differs from the previous
		/// selection; choosing the same language again just sets LanguagesChanged to false. The
		/// value must not be null, since its OptionValue is read first.
		/// </summary>
		public PopupDropDownModel LanguagesItemSelected
		{
			get => _languagesItemSelected;
			set
			{
				_languagesItemSelected = value;
                if (!string.IsNullOrEmpty(value.OptionValue) && !LanguagesPreviousItemSelected.OptionValue.Equals(value.OptionValue))
                { 
                    UpdateLanguageList(value);
                    if (!string.IsNullOrEmpty(_languagesItemSelected.OptionValue))
                    {
                        // The option value is matched against each language's Locale to find its
                        // display name.
                        Language? v = LanguagesList.Where(x => x.Locale.Equals(_languagesItemSelected.OptionValue)).FirstOrDefault();
                        Language = v.Name;
                        Locale = v.Locale;
						// If the locale cannot be turned into a culture, the app falls back to
						// "en" and logs the bad locale to the device log service.
						try
						{
							AppUtility.DEVICE_CULTURE = CultureInfo.CreateSpecificCulture(v.Locale);
						}
						catch (Exception) 
                        {
                            AppUtility.DEVICE_CULTURE = CultureInfo.CreateSpecificCulture("en");
                            AppUtility.WebServiceManager.LogFromDeviceAsync("SettingViewMode - The Value of Culture from config - LanguagesItemSelected :" + v.Locale, AppUtility.CurrentDevicePlatform);
                                       
                        }
                        // The resulting culture name is stored so it can be read back later, and
                        // is then applied app-wide through SetLocale.
                        AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("APP_UI_CULTURE", AppUtility.DEVICE_CULTURE.Name);
						AppUtility.SetLocale(AppUtility.DEVICE_CULTURE);
                           
						MainThread.BeginInvokeOnMainThread(() =>
						{
                        });
                        IsFieldLabelVisible = !string.IsNullOrWhiteSpace(_Language);
                    }

                    // Recording the selection as previous lets a later pick of the same language
                    // be told apart from a real change.
                    LanguagesPreviousItemSelected = value;
                    LanguagesChanged = true;
                }
                else
                {
                    LanguagesChanged = false;
                }
				OnPropertyChanged(nameof(LanguagesItemSelected));
			}
		}

		/// <summary>
		/// Same pattern as UpdateAutoLogoutList for the language list: only a value found in the
		/// list marks its item visible, and the copied list goes back through the setter so
		/// LanguagePopUpHeight is recalculated.
		/// </summary>
		private void UpdateLanguageList(PopupDropDownModel ci)
        {
            if (ci != null)
            {
                var found = LanguagesItemsSource.Any(x => x.OptionValue == ci.OptionValue);

                if (found == true)
                {
                    var autologoutlist = new ObservableCollection<PopupDropDownModel>(LanguagesItemsSource);

                    foreach (var itm in autologoutlist)
                    {
                        itm.IsVisible = ci.OptionValue.Equals(itm.OptionValue);
                    }
                    

                    LanguagesItemsSource = autologoutlist;
                }
            }
        }

		#endregion

		public double AutoLogoutPopUpHeight
        {
            get => _AutoLogoutPopUpHeight;
            set
            {
                _AutoLogoutPopUpHeight = value;
                OnPropertyChanged(nameof(AutoLogoutPopUpHeight));
            }
        }

        public double LanguagePopUpHeight
        {
            get => _LanguagePopUpHeight;
            set
            {
                _LanguagePopUpHeight = value;
                OnPropertyChanged(nameof(LanguagePopUpHeight));
            }
        }

	}

#pragma warning restore CA2252 

	/// <summary>
	/// Holds an icon and a label for one entry in ROCollection.
	/// </summary>
	public class ROFields
	{
		public ImageSource ROIcon
		{
			get; set;
		}
		public string ROLabel
		{
			get; set;
		}
	}
}
