/*
 * Drives a six-digit PIN entry screen whose result is handed to a caller-supplied OnSuccess action
 * rather than checked here. Keypad taps come through KeyTappedCommand: digits append to Pin, "X"
 * removes the last digit and "C" clears. Each change restyles the Border boxes in the page's
 * "PinStack" layout. When the sixth digit arrives, a loader is shown on the main thread and
 * OnSuccess runs on the thread pool with the PIN, an empty string, ClearPin and OTPId. ContentPage
 * is dereferenced on every tap and OnSuccess at six digits, so both must be assigned before use.
 * Most other properties only hold screen state with change notification.
 */
using System.Windows.Input;
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared;
using LorvaVel.Shared.Enum;
using System.Collections.Generic;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.ViewModel.Pin
{
    public class PinVerificationViewModel : ViewModelBase
    {
        #region CONSTRUCTORS

        public PinVerificationViewModel()
        {
            KeyTappedCommand = new Command<string>(ProcessKeyTapped);
            CancelTappedCommand = new Command<string>(CancelTapped);
            IsCompletionScreen = true;
            isBackVisible = true;

            // These write shared static fields on Utility, visible to any code that reads them
            // later.
            Utility.actualColor = Color.FromArgb("#FFEBE7");
            Utility.randomColor = Color.FromArgb("#FAB812");
            IsContactUsVisible = false;
            NavigationBackgroundColor = "#0a3b7d";

            // iOS devices flagged as having a notch get 30 units of top margin after logon.
            if (AppUtility.CurrentDevicePlatform.Equals("iOS") && AppUtility.IsiOSNotchDevice)
                PostLogonDefaultThemeMargin = new Thickness(0, 30, 0, 0);
		}


        /// <summary>
        /// Ignores both arguments and calls CallAccountService with null and true. The call is
        /// skipped when ServiceImpl is null.
        /// </summary>
        private void PerformNavigatfions(string otp, Action onError)
        {
            AppUtility.ServiceImpl?.CallAccountService(null, true);
        }

#endregion

        #region AVAILABLE PROPERTIES

        Style _PinBoxStyle;
        public Style PinBoxStyle
        {
            get { return _PinBoxStyle; }
            set
            {
                _PinBoxStyle = value;
                OnPropertyChanged("PinBoxStyle");
            }
        }

        public ContentPage ContentPage { get; set; }

        public ICommand KeyTappedCommand { private set; get; }

        public ICommand CancelTappedCommand { private set; get; }

        /// <summary>
        /// Called with the joined PIN, an empty string, ClearPin as the completion action and
        /// OTPId. Calling that action empties Pin and resets the boxes, which lets keypad input
        /// resume.
        /// </summary>
        public Action<string, string, Action, string> OnSuccess { get; set; }

        private IList<string> DeclaringTypeNameList = new List<string> { "AppDelegate", "MainActivity", "AlertPopUp", "SettingViewModel", "App", "AppImpl", "AppUtility", "InitiateLogon","PinVerification" };

        private IList<string> _pin = new List<string>();
        public IList<string> Pin
        {
            get { return _pin; }
            set
            {
                _pin = value;
                OnPropertyChanged("Pin");
            }
        }

        /// <summary>
        /// Starts at 3. The setter is private, and ResetPin is the only code here that changes it,
        /// setting it to 0.
        /// </summary>
        public int PinCounter
        {
            get; private set;
        } = 3;

        #endregion

        #region AVAILABLE METHODS

        private async void ProcessKeyTapped(string k)
        {
            // Taps are ignored while six digits are held, so input stays frozen during OnSuccess
            // until something calls ClearPin.
            if (Pin.Count == 6)
                return;

            var kView = ContentPage.FindByName<Border>("i_" + k);
            switch (k)
            {
                case "X":
                    if (Pin.Count > 0)
                    {
                        // The box is restyled before removal because RemovePinStyle locates it
                        // from Pin.Count - 1, the index of the digit still present.
                        RemovePinStyle("Pin_Not_Entered");
                        Pin.RemoveAt(Pin.Count - 1);
                    }
                    break;

                case "C":
                    if (Pin.Count > 0)
                        ClearPin();
                    break;

                default:
                    if (Pin.Count == 6)
                        return;

                    if (Pin.Count < 6)
                    {
                        Pin.Add(k);
                        // This runs after Add, so the box at the new digit's index gets
                        // Pin_Entered and the following box gets Pin_Next_Enter.
                        SetPinStyle("Pin_Entered");
                    }
                    break;
            }

            if (Pin.Count == 6)
            {
                // Digits are joined in tap order; for example, taps 1,2,3,4,5,6 give "123456".
                var pin = string.Join("", Pin);
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(100);
                    AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                    // Task.Run is started inside the main-thread callback after the 100 ms delay
                    // and the loader request, so OnSuccess starts only after the loader has been
                    // asked for.
                    Task.Run(() =>
                    {
                        OnSuccess.Invoke(pin, "", () => ClearPin(),OTPId);
                    });
                });
            }
        }

        /// <summary>
        /// Starts as None until a caller sets another type.
        /// </summary>
        BiometricType _biometricType = BiometricType.None;

        public BiometricType BiometricType
        {
            get { return _biometricType; }
            set { _biometricType = value; OnPropertyChanged("BiometricType"); }
        }

        bool _IsBiometricEnabled;
        public bool IsBiometricEnabled
        {
            get
            {
                return _IsBiometricEnabled;
            }
            set
            {
                _IsBiometricEnabled = value;
                OnPropertyChanged("IsBiometricEnabled");
            }
        }

        bool _IsShowPinIcon;
        public bool IsShowPinIcon
        {
            get
            {
                return _IsShowPinIcon;
            }
            set
            {
                _IsShowPinIcon = value;
                OnPropertyChanged("IsShowPinIcon");
            }
        }

        /// <summary>
        /// Public so the OnSuccess caller can reset the entry. Each digit is removed from the end
        /// after RemovePinStyle has computed its box from the current count. Here RemovePinStyle
        /// queues its style changes on the main thread, so the visual reset may land after the
        /// loop. This holds even when ClearPin runs from the background OnSuccess task, and each
        /// queued change keeps the boxes it found.
        /// </summary>
        public void ClearPin()
        {
            if (Pin.Count > 0)
            {
                while (Pin.Count > 0)
                {
                    RemovePinStyle("Pin_Not_Entered");
                    Pin.RemoveAt(Pin.Count - 1);
                }
            }
            Pin.Clear();
        }

        private void ResetPin()
        {
            PinCounter = 0;
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PopAsync();
            });
        }

        /// <summary>
        /// Everything is queued on the main thread. Each removed digit gets SetPinStyle with
        /// "input_box.png" as the style key, then Pin is emptied and the page is popped.
        /// </summary>
        private async void CancelTapped(string k)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (Pin.Count > 0)
                {
                    while (Pin.Count > 0)
                    {
                        SetPinStyle("input_box.png");
                        Pin.RemoveAt(Pin.Count - 1);
                    }
                }
                Pin.Clear();
                await Navigation.PopAsync();
            });
            
        }

        /// <summary>
        /// Matches Border children of "PinStack" by ClassId. Without clearAction the position is
        /// Pin.Count - 1, so the last digit's box gets pinStyle and the child after it gets
        /// "Pin_Next_Enter". For example, after the third digit box "2" becomes Pin_Entered and box
        /// "3" becomes Pin_Next_Enter. With clearAction, every Border whose ClassId equals its own
        /// index is styled. Non-Border children are skipped.
        /// </summary>
        private void SetPinStyle(string pinStyle, bool clearAction = false)
        {
            StackLayout mainLayout = ContentPage.FindByName<StackLayout>("PinStack");

            for (int i = 0; i < mainLayout.Children.Count; i++)
            {
                var pinimageForView = mainLayout.Children[i] as Border;
                Border pinImageNextView = null;
                if (i + 1 < mainLayout.Children.Count)
                    pinImageNextView = mainLayout.Children[i + 1] as Border;
                if (pinimageForView != null)
                {
                    var pinPosition = clearAction ? i.ToString() : Convert.ToString(Pin.Count - 1);
                    if (pinimageForView.ClassId.Equals(pinPosition))
                    {
                        pinimageForView.Style = AppUtility.MergedDictionaries["Styles"][pinStyle] as Style;
                        if (pinImageNextView != null)
                            pinImageNextView.Style = AppUtility.MergedDictionaries["Styles"]["Pin_Next_Enter"] as Style;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the box at Pin.Count - 1 and the box after it. Box 0 returns to
        /// "Pin_Not_Entered", any later box becomes "Pin_Next_Enter", and the following box becomes
        /// "Pin_Not_Entered". For example, with 1 digit left, box "0" becomes Pin_Not_Entered and
        /// box "1" becomes Pin_Not_Entered.
        /// </summary>
        private void RemovePinStyle(string pinStyle, bool clearAction = false)
        {
            StackLayout mainLayout = ContentPage.FindByName<StackLayout>("PinStack");

            for (int i = 0; i < mainLayout.Children.Count; i++)
            {
                var pinimageForView = mainLayout.Children[i] as Border;
                Border pinImageNextView = null;
                if (i + 1 < mainLayout.Children.Count)
                    pinImageNextView = mainLayout.Children[i + 1] as Border;
                if (pinimageForView != null)
                {
                    var pinPosition = clearAction ? i.ToString() : Convert.ToString(Pin.Count - 1);
                    if (pinimageForView.ClassId.Equals(pinPosition))
                    {
                        // The style change is queued on the main thread. The lambda captures
                        // pinPosition and both views from this iteration, so a later removal from
                        // Pin does not change which boxes it restyles.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            pinimageForView.Style = Convert.ToInt16(pinPosition) == 0
                                ? AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style
                                : AppUtility.MergedDictionaries["Styles"]["Pin_Next_Enter"] as Style;
                            if (pinImageNextView != null)
                                pinImageNextView.Style =
                                    AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style;
                        });

                    }
                }
            }
        }

        #endregion

        #region UNAVAILABLE PROPERTIES

        string _BiometricName;
        public string BiometricName
        {
            get
            {
                return _BiometricName;
            }
            set
            {
                _BiometricName = value;
                OnPropertyChanged("BiometricName");
            }
        }


        string _PinHeaderLabel;
        public string PinHeaderLabel
        {
            get
            {
                return _PinHeaderLabel;
            }
            set
            {
                _PinHeaderLabel = value;
                OnPropertyChanged("PinHeaderLabel");
            }
        }

        string _PinPurposeLabel;
        public string PinPurposeLabel
        {
            get
            {
                return _PinPurposeLabel;
            }
            set
            {
                _PinPurposeLabel = value;
                OnPropertyChanged("PinPurposeLabel");
            }
        }

        /// <summary>The icon image of that name (e.g. "pin_active"); none for an empty name.</summary>
        public ImageSource GetIconPath(string imageName)
        {
            return string.IsNullOrEmpty(imageName) ? null : ImageSource.FromFile(imageName + ".png");
        }

        ImageSource _PinIcon;
        public ImageSource PinIcon
        {
            get
            {
                return _PinIcon;
            }
            set
            {
                _PinIcon = value;
                OnPropertyChanged("PinIcon");
            }
        }

        bool _IsLayoutVisible;
        public bool IsLayoutVisible
        {
            get
            {
                return _IsLayoutVisible;
            }
            set
            {
                _IsLayoutVisible = value;
                OnPropertyChanged("IsLayoutVisible");
            }
        }

        int _otpTried;
        public int OTPTried
        {
            get
            {
                return _otpTried;
            }
            set
            {
                _otpTried = value;
                OnPropertyChanged("OTPTried");
            }
        }

        bool _isResend;
        public bool isResend
        {
            get
            {
                return _isResend;
            }
            set
            {
                _isResend = value;
                OnPropertyChanged("isResend");
            }
        }

        /// <summary>
        /// Re-reads AppUtility.ActivateResendClick on each get. A null or empty value gives 0;
        /// otherwise the value is parsed with Convert.ToInt32, so "2" gives 2 and a non-numeric
        /// string throws FormatException.
        /// </summary>
        public int ResendTap
        {
            get
            {
                if (string.IsNullOrEmpty(AppUtility.ActivateResendClick))
                {
                    return 0;
                }
                return Convert.ToInt32(AppUtility.ActivateResendClick);
            }
        }

        /// <summary>
        /// Passed as the fourth argument of OnSuccess once six digits are entered. It is null if
        /// never assigned.
        /// </summary>
        public string OTPId { get; set; }

        /// <summary>
        /// Has the same delegate shape as OnSuccess, but ProcessKeyTapped invokes only OnSuccess.
        /// </summary>
        Action<string, string, Action, string> _methodToCall;
        public Action<string, string, Action, string> methodToCall
        {
            get
            {
                return _methodToCall;
            }
            set
            {
                _methodToCall = value;
                OnPropertyChanged("methodToCall");
            }
        }

        byte _flavour;
        public byte flavour
        {
            get
            {
                return _flavour;
            }
            set
            {
                _flavour = value;
                OnPropertyChanged("flavour");
            }
        }

        string _pinCode;
        public string pinCode
        {
            get
            {
                return _pinCode;
            }
            set
            {
                _pinCode = value;
                OnPropertyChanged("pinCode");
            }
        }

        bool _isfromLogout;
        public bool isfromLogout
        {
            get
            {
                return _isfromLogout;
            }
            set
            {
                _isfromLogout = value;
                OnPropertyChanged("isfromLogout");
            }
        }

        bool _isFromLaunch;
        public bool isFromLaunch
        {
            get
            {
                return _isFromLaunch;
            }
            set
            {
                _isFromLaunch = value;
                OnPropertyChanged("isFromLaunch");
            }
        }

        ControlTemplate _PinTemplate;
        public ControlTemplate PinTemplate
        {
            get
            {
                return _PinTemplate;
            }
            set
            {
                _PinTemplate = value;
                OnPropertyChanged("PinTemplate");
            }
        }

        bool _IsBiometricRegistrationScreen;
        public bool IsBiometricRegistrationScreen
        {
            get
            {
                return _IsBiometricRegistrationScreen;
            }
            set
            {
                _IsBiometricRegistrationScreen = value;
                OnPropertyChanged("IsBiometricRegistrationScreen");
            }
        }
        #endregion
    }
}
