/*
 * Drives the second PIN entry, which must match a PIN entered earlier and held in PinCodeCreated.
 * Keypad taps arrive through KeyTappedCommand as strings: digits append to Pin, "X" removes the
 * last digit and "C" clears. Each change restyles the Border boxes in the page's "PinStack"
 * layout. At six digits the entry is compared with PinCodeCreated. A mismatch clears the entry and
 * shows an alert, while a match shows a loader and invokes OnSuccess on the thread pool with
 * ResetPin as its completion action. ContentPage is dereferenced on every tap, so it has to be
 * assigned first.
 */
using System.Windows.Input;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LorvaVel.Corporate.Common;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Pin
{
    public class PinConfirmationViewModel : ViewModelBase
    {
        #region CONSTRUCTORS

        public PinConfirmationViewModel()
        {
            KeyTappedCommand = new Command<string>(ProcessKeyTapped);
            CancelTappedCommand = new Command<string>(CancelTapped);
            IsCompletionScreen = true;
            isBackVisible = true;
            HeaderText = BankFlexResx.label_confirm_PIN;
            NavigationBackgroundColor = "#0a3b7d";
            // On iOS devices flagged as having a notch, the post-logon margin gets 30 units of top
            // padding.
            if (AppUtility.CurrentDevicePlatform.Equals("iOS") && AppUtility.IsiOSNotchDevice)
                PostLogonDefaultThemeMargin = new Thickness(0, 30, 0, 0);

            // These write shared static fields on Utility, so they also affect any other code that
            // reads them after this view model is constructed.
            Utility.actualColor = Color.FromArgb("#FFEBE7");
            Utility.randomColor = Color.FromArgb("#FAB812");
            
		}

		#endregion
		#region AVAILABLE PROPERTIES

		public ContentPage ContentPage { get; private set; }

        public ICommand KeyTappedCommand { get; private set; }

        public ICommand CancelTappedCommand { get; private set; }

        /// <summary>
        /// Called with the entered PIN, an empty string, a completion action and another empty
        /// string. ProcessKeyTapped supplies ResetPin as the completion action.
        /// </summary>
        public Action<string, string, Action, string> OnSuccess { get; private set; }

        /// <summary>
        /// Holds the PIN from the first entry. While it is empty, a full entry triggers neither the
        /// alert nor OnSuccess, and later taps return early because Pin already holds six digits.
        /// </summary>
        public string PinCodeCreated = string.Empty;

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

        /// <summary>
        /// Holds the digits entered so far, one string per key. It never grows past six because
        /// ProcessKeyTapped stops adding at that count.
        /// </summary>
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

        #endregion

        #region AVAILABLE METHODS
        private async void ProcessKeyTapped(string k)
        {
            // Once six digits are held, every tap returns here, including X and C, until ClearPin
            // empties the list.
            if (Pin.Count == 6)
                return;

            var kView = ContentPage.FindByName<Border>("i_" + k);
            switch (k)
            {
                case "X":
                    if (Pin.Count > 0)
                    {
                        // The box is restyled before the digit is removed because RemovePinStyle
                        // finds the box from Pin.Count - 1. For example, with 3 digits it resets
                        // box "2", and then the list drops to 2.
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
                        // This runs after Add, so Pin.Count - 1 is already the index of the new
                        // digit's box.
                        SetPinStyle("Pin_Entered");
                    }
                    break;
            }

            if (Pin.Count == 6)
            {
                var pinEntered = string.Join("", Pin);
                if (!string.IsNullOrEmpty(pinEntered) && !string.IsNullOrEmpty(PinCodeCreated))
                {
                    // Both sides are trimmed and then compared ordinally and case-sensitively. For
                    // example, "123456" against "123457" leads to the mismatch alert.
                    if (!pinEntered.Trim().Equals(PinCodeCreated.Trim()))
                    {
                        ShowPopUp();
                    }

                    else
                    {
                        // The loader is posted to the main thread after a 100 ms delay while
                        // OnSuccess starts on the thread pool, so the two are not ordered relative
                        // to each other.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await Task.Delay(100);
                            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);    
                        });
                        Task.Run(() =>
                        {
                            // ResetPin is passed as the completion action; when called, it hides
                            // the loader and pops this page.
                            OnSuccess.Invoke(pinEntered, "", () => ResetPin(),"");
                        });

                    }
                }
            }
        }

        /// <summary>
        /// Removes digits one at a time from the end so that RemovePinStyle can reset each box by
        /// index before the count drops. Clear then runs even when the list was already empty.
        /// </summary>
        private void ClearPin()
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
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
                await Navigation.PopAsync();
            });
        }

        /// <summary>
        /// Queues all work on the main thread. For each removed digit it applies SetPinStyle with
        /// "input_box.png" as the style key, then empties Pin and pops the page.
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
        /// Walks the children of "PinStack" and matches Border boxes by ClassId against a position
        /// string. Without clearAction the position is Pin.Count - 1, so only the box of the last
        /// digit gets pinStyle and the child after it gets "Pin_Next_Enter". For example, with 2
        /// digits box "1" becomes Pin_Entered and the next box becomes Pin_Next_Enter. With
        /// clearAction the position is the loop index, so each Border whose ClassId equals its own
        /// index is styled. Non-Border children are skipped.
        /// </summary>
        private void SetPinStyle(string pinStyle, bool clearAction = false)
        {
            StackLayout slLayout = ContentPage.FindByName<StackLayout>("PinStack");

            for (int i = 0; i < slLayout.Children.Count; i++)
            {
                var pinimageForView = slLayout.Children[i] as Border;
                Border pinImageNextView = null;
                if (i + 1 < slLayout.Children.Count)
                    pinImageNextView = slLayout.Children[i + 1] as Border;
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
        /// The matched box, parsed with Convert.ToInt16, gets "Pin_Not_Entered" when it is box 0
        /// and "Pin_Next_Enter" otherwise, and the box after it goes back to "Pin_Not_Entered". For
        /// example, with 4 digits box "3" becomes Pin_Next_Enter and box "4" becomes
        /// Pin_Not_Entered.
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
                        pinimageForView.Style = Convert.ToInt16(pinPosition) == 0
                            ? AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style
                            : AppUtility.MergedDictionaries["Styles"]["Pin_Next_Enter"] as Style;
                        if (pinImageNextView != null)
                            pinImageNextView.Style =
                                AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style;
                    }
                }
            }
        }

        /// <summary>
        /// On the main thread this clears the entry and hides any loader before awaiting the
        /// mismatch alert, so the user retries from an empty PIN.
        /// </summary>
        private void ShowPopUp()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                ClearPin();
                AppUtility.BankflexUtilityImpl?.HideLoader();
                await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(BankFlexResx.msg_wrong_new_PIN_confirm, BankFlexResx.msg_PIN_is_different, BankFlexResx.label_try_again , cp: ContentPage, fromScreen: "USER_PIN");
            });
        }
		#endregion

		#region UNAVAILABLE PROPERTIES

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
        #endregion
    }
}
