/*
 * Styles a CustomEntryTransparent and enforces input rules from the string settings the control
 * holds when the behavior attaches. A mask gives two derived values: Positions, which maps each
 * literal character to its index, and RegexPattern. The class builds both values but does not read
 * them itself. Text changes update the validation flag and cut the text to Maxchar. Focus changes
 * recolour a surrounding Frame and hint Label, which are found by walking up the parent chain. On
 * unfocus, the account and promo-code callbacks run when they are assigned.
 */
using System.Text;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Behaviors
{
    public class EmptyEntryBehaviorTransparent : Behavior<CustomEntryTransparent>
    {
        /// <summary>
        /// Starts empty, so Positions and RegexPattern stay null until a mask is assigned.
        /// </summary>
        private string _mask = "";
        private string _width = "";
        CustomEntryTransparent control;

        /// <summary>
        /// Parameterless callbacks that Bindable_Unfocused invokes.
        /// </summary>
        public delegate void AccountChangeEvent();
        public delegate void PromoCodeChangeEvent();

        /// <summary>
        /// Null until a mask that is not blank is set; a later blank mask leaves the previous
        /// pattern in place.
        /// </summary>
        public string RegexPattern { get; private set; }
        public AccountChangeEvent OnAccountChangeEvent { get; set; }
        public PromoCodeChangeEvent OnPromoCodeChangeEvent { get; set; }

        /// <summary>
        /// The setter stores the value before the two builders run, because both of them read Mask.
        /// </summary>
        public string Mask
        {
            get => _mask;
            set
            {
                _mask = value;
                SetPositions();
                CreateRegexPattern();
            }
        }

        /// <summary>
        /// For mask "XXX-XX" the counts are [3,-1,2], so the pattern is "^\d{3} \d{2}$". Each
        /// literal becomes a space rather than the literal character.
        /// </summary>
        private void CreateRegexPattern()
        {
            if (string.IsNullOrWhiteSpace(Mask))
                return;

            var regexString = new StringBuilder();
            regexString.Append("^");
            foreach (var count in GetMaskCharacterCount())
            {
                regexString.Append(count == -1 ? " " : @"\d{" + count + "}");
            }
            regexString.Append("$");

            RegexPattern = regexString.ToString();
        }

        /// <summary>
        /// Each literal closes the current run of X characters and adds a -1 marker. For "(XX)"
        /// this gives [0,-1,2,-1,0].
        /// </summary>
        private List<int> GetMaskCharacterCount()
        {
            var charCount = new List<int>();

            var count = 0;
            foreach (var c in Mask)
            {
                if ('X' == c)
                    count++;

                if ('X' != c)
                {
                    charCount.Add(count);
                    count = 0;
                    charCount.Add(-1);
                }
            }
            // The final run is always added, even when it is zero, so a mask that ends in a
            // literal produces a trailing \d{0}.
            charCount.Add(count);

            return charCount;
        }

        /// <summary>
        /// Only stored; the attach step reads control.TextWidth directly and does not read this
        /// property.
        /// </summary>
        public string Width
        {
            get => _width;
            set
            {
                _width = value;
            }
        }


        /// <summary>
        /// A value of zero or less turns off truncation in HandleTextChanged.
        /// </summary>
        private int _maxchar;

        public int Maxchar
        {
            get { return _maxchar; }
            set { _maxchar = value; }
        }

        /// <summary>
        /// Handlers are subscribed first, and then the control's settings are read once. Later
        /// changes to TextMask, TextWidth or TextMaxchar are not picked up.
        /// </summary>
        protected override void OnAttachedTo(CustomEntryTransparent bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.Focused += Bindable_Focused;
            bindable.Unfocused += Bindable_Unfocused;

            control = bindable;
            if (!string.IsNullOrEmpty(control.TextMask))
            {
                Mask = control.TextMask;
            }
            if (!string.IsNullOrEmpty(control.TextWidth))
            {
                var unitToRegularDesignerValue = AppUtility.TryCastToDouble(control.TextWidth);

                control.WidthRequest = unitToRegularDesignerValue;
            }
            if (!string.IsNullOrEmpty(control.TextMaxchar))
            {
                // int.Parse throws a FormatException when TextMaxchar is not an integer.
                var maxchar = int.Parse(control.TextMaxchar);
                this.Maxchar = maxchar;
            }
            // A case-sensitive match; every other value, including null, selects the default
            // keyboard.
            if (control.KeyboardType == "Numeric")
            {
                control.Keyboard = Keyboard.Numeric;
            }
            else
            {
                control.Keyboard = Keyboard.Default;
            }
        }

        private void Bindable_Focused(object sender, FocusEventArgs e)
        {
            var entry = sender as CustomEntryTransparent;
            if (entry != null)
            {
                if (e.IsFocused)
                {

                    // The margin is reset only on Android or iOS and only when SetMarginOnFocus is
                    // true. Both branches set a zero margin.
                    if (entry.SetMarginOnFocus)
                    {
                        if (AppUtility.CurrentDevicePlatform.Equals(Device.Android))
                        {                          
                            entry.Margin = new Thickness(0, 0, 0, 0);
                        }
                        else if (AppUtility.CurrentDevicePlatform.Equals(Device.iOS))
                        {
                            entry.Margin = new Thickness(0, 0, 0, 0);
                        }
                    }
                    ChangeBorderColor(entry);
                }
            }
        }

        /// <summary>
        /// The border is recoloured first, then the account callback runs, then the promo-code
        /// callback. Each callback is skipped when it is null.
        /// </summary>
        private void Bindable_Unfocused(object sender, FocusEventArgs e)
        {
            var entry = sender as CustomEntryTransparent;
            if (entry != null)
            {
                ChangeBorderColor(entry);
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
            var entry = sender as CustomEntryTransparent;
            if (entry != null)
            {

                switch (AppUtility.CurrentDevicePlatform)
                {
                    case Device.Android:
                        entry.Margin = !string.IsNullOrEmpty(e.NewTextValue) ? new Thickness(0, 0, 0, 0) : new Thickness(0, 0, 0, 0);
                        break;
                    case Device.iOS:
                        entry.Margin = string.IsNullOrEmpty(e.NewTextValue) ? new Thickness(0, 0, 0, 0) : new Thickness(0, 0, 0, 0);
                        break;
                }

                // The flag is true only when the new text is empty and the entry requires
                // validation.
                entry.ValidationMessgeToShow = string.IsNullOrEmpty(e.NewTextValue) && entry.IsValidationRequired;
                ChangeBorderColor(entry);

                // Truncation reads entry.Text, not e.NewTextValue. Assigning Text raises
                // TextChanged again. With Maxchar 4, "12345" becomes "1234", and the second pass
                // finds the length equal to Maxchar and stops.
                if (Maxchar > 0)
                {
                    if (!String.IsNullOrEmpty(entry.Text))
                    {
                        if (entry.Text.Length > Maxchar)
                        {
                            entry.Text = entry.Text.Substring(0, Maxchar);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Expects a fixed visual tree: a Frame five levels up, or else four, and a StackLayout
        /// three levels up, or else two, whose first child is a StackLayout whose first child is
        /// the hint Label. A different tree throws an InvalidCastException or a
        /// NullReferenceException, and the label is resolved even when no Frame is found. Both
        /// focus states apply a transparent border and a gray hint.
        /// </summary>
        private void ChangeBorderColor(CustomEntryTransparent entry)
        {
            Frame frame = null;
            if (entry.Parent.Parent.Parent.Parent.Parent != null && entry.Parent.Parent.Parent.Parent.Parent is Frame)
            {
                frame = entry.Parent.Parent.Parent.Parent.Parent as Frame;
            }
            else
            {
                frame = entry.Parent.Parent.Parent.Parent as Frame;
            }

            StackLayout stackLayout = null;
            if (entry.Parent.Parent.Parent != null && entry.Parent.Parent.Parent is StackLayout)
            {
                stackLayout = entry.Parent.Parent.Parent as StackLayout;
            }
            else
            {
                stackLayout = entry.Parent.Parent as StackLayout;
            }
            var hintText = (Label)((StackLayout)stackLayout.Children[0]).Children[0];
            if (frame != null)
            {
                if (entry.IsFocused)
                {
                    frame.BorderColor = Colors.Transparent;
                    hintText.TextColor = Colors.Gray;
                }
                else
                {
                    frame.BorderColor = Colors.Transparent;
                    hintText.TextColor = Colors.Gray;
                }
            }
        }

        /// <summary>
        /// For "XXX-XX" this gives {3:'-'}. Indexes are unique, so Add never sees a duplicate key.
        /// </summary>
        private void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                Positions = null;
                return;
            }

            Dictionary<int, char> postDictionary = new Dictionary<int, char>();
            for (int i = 0; i < Mask.Length; i++)
            {
                if (Mask[i] != 'X')
                {
                    postDictionary.Add(i, Mask[i]);
                }
            }

            Positions = postDictionary;
        }

        /// <summary>
        /// Null when the mask is empty.
        /// </summary>
        public IDictionary<int, char> Positions;

        /// <summary>
        /// Removes the three handlers; the control field keeps its reference.
        /// </summary>
        protected override void OnDetachingFrom(CustomEntryTransparent bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.Focused -= Bindable_Focused;
            bindable.Unfocused -= Bindable_Unfocused;

        }
    }
}
