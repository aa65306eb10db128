// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Behaviors): the base of the
// toolkit's behaviours. A MAUI behaviour does not take its view's BindingContext, so unless the
// caller gives the behaviour a BindingContext (or binds it) itself, it follows the view's.
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Behaviors
{
    public abstract class BaseBehavior<TView> : Behavior<TView> where TView : VisualElement
    {
        bool followsView;

        protected TView View { get; private set; }

        protected override void OnAttachedTo(TView bindable)
        {
            base.OnAttachedTo(bindable);
            View = bindable;
            followsView = !IsSet(BindingContextProperty);
            if (followsView)
            {
                BindingContext = bindable.BindingContext;
                bindable.BindingContextChanged += OnViewBindingContextChanged;
            }
        }

        protected override void OnDetachingFrom(TView bindable)
        {
            if (followsView)
            {
                bindable.BindingContextChanged -= OnViewBindingContextChanged;
                ClearValue(BindingContextProperty);
            }
            View = null;
            base.OnDetachingFrom(bindable);
        }

        void OnViewBindingContextChanged(object sender, EventArgs e) => BindingContext = View?.BindingContext;
    }
}
