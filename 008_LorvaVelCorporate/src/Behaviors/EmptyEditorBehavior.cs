/*
 * Keeps a CustomEditor's visibility, platform margin, validation flag and surrounding border and
 * caption label in step with its text and focus, and formats its text against an optional mask.
 * Setting Mask precomputes the fixed mask characters, which ApplyMask inserts on each text change
 * before Maxchar trims the result. The focus, unfocus and text handlers all end by calling
 * ChangeBorderColor, so the editor must sit in a layout whose parent chain that method can
 * resolve.
 */
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.Behaviors
{
    public class EmptyEditorBehavior : Behavior<CustomEditor>
    {
        private CustomEditor control;
        // Example useage
        //<Editor.Behaviors>

        //    <b:EmptyEditorBehavior x:Name="Mask"
        //                           Mask="0-XXX-XXX-XXX-X"
        //                           Maxchar="14" />
        //</Editor.Behaviors>

        public string Mask
        {
            get => _mask;
            set
            {
                _mask = value;
                SetPositions();
            }
        }
        private string _mask = "";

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

        /// <summary>
        /// Maps the index of each non-'X' mask character to that character, and is null for an
        /// empty mask, which turns masking off; "0-XXX-XXX-XXX-X" gives 0→'0', 1→'-', 5→'-', 9→'-',
        /// 13→'-'.
        /// </summary>
        private IDictionary<int, char> _positions;

        public int Maxchar
        {
            get => _maxchar;
            set
            {
                _maxchar = value;
            }
        }

        protected override void OnAttachedTo(CustomEditor bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.Focused += Bindable_Focused;
            bindable.Unfocused += Bindable_Unfocused;
            this.control = bindable;
        }

        private void Bindable_Focused(object sender, FocusEventArgs e)
        {
            if (sender is CustomEditor customEditor)
            {
                if (e.IsFocused)
                {
                    if (LorvaVel.Shared.AppUtility.CurrentDevicePlatform.Equals("Android"))
                    {
                        customEditor.Margin = new Thickness(0, 0, 0, 0);
                    }
                    else if (LorvaVel.Shared.AppUtility.CurrentDevicePlatform.Equals("iOS"))
                    {
                        customEditor.Margin = new Thickness(10, 0, 0, 0);
                    }
                    // e.IsFocused is true inside this block, so this line always makes the editor
                    // visible, and Focus() is called only if the control does not already report
                    // focus.
                    customEditor.IsVisible = !string.IsNullOrEmpty(customEditor.Text) || e.IsFocused;
                    if (customEditor.IsVisible && !customEditor.IsFocused)
                    {
                        customEditor.Focus();
                    }
                    ChangeBorderColor(customEditor);
                }

            }
        }

        private void Bindable_Unfocused(object sender, FocusEventArgs e)
        {
            if (sender is CustomEditor customEditor)
            {
                // The editor stays visible only while it holds text or the event reports focus, so
                // an empty editor is hidden once it loses focus.
                customEditor.IsVisible = !string.IsNullOrEmpty(customEditor.Text) || e.IsFocused;
                if (customEditor.IsVisible && customEditor.IsFocused)
                {
                    customEditor.Unfocus();
                }
                ChangeBorderColor(customEditor);
            }
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs evtArgs)
        {
            if (sender is CustomEditor bindable)
            {
                if (LorvaVel.Shared.AppUtility.CurrentDevicePlatform.Equals("Android"))
                {
                    bindable.Margin = new Thickness(0, 0, 0, 0);
                }
                else if (LorvaVel.Shared.AppUtility.CurrentDevicePlatform.Equals("iOS"))
                {
                    bindable.Margin = new Thickness(10, 0, 0, 0);
                }

                if ((string.IsNullOrEmpty(evtArgs.NewTextValue)) && (bindable.IsValidationRequired))
                {
                    bindable.ValidationMessgeToShow = true;
                }
                else
                {
                    bindable.ValidationMessgeToShow = false;
                }
                bindable.IsVisible = !string.IsNullOrEmpty(bindable.Text) || bindable.IsFocused;

                ChangeBorderColor(bindable);

                // Masking runs before the length cap, so inserted separators count toward Maxchar.
                // Each Text assignment here or in ApplyMask raises TextChanged again and re-enters
                // this handler, which stops once the text stops changing.
                ApplyMask(bindable);
                if (Maxchar > 0 && bindable.Text != null && bindable.Text.Length > Maxchar)
                {
                    bindable.Text = bindable.Text.Substring(0, Maxchar);
                }
            }
        }
        private void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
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

            _positions = positions;
        }

        private void ApplyMask(CustomEditor entry)
        {
            string text = entry.Text;

            if (string.IsNullOrWhiteSpace(text) || _positions == null)
            {
                return;
            }

            // Text longer than the mask loses only its last character per change, and no
            // separators are inserted on that pass; for example, 16 characters against a
            // 15-character mask become 15.
            if (text.Length > _mask.Length)
            {
                entry.Text = text.Remove(text.Length - 1);
                return;
            }

            // Trace with mask "0-XXX-XXX-XXX-X" and text "0123": index 0 already holds '0'; index
            // 1 holds '1', so '-' is inserted, giving "0-123"; index 5 lies past the 5-character
            // text and is skipped.
            foreach (var position in _positions)
            {
                if (text.Length >= position.Key + 1)
                {
                    var value = position.Value.ToString();

                    if (text.Substring(position.Key, 1) != value)
                    {
                        text = text.Insert(position.Key, value);
                    }
                }
            }

            // Comparing first avoids an assignment, and so another TextChanged, when nothing was
            // inserted.
            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }

        private void ChangeBorderColor(CustomEditor entry)
        {
            // The editor's grandparent must be a StackLayout whose first child is a Label, or the
            // cast throws. When a Border sits four parents up, its stroke becomes transparent and
            // the label gray whether or not the editor is focused.
            Border absoluteLayout = entry.Parent.Parent.Parent.Parent as Border;

            Label lbl = (Label)((StackLayout)entry.Parent.Parent).Children[0];

            if (absoluteLayout != null)
            {
                if (entry.IsFocused)
                {
                    absoluteLayout.Stroke = Colors.Transparent;
                    lbl.TextColor = Colors.Gray;
                    return;
                }
                absoluteLayout.Stroke = Colors.Transparent;
                lbl.TextColor = Colors.Gray;

            }
        }
        protected override void OnDetachingFrom(CustomEditor bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.Focused -= Bindable_Focused;
            bindable.Unfocused -= Bindable_Unfocused;
        }
    }
}
