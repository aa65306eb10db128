/*
 * Registers, once for the whole app, a hook on every ItemsView handler, and builds in code the
 * control template for the post-logon header. The hook waits for each view's handler to be set,
 * then reapplies the EmptyView mapping whenever that view is unloaded. The template stacks a
 * colored top strip, a one-row header grid (back icon, title, notification badge) and a
 * ContentPresenter for the page's own content. Every binding reads from the templated page's
 * BindingContext, so the page's view model supplies the header's colors, texts, count and back
 * action.
 */
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Controls.Shapes;

namespace ValtaVik.Mobile
{
    public partial class App : Application
    {
        /// <summary>
        /// Runs once before App is first used, so the appended mapping applies to every ItemsView
        /// handler created afterwards, not just ones inside this template.
        /// </summary>
        static App()
        {
            Microsoft.Maui.Handlers.ItemsViewHandler.Mapper.AppendToMapping("ItemsView", (h, v) =>
            {
                // Subscribing inside HandlerChanged defers the Unloaded hookup until the view has
                // a handler attached.
                v.HandlerChanged += (sender, e) =>
                {
                    ((ItemsView)sender).Unloaded += (s, e) =>
                    {
                        // On unload, the handler captured when the mapping ran re-runs its
                        // EmptyView mapping for this view.
                        h.UpdateValue(nameof(Microsoft.Maui.Controls.ItemsView.EmptyView));
                    };
                };

            });
        }

        /// <summary>
        /// MAUI calls the factory each time the template is applied, so every page using it gets
        /// its own freshly built element tree.
        /// </summary>
        private ControlTemplate CreatePostLogonDefaultThemeTemplate()
        {
            return new ControlTemplate(LoadPostLogonDefaultTheme);
        }

        private object LoadPostLogonDefaultTheme()
        {
            // Binds relative to the templated parent, so a path like "BindingContext.HeaderText"
            // resolves against the hosting page's view model rather than the element's own
            // context.
            static Binding FromTemplate(string path) => new Binding(path, source: RelativeBindingSource.TemplatedParent);

            var rootLayout = new StackLayout
            {
                Spacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            // The view model's PostLogonDefaultThemeMargin value is applied as padding around the
            // whole template.
            rootLayout.SetBinding(Layout.PaddingProperty, FromTemplate("BindingContext.PostLogonDefaultThemeMargin"));

            // Gives this template instance its own name scope so the registered
            // "SLPostLogonDefaultTheme" name can be looked up per instance without clashing across
            // pages.
            var nameScope = new NameScope();
            NameScope.SetNameScope(rootLayout, nameScope);

            var topStrip = new BoxView
            {
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            topStrip.SetBinding(VisualElement.BackgroundColorProperty, FromTemplate("BindingContext.NavigationBackgroundColor"));
            rootLayout.Children.Add(topStrip);

            var themeLayout = new StackLayout
            {
                StyleId = "SLPostLogonDefaultTheme"
            };
            ((INameScope)nameScope).RegisterName("SLPostLogonDefaultTheme", themeLayout);
            // Dynamic resource keeps the style live if the resource entry is replaced; the local
            // values set next take precedence over matching style setters.
            themeLayout.SetDynamicResource(VisualElement.StyleProperty, "Logon_Bar_Stacklayout");
            themeLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            themeLayout.VerticalOptions = LayoutOptions.Start;
            themeLayout.Spacing = 0;
            themeLayout.Padding = new Thickness(0);
            themeLayout.Margin = new Thickness(0);

            var headerGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            // Row height and first column width come from the app's "Size50" and "Size40"
            // resources, which must exist and convert to double.
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(Convert.ToDouble(Resources["Size50"])) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(Convert.ToDouble(Resources["Size40"])) });
            // The two star columns split the width left after the 40-unit column equally between
            // title and notification area.
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var backContainer = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(backContainer, 0);
            Grid.SetColumn(backContainer, 0);

            var backLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start
            };
            var backTap = new TapGestureRecognizer();
            // The Tapped handler receives the bound NavigationAction as the event's parameter, so
            // the view model decides what the back tap does.
            backTap.Tapped += BackButtonTransparentCommand;
            backTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, FromTemplate("BindingContext.NavigationAction"));
            backLayout.GestureRecognizers.Add(backTap);

