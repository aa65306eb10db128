/*
 * Manages the look of an OtpEntry across focus and text changes. On focus, the Frame three parents
 * up gets the "softBlue" colour from the merged "Colors" dictionary, the margin becomes -10 and
 * the field label is shown. On unfocus, the border becomes transparent and the label stays only
 * while text remains. A text change sets the margin to -10 when the text is empty or -5 otherwise,
 * and it shows the label only for drop-down controls that have text. For an entry that is not a
 * drop-down, the first keystroke therefore hides the label that focus showed.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Behaviors
{
    public class OtpEntryBehavior : Behavior<OtpEntry>
    {
        OtpEntry control;

        protected override void OnAttachedTo(OtpEntry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.Focused += Bindable_Focused;
            bindable.Unfocused += Bindable_Unfocused;

            control = bindable;
        }

        private void Bindable_Focused(object sender, FocusEventArgs e)
        {
            var entry = sender as OtpEntry;

            if (entry != null)
            {
                // Border styling is skipped when the third ancestor is not a Frame, but the margin
                // and label still change.
                var boxView = entry.Parent.Parent.Parent as Frame;

                if (e.IsFocused)
                {
                    if (boxView != null)
                    {
                        boxView.BorderColor = (Color)AppUtility.MergedDictionaries["Colors"]["softBlue"];
                    }

                    entry.Margin = new Thickness(0, -10, 0, 0);
                    entry.IsFieldLabelVisible = true;
                }
            }
        }

        private void Bindable_Unfocused(object sender, FocusEventArgs e)
        {
            var entry = sender as OtpEntry;

            if (entry != null)
            {              
                var boxView = entry.Parent.Parent.Parent as Frame;

                if (!e.IsFocused)
                {
                    if (boxView != null)
                    {
                        boxView.BorderColor = Colors.Transparent;
                    }

                    entry.IsFieldLabelVisible = !string.IsNullOrEmpty(entry.Text);
                }
            }
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs evtArgs)
        {
            var entry = sender as OtpEntry;

            if (entry != null)
            {
                entry.Margin = string.IsNullOrEmpty(evtArgs.NewTextValue) ? new Thickness(0, -10, 0, 0) : new Thickness(0, -5, 0, 0);

                entry.IsFieldLabelVisible = entry.IsDropDownControl && !string.IsNullOrEmpty(evtArgs.NewTextValue);
                // True only when the new text is empty and the entry requires validation.
                entry.ValidationMessgeToShow = string.IsNullOrEmpty(evtArgs.NewTextValue) && entry.IsValidationRequired;
            }
        }

        /// <summary>
        /// Removes the three handlers; the stored control reference is kept.
        /// </summary>
        protected override void OnDetachingFrom(OtpEntry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.Focused -= Bindable_Focused;
            bindable.Unfocused -= Bindable_Unfocused;
        }
    }
}
