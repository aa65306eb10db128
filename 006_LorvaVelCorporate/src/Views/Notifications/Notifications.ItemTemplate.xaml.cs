using LorvaVel.Corporate.ViewModel.Notifications;
using LorvaVel.Shared.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
namespace LorvaVel.Corporate.Views.Notifications;

#if NOTIFICATIONS_REPEATS // repeats Notifications.xaml.cs's attribute
[XamlCompilation(XamlCompilationOptions.Compile)]
#endif
public partial class Notifications : ContentPage, IQueryAttributable
{
    public bool NotificationSeen { get; set; }

#if NOTIFICATIONS_REPEATS // repeats Notifications.Layout's constructor, which also hides the navigation bars
    public Notifications()
    {
        InitializeComponent();
    }
#endif

    /// <summary>
    /// Each read of this property builds a fresh DataTemplate; every cell it produces comes from
    /// CreateNotificationCell, which wires its own tap handler.
    /// </summary>
    private DataTemplate NotificationItemTemplate => new DataTemplate(CreateNotificationCell);

    /// <summary>
    /// Builds one card: a three-column grid with a 60-wide icon column, a star-sized text column
    /// taking the remainder, and a 40-wide column for the unseen dot. On a 400-wide grid the text
    /// gets 300.
    /// </summary>
    private object CreateNotificationCell()
    {
        var container = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0),
            Spacing = 0,
            BackgroundColor = Colors.Transparent
        };
        var tapGesture = new TapGestureRecognizer();
        // The tap is caught on the outer container rather than the card, so the 5–6 unit margin
        // around the card also opens the notification.
        tapGesture.Tapped += NotificationList_ItemTapped;
        container.GestureRecognizers.Add(tapGesture);

        var card = new Border
        {
            Padding = new Thickness(5, 5, 5, 5),
            Margin = new Thickness(5, 6, 5, 5),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.White,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)),
                Offset = new Point(0, 5),
                Radius = 10f,
                Opacity = 0.3f
            }
        };

        var grid = new Grid
        {
            BackgroundColor = Colors.White,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Padding = new Thickness(0, 10, 0, 0)
        };
        grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });

        var iconStack = new StackLayout
        {
            BackgroundColor = Colors.Transparent,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(iconStack, 0);
        Grid.SetColumn(iconStack, 0);

        var icon = new Image
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Center
        };
        icon.SetDynamicResource(VisualElement.StyleProperty, "ImageIconNav");
        var iconSource = new FontImageSource { FontFamily = "DALNEVANFontIcon" };
        iconSource.SetBinding(FontImageSource.GlyphProperty, "icon");
        // Static resources are resolved once, when the cell is built; later changes to these keys
        // do not reach existing cells. A missing key sets the color to null.
        iconSource.SetValue(FontImageSource.ColorProperty, GetStaticResource("lightBlueNotification"));
        icon.Source = iconSource;
        iconStack.Children.Add(icon);
        grid.Children.Add(iconStack);

        var textStack = new StackLayout
        {
            Spacing = 8,
            Orientation = StackOrientation.Vertical,
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(textStack, 0);
        Grid.SetColumn(textStack, 1);

        var titleLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            VerticalTextAlignment = TextAlignment.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        // Title and description bind only the English fields, whatever language the app is using.
        titleLabel.SetBinding(Label.TextProperty, "TitleEn");
        // Style and font size use dynamic resources, so they follow later theme or resource
        // changes, unlike the colors set from static lookups.
        titleLabel.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Button/Button1");
        titleLabel.SetValue(Label.TextColorProperty, GetStaticResource("black"));
        textStack.Children.Add(titleLabel);

        var descriptionLabel = new Label
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            LineBreakMode = LineBreakMode.WordWrap,
            LineHeight = 1.1,
            VerticalOptions = LayoutOptions.Start,
            VerticalTextAlignment = TextAlignment.Start,
            TextType = TextType.Html
        };
        descriptionLabel.SetBinding(Label.TextProperty, "DescriptionEn");
        descriptionLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        descriptionLabel.SetDynamicResource(Label.FontSizeProperty, "Size14");
        descriptionLabel.SetValue(Label.TextColorProperty, GetStaticResource("greyishBrown"));
        textStack.Children.Add(descriptionLabel);
        grid.Children.Add(textStack);

        var seenStack = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        Grid.SetRow(seenStack, 0);
        Grid.SetColumn(seenStack, 2);

        var unseenDot = new Border
        {
            HeightRequest = 8,
            WidthRequest = 8,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Start,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(4) }
        };
        // The dot shows only while IsSeen is false, through the negating converter; if that
        // converter key is missing, the cast yields null and the dot follows IsSeen directly,
        // showing only for seen items.
        unseenDot.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("IsSeen", converter: GetStaticResource("negateBooleanConverter") as IValueConverter));
        unseenDot.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("softBlue"));
        seenStack.Children.Add(unseenDot);
        grid.Children.Add(seenStack);

        card.Content = grid;
        container.Children.Add(card);

        // A ViewCell wrapper is returned, so this template suits ListView-style cells and not a
        // CollectionView.
        return new ViewCell { View = container };
    }

    /// <summary>
    /// Looks a key up in this page's resources first, then the application's, so a page-level entry
    /// overrides an app-wide one with the same key; returns null when neither has it or
    /// Application.Current is null.
    /// </summary>
    private object GetStaticResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