            // The margin resource is cast directly, so "NotiTlt" must hold a Thickness or this
            // throws.
            var backImage = new Image
            {
                Margin = (Thickness)Resources["NotiTlt"]
            };
            backImage.SetDynamicResource(VisualElement.HeightRequestProperty, "Size24");
            backImage.SetDynamicResource(VisualElement.WidthRequestProperty, "Size24");
            // The back icon is a glyph from the icon font, drawn in fixed white regardless of
            // NavigationTextColor.
            backImage.Source = new FontImageSource
            {
                Glyph = "&",
                Color = Colors.White,
                FontFamily = "LANVANORIcon"
            };
            backLayout.Children.Add(backImage);
            backContainer.Children.Add(backLayout);
            headerGrid.Children.Add(backContainer);

            var titleLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(titleLayout, 0);
            Grid.SetColumn(titleLayout, 1);

            var titleLabel = new Label
            {
                Margin = (Thickness)Resources["NotiRed"]
            };
            // Title text and color both follow the view model, and tail truncation keeps long
            // titles to one line inside its star column.
            titleLabel.SetBinding(Label.TextProperty, FromTemplate("BindingContext.HeaderText"));
            titleLabel.SetDynamicResource(VisualElement.StyleProperty, "Custom_Navigation_Header_Text_Label");
            titleLabel.SetBinding(Label.TextColorProperty, FromTemplate("BindingContext.NavigationTextColor"));
            titleLabel.LineBreakMode = LineBreakMode.TailTruncation;
            titleLayout.Children.Add(titleLabel);
            headerGrid.Children.Add(titleLayout);

            var notificationLayout = new StackLayout
            {
                Spacing = 0,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 0, 10, 0),
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(notificationLayout, 0);
            Grid.SetColumn(notificationLayout, 2);
            // Hides the whole notification area, badge included, when the view model reports there
            // is no count to show.
            notificationLayout.SetBinding(VisualElement.IsVisibleProperty, FromTemplate("BindingContext.IsNotificationCountToShow"));

            var notificationBadge = new Border();
            Grid.SetRow(notificationBadge, 0);
            Grid.SetColumn(notificationBadge, 0);
            // Badge color comes from the "cabRed" resource, and its height from "Size20" so it
            // scales with the size resources.
            notificationBadge.SetDynamicResource(VisualElement.BackgroundColorProperty, "cabRed");
            notificationBadge.Padding = new Thickness(5, 0, 0, 5);
            notificationBadge.Margin = (Thickness)Resources["NotiRed"];
            notificationBadge.SetDynamicResource(VisualElement.HeightRequestProperty, "Size20");
            notificationBadge.VerticalOptions = LayoutOptions.CenterAndExpand;
            notificationBadge.HorizontalOptions = LayoutOptions.FillAndExpand;
            // A 6-unit corner radius gives the badge its rounded pill shape around the count.
            notificationBadge.StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(6) };

            var notificationCountLabel = new Label
            {
                Padding = new Thickness(0),
                TextColor = Colors.White
            };
            notificationCountLabel.SetDynamicResource(Label.FontSizeProperty, "Size12");
            notificationCountLabel.VerticalOptions = LayoutOptions.Center;
            notificationCountLabel.HorizontalOptions = LayoutOptions.FillAndExpand;
            notificationCountLabel.HorizontalTextAlignment = TextAlignment.Center;
            notificationCountLabel.VerticalTextAlignment = TextAlignment.Center;
            notificationCountLabel.Margin = new Thickness(0, 0);
            notificationCountLabel.LineBreakMode = LineBreakMode.TailTruncation;
            // The unread count is shown as text; long values are truncated rather than widening
            // the badge.
            notificationCountLabel.SetBinding(Label.TextProperty, FromTemplate("BindingContext.UnreadNotificationCount"));
            notificationBadge.Content = notificationCountLabel;

            notificationLayout.Children.Add(notificationBadge);
            headerGrid.Children.Add(notificationLayout);
            themeLayout.Children.Add(headerGrid);
            rootLayout.Children.Add(themeLayout);

            // The page's own content is placed here, directly below the header bar.
            var contentPresenter = new ContentPresenter
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            rootLayout.Children.Add(contentPresenter);

            return rootLayout;
        }
    }
}
