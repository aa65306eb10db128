//using LorvaVel.Corporate.Resources.Strings; // namespace not in this program
//using LorvaVel.Corporate.Services; // namespace not in this program
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.Corporate.ViewModel.InstructionPreparation; // namespace not in this program
using LorvaVel.Shared.Constants;
//using LorvaVel.Corporate.ErrorLogging; // namespace not in this program
//using LorvaVel.Shared.EventArguments; // namespace not in this program
//using LorvaVel.Shared.Helper; // namespace not in this program
using LorvaVel.Shared.Models;
//using LorvaVel.Shared.Models.Enums; // namespace not in this program
//using LorvaVel.Shared.Models.InstructionPreparation; // namespace not in this program
//using LorvaVel.Shared.Models.InstructionPreparationCR; // namespace not in this program
//using LorvaVel.Shared.Request; // namespace not in this program
//using LorvaVel.Shared.Response; // namespace not in this program
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Views;
//using Bank_FlexApp02.ViewModel.Dashboard; // namespace not in this program
//using LorvaVel.Shared.Models.Filter; // namespace not in this program
//using LorvaVel.Shared.Models.Enums; // namespace not in this program
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Media;
//using LorvaVel.Corporate.PopUp.TransactionDetails; // namespace not in this program
//using Bank_FlexApp_Utility.Helper; // namespace not in this program
//using Bank_FlexApp_Utility.Constants; // namespace not in this program

namespace LorvaVel.Corporate.Authorization;

public partial class InstructionAuthorisationHistory : ContentPage, IQueryAttributable
{
    // Builds one entry of the authorisation history list (bound to InstructionAuthorisationHistoryModel).
    private static object LoadHistoryItemTemplate()
    {
        var versionLabel = new Label
        {
            TextColor = Colors.White,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center
        };
        versionLabel.SetBinding(Label.TextProperty, "InstructionVersion");
        // Dynamic resource lookups let a theme change restyle existing entries without rebuilding
        // them.
        versionLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h6_bold");

        var versionBadge = new Border
        {
            WidthRequest = GetSizeResource("Size30"),
            HeightRequest = GetSizeResource("Size30"),
            Padding = new Thickness(0),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(15) },
            Content = versionLabel
        };
        versionBadge.SetBinding(VisualElement.BackgroundColorProperty, "CircleColor");

        var badgeHolder = new StackLayout
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Spacing = 0,
            Children = { versionBadge }
        };
        Grid.SetRow(badgeHolder, 0);
        Grid.SetColumn(badgeHolder, 0);

        var timeline = new BoxView
        {
            Margin = new Thickness(0, 3),
            BackgroundColor = Colors.LightGray,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Fill,
            WidthRequest = 1
        };
        Grid.SetRow(timeline, 1);
        Grid.SetColumn(timeline, 0);
        // Spanning rows 1 and 2 in a two-row grid is clamped to row 1, so the line runs alongside
        // the details block beneath the badge.
        Grid.SetRowSpan(timeline, 2);

        var stageLabel = new Label
        {
            TextColor = Colors.Black,
            Margin = new Thickness(0, 5, 0, 0)
        };
        stageLabel.SetBinding(Label.TextProperty, "Stage");
        stageLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        Grid.SetRow(stageLabel, 0);
        Grid.SetColumn(stageLabel, 1);

        var details = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 10, 0),
            Children =
            {
                CreateDetailBlock("MakeOrAuthoriserLabel", "MakeOrAuthoriser"),
                CreateDetailBlock("DateTimeLabel", "DateTime"),
                CreateDetailBlock("StatusLabel", "Status"),
                CreateDetailBlock("ReasonLabel", "Reason", "IsReasonVisible")
            }
        };
        Grid.SetRow(details, 1);
        Grid.SetColumn(details, 1);

        var grid = new Grid
        {
            ColumnSpacing = 0,
            RowSpacing = 0,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Start,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GetGridLengthResource("Size60")),
                new ColumnDefinition(GridLength.Star)
            },
            Children = { badgeHolder, timeline, stageLabel, details }
        };

        var root = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0, 5),
            BackgroundColor = Colors.White,
            Children = { grid }
        };

        // Wrapped in a ViewCell because list templates expect cells, not bare views.
        return new ViewCell { View = root };
    }

    /// <summary>
    /// Builds a caption over a value, both bound to the item; an optional boolean path toggles the
    /// pair's visibility together.
    /// </summary>
    private static StackLayout CreateDetailBlock(string captionPath, string valuePath, string visibilityPath = null)
    {
        // Captions come from bindings rather than fixed text so that each entry can supply its own
        // wording.
        var caption = new Label();
        caption.SetBinding(Label.TextProperty, captionPath);
        caption.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_bold");

        var value = new Label();
        value.SetBinding(Label.TextProperty, valuePath);
        value.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");

        // Caption and value are both bound so that a hidden reason takes no space at all, rather
        // than leaving an orphan caption.
        if (visibilityPath != null)
        {
            caption.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
            value.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
        }

        return new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(0, 5),
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Children = { caption, value }
        };
    }

    private static object FindAppResource(string key)
    {
        object value = null;
        // With no running Application, value stays null and the callers apply their fallbacks.
        Application.Current?.Resources.TryGetValue(key, out value);
        return value;
    }

    private static double GetSizeResource(string key)
    {
        // A missing or non-double resource gives -1, which MAUI treats as "unset", so the badge
        // falls back to its content size instead of throwing.
        return FindAppResource(key) is double size ? size : -1d;
    }

    private static GridLength GetGridLengthResource(string key)
    {
        // The resource may be stored as a GridLength or a plain double; a double becomes an
        // absolute width (60 gives a 60-unit column), and anything else falls back to Auto so the
        // column still sizes to the badge.
        return FindAppResource(key) switch
        {
            GridLength length => length,
            double size => new GridLength(size),
            _ => GridLength.Auto
        };
    }
}
