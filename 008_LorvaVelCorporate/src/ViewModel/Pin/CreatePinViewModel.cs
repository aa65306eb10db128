/*
 * Drives a six-box PIN entry keypad. Each tapped key string arrives through KeyTappedCommand: "X"
 * deletes the last digit, "C" clears all digits, and any other key is appended to Pin until it
 * holds six entries. When the sixth entry lands, the joined PIN is passed to OnSuccess along with
 * ResetPin, and the entered digits are then cleared. Box appearance is not data-bound; SetPinStyle
 * and RemovePinStyle find the Border children of the page's PinStack whose ClassId equals a digit
 * index and swap their styles. CancelTapped and ResetPin both pop the current page on the main
 * thread.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Windows.Input;
using LorvaVel.Corporate.Common;
using CommunityToolkit.Maui.Core.Extensions;

namespace LorvaVel.Corporate.ViewModel.Pin
{
    public class CreatePinViewModel : ViewModelBase
    {
        public ContentPage ContentPage { get; private set; }
        public ICommand KeyTappedCommand { get; private set; }
        public ICommand CancelTappedCommand { get; private set; }
        /// <summary>
        /// Invoked with the concatenated PIN, two empty strings, and ResetPin as a callback the
        /// receiver can use to leave this page.
        /// </summary>
        public Action<string, string, Action, string> OnSuccess { get; private set; }
        private Style _PinBoxStyle;
        private bool _IsBiometricEnabled;
        private ImageSource _BiometricImage;
        private string _PinHeaderLabel;
        private string _PinPurposeLabel;
        #region Constructor
        /// <summary>
        /// Each entry is the raw key string of one tap, and the key path keeps the count between 0
        /// and 6. The list is changed in place, so no property change is raised; the boxes are
        /// restyled directly instead.
        /// </summary>
        private IList<string> _pin = new List<string>();

        public CreatePinViewModel()
        {
            IsCompletionScreen = true;
            KeyTappedCommand = new Command<string>(ProcessKeyTapped);
            CancelTappedCommand = new Command<string>(CancelTapped);

            HeaderText = DraraRiaResx.label_create_new_pin;

            // Both Utility colours are set to the same white value whenever this view model is
            // built.
            Utility.actualColor = Color.FromArgb("#FFFFFF");
            Utility.randomColor = Color.FromArgb("#FFFFFF");
        }
        #endregion
        /// <summary>
        /// This property and the ones like it below only store a value and raise a change
        /// notification; no other member of this class reads them.
        /// </summary>
        public Style PinBoxStyle
        {
            get { return _PinBoxStyle; }
            set
            {
                _PinBoxStyle = value;
                OnPropertyChanged(nameof(PinBoxStyle));
            }
        }

        public IList<string> Pin
        {
            get => _pin;
            set
            {
                _pin = value;
                OnPropertyChanged(nameof(Pin));
            }
        }
        #region Process pin keyboard
        /// <summary>
        /// FindByName is called on ContentPage at the start of every tap, so ContentPage has to be
        /// set before any key arrives. Example: after tapping 1 through 6, the sixth tap brings
        /// Count to 6, OnSuccess receives "123456", and ClearPinData then empties the list.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            var keyBorder = ContentPage.FindByName("i_" + k) as Border;
            switch (k)
            {
                case "X":
                    if (Pin.Count > 0)
                    {
                        // Restyling runs before RemoveAt because RemovePinStyle uses Pin.Count - 1
                        // to locate the box of the digit being removed.
                        RemovePinStyle("Pin_Not_Entered");
                        Pin.RemoveAt(Pin.Count - 1);
                    }
                    break;
                case "C":
                    if (Pin.Count > 0)
                        ClearPinData();
                    break;
                default:
                    if (Pin.Count == 6)
                        return;
                    if (Pin.Count < 6)
                    {
                        Pin.Add(k);
                        // This runs after Add, so Pin.Count - 1 is the index of the new digit; for
                        // example, the third digit gives position "2".
                        SetPinStyle("Pin_Entered");
                    }
                    break;
            }
            if (Pin.Count == 6)
            {
                // OnSuccess runs before ClearPinData so that the joined string still contains all
                // six digits.
                OnSuccess(string.Join("", Pin), "", ResetPin, "");
                ClearPinData();
            }
        }
        private void ClearPin()
        {
            Pin.Clear();
        }

        /// <summary>
        /// Passed to OnSuccess as its callback; it pops this page with animation via the main
        /// thread, so the caller does not need to be on the UI thread.
        /// </summary>
        private void ResetPin()
        {
            MainThread.BeginInvokeOnMainThread(async delegate ()
            {
                await Navigation.PopAsync(true);
            });
        }


        /// <summary>
        /// The key argument is ignored. Emptying Pin and the pop both happen inside the main-thread
        /// delegate, so the page is popped only after the digits are gone.
        /// </summary>
        private async void CancelTapped(string k)
        {
            MainThread.BeginInvokeOnMainThread(async delegate ()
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
                await Navigation.PopAsync(true);
            });
        }
    
        /// <summary>
        /// Boxes are matched by ClassId, not by child order. With clearAction false, every box is
        /// compared with Pin.Count - 1, so only one box changes; with clearAction true, each box
        /// matches its own index. Example: at Count 3, box "2" gets pinStyle and the following
        /// child gets Pin_Next_Enter, marking where the next digit goes.
        /// </summary>
        private void SetPinStyle(string pinStyle, bool clearAction = false)
        {
            var pinStack = ContentPage.FindByName<StackLayout>("PinStack");

            //Loop is added to add custom Next decimal code box style
            for (int i = 0; i < pinStack.Children.Count; i++)
            {
                if (pinStack.Children[i] is Border select)
                {
                    Border selectNextView = null;
                    if (i + 1 < pinStack.Children.Count)
                    {
                        selectNextView = pinStack.Children[i + 1] as Border;
                    }
                    var position = (clearAction) ? $"{i}" : Convert.ToString(Pin.Count - 1);
                    if (select.ClassId.Equals(position))
                    {
                        // pinStyle is a key in the application resources, while the next-box style
                        // is taken from the Styles merged dictionary.
                        select.Style = Application.Current.Resources[pinStyle] as Style;
                        if (selectNextView != null)
                        {
                            selectNextView.Style = AppUtility.MergedDictionaries["Styles"]["Pin_Next_Enter"] as Style;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Called before the digit is removed, so position is the index of the last entered digit.
        /// That box becomes the next-to-enter box, or Pin_Not_Entered if it is box 0, and the box
        /// after it reverts to Pin_Not_Entered. Example: at Count 4, box "3" gets Pin_Next_Enter
        /// and box "4" gets Pin_Not_Entered.
        /// </summary>
        private void RemovePinStyle(string pinStyle, bool clearAction = false)
        {
            var pinStack = ContentPage.FindByName<StackLayout>("PinStack");


            for (int i = 0; i < pinStack.Children.Count; i++)
            {
                if (pinStack.Children[i] is Border select)
                {
                    Border selectNextView = null;
                    if (i + 1 < pinStack.Children.Count)
                    {
                        selectNextView = pinStack.Children[i + 1] as Border;
                    }
                    var position = (clearAction) ? $"{i}" : Convert.ToString(Pin.Count - 1);
                    if (select.ClassId.Equals(position))
                    {
                        select.Style = Convert.ToInt16(position) == 0 ? AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style : AppUtility.MergedDictionaries["Styles"]["Pin_Next_Enter"] as Style;
                        if (selectNextView != null)
                        {
                            selectNextView.Style = AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style;
                        }
                    }
                }
            }
        }

        public bool IsBiometricEnabled
        {
            get => _IsBiometricEnabled;
            set
            {
                _IsBiometricEnabled = value;
                OnPropertyChanged(nameof(IsBiometricEnabled));
            }
        }

        public ImageSource BiometricImage
        {
            get => _BiometricImage;
            set
            {
                _BiometricImage = value;
                OnPropertyChanged(nameof(BiometricImage));
            }
        }
        /// <summary>
        /// Removes digits from last to first, restyling before each removal, so a full clear walks
        /// the next-to-enter marker back until box 0 ends as Pin_Not_Entered.
        /// </summary>
        private void ClearPinData()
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

        public string PinHeaderLabel
        {
            get { return _PinHeaderLabel; }
            set { _PinHeaderLabel = value; OnPropertyChanged(nameof(PinHeaderLabel)); }
        }

        #endregion

        #region New properties
        public string PinPurposeLabel
        {
            get { return _PinPurposeLabel; }
            set { _PinPurposeLabel = value; OnPropertyChanged(nameof(PinPurposeLabel)); }
        }
        #endregion
    }
}
