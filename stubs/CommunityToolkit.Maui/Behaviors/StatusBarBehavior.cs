// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Behaviors): sets the
// status bar's colour and style while its page is shown. It applies them to the status-bar
// stand-in (CommunityToolkit.Maui.Core.Platform.StatusBar) when the page appears, and again when
// either value changes on the page that is showing.
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Core.Platform;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace CommunityToolkit.Maui.Behaviors
{
    public class StatusBarBehavior : BaseBehavior<Page>
    {
        public static readonly BindableProperty StatusBarColorProperty =
            BindableProperty.Create(nameof(StatusBarColor), typeof(Color), typeof(StatusBarBehavior), Colors.Black, propertyChanged: OnStatusBarChanged);

        public static readonly BindableProperty StatusBarStyleProperty =
            BindableProperty.Create(nameof(StatusBarStyle), typeof(StatusBarStyle), typeof(StatusBarBehavior), StatusBarStyle.Default, propertyChanged: OnStatusBarChanged);

        bool pageShown;

        public Color StatusBarColor
        {
            get => (Color)GetValue(StatusBarColorProperty);
            set => SetValue(StatusBarColorProperty, value);
        }

        public StatusBarStyle StatusBarStyle
        {
            get => (StatusBarStyle)GetValue(StatusBarStyleProperty);
            set => SetValue(StatusBarStyleProperty, value);
        }

        protected override void OnAttachedTo(Page bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Appearing += OnPageAppearing;
            bindable.Disappearing += OnPageDisappearing;
        }

        protected override void OnDetachingFrom(Page bindable)
        {
            bindable.Appearing -= OnPageAppearing;
            bindable.Disappearing -= OnPageDisappearing;
            pageShown = false;
            base.OnDetachingFrom(bindable);
        }

        void OnPageAppearing(object sender, EventArgs e)
        {
            pageShown = true;
            StatusBar.Apply(StatusBarColor, StatusBarStyle);
        }

        void OnPageDisappearing(object sender, EventArgs e) => pageShown = false;

        static void OnStatusBarChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var behavior = (StatusBarBehavior)bindable;
            if (behavior.pageShown)
                StatusBar.Apply(behavior.StatusBarColor, behavior.StatusBarStyle);
        }
    }
}
