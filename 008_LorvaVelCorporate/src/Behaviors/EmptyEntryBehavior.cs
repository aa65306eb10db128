/*
 * Drives a CustomEntry's floating field label, top margin and validation flag, and the border of
 * the Frame three parents up, from its focus and text events. Focusing moves the entry to a -10
 * top margin and shows the label, and unfocusing keeps the label only when text remains. Every
 * text change resets margin, label and validation state, so it overrides what focus set.
 */
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.Behaviors
{
    public class EmptyEntryBehavior : Behavior<CustomEntry>
    {
        private CustomEntry control;

        protected override void OnAttachedTo(CustomEntry bindable)
        {
            bindable.TextChanged += HandleTextChanged;
            bindable.Focused += Bindable_Focused;
            bindable.Unfocused += Bindable_Unfocused;
            this.control = bindable;
        }

        private void Bindable_Focused(object sender, FocusEventArgs e)
        {
            if (sender is CustomEntry bindable)
            {
                // A non-Frame ancestor here gives null and the border step is skipped, but a
                // missing first or second parent throws.
                Frame absoluteLayout = bindable.Parent.Parent.Parent as Frame;

                if (e.IsFocused)
                {
                    if (absoluteLayout != null)
                    {
                        absoluteLayout.BorderColor = Colors.Transparent;
                    }
                    bindable.Margin = new Thickness(0, -10, 0, 0);
                    bindable.IsFieldLabelVisible = true;

                }
            }
        }

        private void Bindable_Unfocused(object sender, FocusEventArgs e)
        {
            if (sender is CustomEntry bindable)
            {
                Frame absoluteLayout = bindable.Parent.Parent.Parent as Frame;

                if (!e.IsFocused)
                {
                    if (absoluteLayout != null)
                    {
                        absoluteLayout.BorderColor = Colors.Transparent;
                    }
                    if (string.IsNullOrEmpty(bindable.Text))
                    {
                        bindable.IsFieldLabelVisible = false;
                    }
                    else
                    {
                        bindable.IsFieldLabelVisible = true;
                    }

                }
            }
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs evtArgs)
        {
            if (sender is CustomEntry bindable)
            {
                if (string.IsNullOrEmpty(evtArgs.NewTextValue))
                {
                    // Empty text uses a -10 top margin and any text uses -5, so typing the first
                    // character moves the entry down from -10 to -5.
                    bindable.Margin = new Thickness(0, -10, 0, 0);
                }
                else
                {
                    bindable.Margin = new Thickness(0, -5, 0, 0);
                }

                // After a text change, only dropdown controls with text keep the field label.
                // Every other entry hides it here, even while focused, until the next unfocus.
                if ((bindable.IsDropDownControl) && !string.IsNullOrEmpty(evtArgs.NewTextValue))
                {
                    bindable.IsFieldLabelVisible = true;
                }
                else
                {
                    bindable.IsFieldLabelVisible = false;
                }
                // The validation message shows only when the new text is empty and the control
                // requires validation.
                if ((string.IsNullOrEmpty(evtArgs.NewTextValue)) && (bindable.IsValidationRequired))
                {
                    bindable.ValidationMessgeToShow = true;
                }
                else
                {
                    bindable.ValidationMessgeToShow = false;
                }
            }


        }
        protected override void OnDetachingFrom(CustomEntry bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
            bindable.Focused -= Bindable_Focused;
            bindable.Unfocused -= Bindable_Unfocused;
        }
    }
}
