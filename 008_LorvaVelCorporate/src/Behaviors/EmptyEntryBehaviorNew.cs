/*
 * Configures a CustomEntry from its TextMask, TextWidth, TextMaxchar and KeyboardType values when
 * attached, then watches its focus and text. Setting Mask builds a map of fixed mask characters
 * and a regex pattern, both public for callers. Text changes update the validation flag and the
 * surrounding Frame and label through ChangeBorderColor, and trim text longer than Maxchar on the
 * main thread. Losing focus also raises the optional account and promo code callbacks.
 */
using LorvaVel.Corporate.CustomControl;
using System.Text;

namespace LorvaVel.Corporate.Behaviors
{
    public class EmptyEntryBehaviorNew : Behavior<CustomEntry>
    {
        private CustomEntry control;
        public delegate void AccountChangeEvent();
        public AccountChangeEvent OnAccountChangeEvent { get; set; }
         
        public delegate void PromoCodeChangeEvent();
        public PromoCodeChangeEvent OnPromoCodeChangeEvent { get; set; }
         
        // Example useage for Entry

        //<Entry.Behaviors>

        //    <b:EmptyEntryBehaviorNew Mask="0-XXX-XXX-XXX-X"
        //                              Maxchar="14" />
        //</Entry.Behaviors>


        public string Mask
        {
            get => _mask;
            set
            {
                _mask = value;
                SetPositions();
                // Both derived values are rebuilt on each assignment. An empty mask sets Positions
                // to null but leaves the previous RegexPattern in place.
                CreateRegexPattern();
            }
        }
        private string _mask = "";

        public IDictionary<int, char> Positions;

        public string RegexPattern { get; private set; }

        /// <summary>
        /// Each run of 'X' becomes \d{n} and each other mask character a single space; for example,
        /// mask "XXX-XX" gives counts [3, -1, 2] and the pattern ^\d{3} \d{2}$.
        /// </summary>
        private void CreateRegexPattern()
        {
            if (string.IsNullOrWhiteSpace(Mask))
            {
                return;
            }

            StringBuilder builder = new StringBuilder();

            builder.Append("^");

            foreach (var sectionCount in GetMaskCharacterCount())
            {
                builder.Append(sectionCount == -1 ? " " : @"\d{" + sectionCount + "}");
            }

            builder.Append("$");

            RegexPattern = builder.ToString();
        }

        /// <summary>
        /// Returns digit-run lengths, with -1 for every non-'X' character. A leading or doubled
        /// separator yields a zero count, so "0-XX" gives [0, -1, 0, -1, 2], and a trailing
        /// separator ends the list with 0.
        /// </summary>
        private List<int> GetMaskCharacterCount()
        {
            var sectionListCount = new List<int>();
            int charCount = 0;

            foreach (var c in Mask)
            {
                switch (c)
                {
                    case 'X':
                        charCount++;
                        break;
                    default:
                        sectionListCount.Add(charCount);
                        charCount = 0;
                        sectionListCount.Add(-1); // -1 to represent non digit characters (separators)
                        break;
                }
            }
            sectionListCount.Add(charCount);

            return sectionListCount;
        }


        public string Width
        {
            get => _width;
            set
            {
                _width = value;
            }
        }
        private string _width = "";

        private int _maxchar;

        public int Maxchar
        {
            get => _maxchar;
            set
            {
                _maxchar = value;
            }
        }

        protected override void OnAttachedTo(CustomEntry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.Focused += Bindable_Focused;
            bindable.Unfocused += Bindable_Unfocused;
            this.control = bindable;
            if (!string.IsNullOrEmpty(this.control.TextMask))
            {
                this.Mask = this.control.TextMask;
            }
            if (!string.IsNullOrEmpty(this.control.TextWidth))
            {
                var v = Shared.AppUtility.TryCastToDouble(this.control.TextWidth);
                this.control.WidthRequest = v;
            }
            if (!string.IsNullOrEmpty(this.control.TextMaxchar))
            {
                // int.Parse throws FormatException on non-numeric TextMaxchar, and the exception
                // leaves OnAttachedTo after the handlers are already subscribed.
                var v = int.Parse(this.control.TextMaxchar);
                this.Maxchar = v;
            }
            // The comparison is exact and case-sensitive, so any other value, including null,
            // selects the default keyboard.
            if (this.control.KeyboardType == "Numeric")
            {
                this.control.Keyboard = Keyboard.Numeric;
            }
            else
            {
                this.control.Keyboard = Keyboard.Default;
            }
        }

