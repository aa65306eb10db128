// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Views): a header that shows
// or hides its content (the view's Content) when tapped. Direction Up puts the content above the
// header. Header and content are laid out by the view's control template.
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Views
{
    public class Expander : ContentView
    {
        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay, propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty DirectionProperty =
            BindableProperty.Create(nameof(Direction), typeof(ExpandDirection), typeof(Expander), ExpandDirection.Down, propertyChanged: OnLayoutChanged);

        readonly VerticalStackLayout layout = new();
        readonly ContentView headerHost = new();
        readonly ContentPresenter body = new();

        public Expander()
        {
            var tap = new TapGestureRecognizer();
            tap.Tapped += (_, _) => IsExpanded = !IsExpanded;
            headerHost.GestureRecognizers.Add(tap);
            ControlTemplate = new ControlTemplate(() => layout);
            Arrange();
        }

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        public ExpandDirection Direction
        {
            get => (ExpandDirection)GetValue(DirectionProperty);
            set => SetValue(DirectionProperty, value);
        }

        void Arrange()
        {
            headerHost.Content = Header;
            body.IsVisible = IsExpanded;
            layout.Children.Clear();
            if (Direction == ExpandDirection.Up)
                layout.Children.Add(body);
            layout.Children.Add(headerHost);
            if (Direction == ExpandDirection.Down)
                layout.Children.Add(body);
        }

        static void OnLayoutChanged(BindableObject bindable, object oldValue, object newValue) => ((Expander)bindable).Arrange();
    }
}
