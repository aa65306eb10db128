/*
 * Hides a CustomEditor's border error as soon as its text becomes non-empty; it never sets the
 * error visible, and clearing the text leaves the flag unchanged.
 */
using LorvaVel.Corporate.Renderer;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Behaviors
{
    public class EmptyEditorValidatorBehavior : Behavior<CustomEditor>
    {
        CustomEditor control;

        protected override void OnAttachedTo(CustomEditor bindable)
        {
            bindable.TextChanged += HandleTextChanged;

            control = bindable;
        }

        private void HandleTextChanged(object sender, TextChangedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.NewTextValue))
                ((CustomEditor)sender).IsBorderErrorVisible = false;
        }

        protected override void OnDetachingFrom(CustomEditor bindable)
        {
            bindable.TextChanged -= HandleTextChanged;
        }
    }
}