        private void Bindable_Focused(object sender, FocusEventArgs e)
        {
            if (sender is CustomEntry bindable)
            {
                if (e.IsFocused)
                {
                    // The margin is reset only when the control opts in through SetMarginOnFocus,
                    // and only on Android or iOS; both platforms get zero.
                    if (bindable.SetMarginOnFocus)
                    {
                        if (LorvaVel.Shared.AppUtility.CurrentDevicePlatform.Equals("Android"))
                        {
                            bindable.Margin = new Thickness(0, 0, 0, 0);
                        }
                        else if (LorvaVel.Shared.AppUtility.CurrentDevicePlatform.Equals("iOS"))
                        {
                            bindable.Margin = new Thickness(0, 0, 0, 0);
                        }
                    }

                    ChangeBorderColor(bindable);
                }
            }
        }

        private void Bindable_Unfocused(object sender, FocusEventArgs e)
        {
            if (sender is CustomEntry bindable)
            {
                ChangeBorderColor(bindable);

                // When set, each callback runs on every unfocus, after the border update, whether
                // or not the text changed.
                if (OnAccountChangeEvent != null)
                {
                    OnAccountChangeEvent();
                }
                if (OnPromoCodeChangeEvent != null)
                {
                    OnPromoCodeChangeEvent();
                }
            }
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is CustomEntry ce)
            {
                switch (LorvaVel.Shared.AppUtility.CurrentDevicePlatform)
                {
                    case "Android":
                        // Both branches assign a zero margin, so on Android and iOS every text
                        // change clears a margin set elsewhere; other platforms keep theirs.
                        ce.Margin = string.IsNullOrEmpty(e.NewTextValue) ? new Thickness(0, 0, 0, 0) : new Thickness(0, 0, 0, 0);
                        break;
                    case "iOS":
                        ce.Margin = string.IsNullOrEmpty(e.NewTextValue) ? new Thickness(0, 0, 0, 0) : new Thickness(0, 0, 0, 0);
                        break;
                }

                if ((string.IsNullOrEmpty(e.NewTextValue)) && (ce.IsValidationRequired))
                {
                    ce.ValidationMessgeToShow = true;
                }
                else
                {
                    ce.ValidationMessgeToShow = false;
                }
              
                ChangeBorderColor(ce);

                if (Maxchar > 0 && !string.IsNullOrEmpty(ce.Text) && ce.Text.Length > Maxchar)
                {
                    // The trim is posted to the main thread and reads Text when it runs, so it
                    // happens after this handler returns. The assignment raises TextChanged again,
                    // which then finds the length within Maxchar; for example, 15 characters with
                    // Maxchar 14 become the first 14.
                    MainThread.BeginInvokeOnMainThread(() => ce.Text = ce.Text.Substring(0, Maxchar));
                }
            }
        }

        private void ChangeBorderColor(CustomEntry entry)
        {
            Frame? absoluteLayout = null;
            // Looks for the Frame five parents up and falls back to four. It looks for the
            // StackLayout three up and falls back to two. The label is the first child of that
            // StackLayout's first child, and a layout that does not match throws on a cast or a
            // null parent.
            if (entry.Parent.Parent.Parent.Parent.Parent != null && entry.Parent.Parent.Parent.Parent.Parent is Frame)
            {
                absoluteLayout = entry.Parent.Parent.Parent.Parent.Parent as Frame;
            }
            else
            {
                absoluteLayout = entry.Parent.Parent.Parent.Parent as Frame;
            }
            StackLayout? parentStackLayout = null;
            if (entry.Parent.Parent.Parent != null && entry.Parent.Parent.Parent is StackLayout)
            {
                parentStackLayout = entry.Parent.Parent.Parent as StackLayout;
            }
            else
            {
                parentStackLayout = entry.Parent.Parent as StackLayout;
            }
            Label lbl = (Label)((StackLayout)parentStackLayout.Children[0]).Children[0];

            if (absoluteLayout != null)
            {
                if (entry.IsFocused)
                {
                    absoluteLayout.BorderColor = Colors.Transparent;
                    lbl.TextColor = Colors.Gray;
                    return;
                }
                absoluteLayout.BorderColor = Colors.Transparent;
                lbl.TextColor = Colors.Gray;
            }
        }

        /// <summary>
        /// Maps each non-'X' mask index to its character; for example, "0-XX" gives {0:'0', 1:'-'}.
        /// </summary>
        private void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                Positions = null;
                return;
            }

            var positions = new Dictionary<int, char>();
            for (int i = 0; i < Mask.Length; i++)
            {
                if (Mask[i] != 'X')
                {
                    positions.Add(i, Mask[i]);
                }
            }

            Positions = positions;
        }

        protected override void OnDetachingFrom(CustomEntry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.Focused -= Bindable_Focused;
            bindable.Unfocused -= Bindable_Unfocused;
        }
    }
}
