/*
 * Builds the template for transaction heading rows: each cell is a ViewCell holding one label
 * bound to Heading, styled, coloured and sized from resources found on the page or, failing that,
 * the application.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Account
{
    public partial class AccountDetails : ContentPage, IQueryAttributable
    {
        private DataTemplate CreateTransactionHeadingTemplate()
        {
            // The factory runs once per created cell, so each heading gets fresh views and repeats
            // the resource lookups.
            return new DataTemplate(() =>
            {
                var headingLabel = new Label
                {
                    Padding = new Thickness(15, 10),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Start,
                    VerticalTextAlignment = TextAlignment.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                headingLabel.SetBinding(Label.TextProperty, "Heading");
                // Dynamic, so later style changes still apply; the colour below is fixed when the
                // cell is built.
                headingLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h3_semi_bold");
                headingLabel.SetValue(Label.TextColorProperty, FindStaticResource("blurple"));

                var headingLayout = new StackLayout
                {
                    FlowDirection = FlowDirection.MatchParent,
                    Padding = new Thickness(0),
                    IsVisible = true,
                    BackgroundColor = Colors.Transparent
                };
                headingLayout.Children.Add(headingLabel);

                var headingCell = new ViewCell
                {
                    Height = (double)FindStaticResource("ImageIconSize2"),
                    View = headingLayout
                };
                return headingCell;
            });
        }

        private object FindStaticResource(string key)
        {
            // Page resources win over application resources with the same key.
            if (Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            // Null when neither dictionary has the key.
            return null;
        }
    }
}
