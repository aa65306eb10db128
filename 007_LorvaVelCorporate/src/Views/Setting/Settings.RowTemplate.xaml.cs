/*
 * Builds the visual for one settings row in code: a container holding a two-column grid, with an
 * icon on the left and a read-only text field on the right. The icon and text are bound to ROIcon
 * and ROLabel on whatever binding context the row receives. Sizes, colours and styles are looked
 * up by key in the application resources and cast, so each key must exist and hold a double or
 * Color.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Setting;
using CommunityToolkit.Maui.Core.Extensions;
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.Views.Setting
{
    public partial class Settings : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Creates a new element tree on every call, so each row gets its own controls rather than
        /// sharing instances.
        /// </summary>
        object LoadDataTemplate()
        {
            StackLayout ROStack = new StackLayout()
            {
                ClassId = "ROStack",
                HeightRequest = ((double)Application.Current.Resources["Size60"]),
                BackgroundColor = (Color)Application.Current.Resources["whiteTwo"],
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };
            // Values set in the initializer are local values, so they take precedence over any
            // matching setters in this dynamically resolved style.
            ROStack.SetDynamicResource(VisualElement.StyleProperty, "StacklayoutInnerStyle");
            Grid Inner_Grid = new Grid()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
            };
            Inner_Grid.SetDynamicResource(VisualElement.StyleProperty, "Inner_Grid");

            Inner_Grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The first column has a fixed width from Size50 and holds the icon; the star column
            // takes all remaining width for the text.
            Inner_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = ((double)Application.Current.Resources["Size50"]) });
            Inner_Grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            Image Icon = new Image()
            {
                WidthRequest = ((double)Application.Current.Resources["Size30"]),
                Margin = new Thickness(6,0,0,0),
            };
            Grid.SetRow(Icon, 0);
            Grid.SetColumn(Icon, 0);
            Icon.SetBinding(Image.SourceProperty, new Binding("ROIcon", BindingMode.TwoWay));
            Icon.VerticalOptions = LayoutOptions.CenterAndExpand;
            Icon.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
            Inner_Grid.Children.Add(Icon);

            StackLayout LabelView = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = ((double)Application.Current.Resources["Size60"]),
            };
            Grid.SetRow(LabelView, 0);
            Grid.SetColumn(LabelView, 1);
            // Disabling the entry shows the bound text but stops the user from editing it.
            CustomEntry ROLabel = new CustomEntry()
            {
                BackgroundColor = (Color)Application.Current.Resources["whiteTwo"],
                IsEnabled = false,
                TextColor = new Color(0f, 0f, 0f, 1f),
                VerticalOptions = LayoutOptions.CenterAndExpand,
            };
            Grid.SetRow(ROLabel, 0);
            Grid.SetColumn(ROLabel, 0);
            ROLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");

            // No source is set, so the path resolves against the binding context inherited from
            // the row.
            ROLabel.SetBinding(Entry.TextProperty, new Binding("ROLabel", BindingMode.TwoWay));
            LabelView.Children.Add(ROLabel);
            Inner_Grid.Children.Add(LabelView);
            ROStack.Children.Add(Inner_Grid);
            return ROStack;
        }
    }
}
