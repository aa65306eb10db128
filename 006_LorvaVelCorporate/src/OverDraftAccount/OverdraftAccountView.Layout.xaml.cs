/*
 * Builds the overdraft account page in code: a full-screen absolute layout holding a back-button
 * template, a curved background and a scroll view with an account summary card and a details grid,
 * plus a hidden bottom action bar. Labels bind by path to the page's binding context. The helpers
 * place each caption in column 0 and each value in column 1 of a given details row.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;

using Microsoft.Extensions.Configuration;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Shared.Resources;
namespace LorvaVel.Corporate.OverDraftAccount;

public partial class OverdraftAccountView : ContentPage,IQueryAttributable
{
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;
    private Grid actionButtons;

    /// <summary>
    /// Named elements are registered in the page's name scope so they can be found by name, as in
    /// XAML.
    /// </summary>
    private void InitializeComponent()
    {
        var nameScope = Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, nameScope);

        statusBar = new StatusBarBehavior();
        AbsoluteMainLayout = new AbsoluteLayout();
        controlTemplate = new TemplatedView();
        actionButtons = new Grid();

        nameScope.RegisterName("statusBar", statusBar);
        nameScope.RegisterName("AbsoluteMainLayout", AbsoluteMainLayout);
        AbsoluteMainLayout.StyleId = "AbsoluteMainLayout";
        nameScope.RegisterName("controlTemplate", controlTemplate);
        controlTemplate.StyleId = "controlTemplate";
        nameScope.RegisterName("actionButtons", actionButtons);
        actionButtons.StyleId = "actionButtons";

        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
        SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");

        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.IgnoreSafeArea = true;
        AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("bodycolor"));

        var pageStack = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(pageStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageStack, AbsoluteLayoutFlags.All);
        pageStack.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("lipstick"));

        controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, GetStaticResource("JustBack"));
        controlTemplate.VerticalOptions = LayoutOptions.Start;
        pageStack.Children.Add(controlTemplate);

        var contentLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        contentLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");

        var curveBackground = new CurveBackground();
        AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(curveBackground);

        var scrollHost = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutBounds(scrollHost, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(scrollHost, AbsoluteLayoutFlags.All);

        var outerScroll = new ScrollView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0),
            BackgroundColor = Colors.Transparent
        };

        var mainGrid = new Grid
        {
            Padding = new Thickness(0),
            BackgroundColor = Colors.Transparent,
            RowSpacing = 0,
            ColumnSpacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star)
            }
        };

        // Account header card
        var summaryStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0)
        };
        Grid.SetRow(summaryStack, 1);
        Grid.SetColumn(summaryStack, 0);

        var summaryCard = new Border
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(10, 10, 10, 10),
            Margin = new Thickness(10, 5, 10, 5),
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.Start,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = CreateCardShadow()
        };

        var summaryCardContent = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(5, 0, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        var summaryGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star)
            }
        };

        var summaryRow = new StackLayout
        {
            Spacing = 0,
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(summaryRow, 0);
        Grid.SetColumn(summaryRow, 0);

        var headerGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength((double)GetStaticResource("Size80"))),
                new ColumnDefinition(GridLength.Star)
            }
        };

        var iconStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(iconStack, 0);
        Grid.SetColumn(iconStack, 0);

        var iconLabel = new Label
        {
            Text = "\uF1B2",
            Margin = new Thickness(10, 10, 0, 0),
            FontFamily = "belmetix",
            TextColor = Color.FromRgb(0, 93, 133)
        };
        iconLabel.SetDynamicResource(Label.FontSizeProperty, "Size80");
        iconStack.Children.Add(iconLabel);
        headerGrid.Children.Add(iconStack);

        var accountGrid = new Grid
        {
            Padding = new Thickness(0, 0, 0, 0),
            BackgroundColor = Colors.Transparent,
            Margin = new Thickness(0, 15, 0, 0),
            VerticalOptions = LayoutOptions.Center,
            RowSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(GridLength.Star)
            }
        };
        Grid.SetRow(accountGrid, 0);
        Grid.SetColumn(accountGrid, 1);

        var accountStack = new StackLayout
        {
            Spacing = 0,
            Orientation = StackOrientation.Vertical
        };
        Grid.SetRow(accountStack, 0);
        Grid.SetColumn(accountStack, 0);

        var accountNumberLabel = new Label { TextColor = Colors.Black };
        accountNumberLabel.SetBinding(Label.TextProperty, "AccountNumber");
        accountNumberLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h2_bold");
        accountStack.Children.Add(accountNumberLabel);

        var accountNameLabel = new Label
        {
            VerticalTextAlignment = TextAlignment.End,
            TextColor = Colors.Black,
            Margin = new Thickness(2, 2, 0, 2)
        };
        accountNameLabel.SetBinding(Label.TextProperty, "AccountName");
        accountNameLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        accountStack.Children.Add(accountNameLabel);

        accountGrid.Children.Add(accountStack);
        headerGrid.Children.Add(accountGrid);
        summaryRow.Children.Add(headerGrid);
        summaryGrid.Children.Add(summaryRow);
        summaryCardContent.Children.Add(summaryGrid);
        summaryCard.Content = summaryCardContent;
        summaryStack.Children.Add(summaryCard);
        mainGrid.Children.Add(summaryStack);

        // Overdraft details card
        var detailsScroll = new ScrollView
        {
            BackgroundColor = Colors.Transparent,
            Padding = new Thickness(0),
            Margin = new Thickness(0, 0)
        };
        Grid.SetRow(detailsScroll, 2);
        detailsScroll.SetDynamicResource(VisualElement.StyleProperty, "Auth_Middle_Scrollview_Theme");

        var detailsOuterStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };

        var detailsStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0, 0, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };

        var detailsCard = new Border
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(15),
            Margin = new Thickness(10, 10, 10, 10),
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.Start,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = CreateCardShadow()
        };

        var detailsCardContent = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Spacing = 0
        };

        var detailsGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            RowSpacing = 10,
            ColumnSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto)
            },
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(0.45, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(0.55, GridUnitType.Star))
            }
        };

        detailsGrid.Children.Add(CreateCaptionLabel(0, DraraRiaResx.accountsummary_lblOverdraftLimit));
        detailsGrid.Children.Add(CreateValueLabel(0, "OverdraftLimit", false));

        var utilizationCaption = CreateCaptionLabel(1, DraraRiaResx.accountsummary_lblUtilization);
        BindVisibility(utilizationCaption);
        detailsGrid.Children.Add(utilizationCaption);
        var utilizationValue = CreateValueLabel(1, "Utilzation", false);
        BindVisibility(utilizationValue);
        detailsGrid.Children.Add(utilizationValue);

        var accruedInterestCaption = CreateCaptionLabel(2, DraraRiaResx.accountsummary_lblAccruedInterest);
        BindVisibility(accruedInterestCaption);
        detailsGrid.Children.Add(accruedInterestCaption);
        var accruedInterestValue = CreateValueLabel(2, "AccruedInterest", false);
        BindVisibility(accruedInterestValue);
        detailsGrid.Children.Add(accruedInterestValue);

        detailsGrid.Children.Add(CreateCaptionLabel(3, DraraRiaResx.accountsummary_lblExcessAmount));
        detailsGrid.Children.Add(CreateValueLabel(3, "ExcessAmount", true));

        detailsGrid.Children.Add(CreateCaptionLabel(4, DraraRiaResx.accountsummary_lblExpiryDate));
        detailsGrid.Children.Add(CreateValueLabel(4, "ExpiryDate", true));

        var interestRateCaption = CreateCaptionLabel(5, DraraRiaResx.label_fixeddeposit__interestrate);
        BindVisibility(interestRateCaption);
        detailsGrid.Children.Add(interestRateCaption);
        var interestRateValue = CreateValueLabel(5, "interestrate", true);
        BindVisibility(interestRateValue);
        detailsGrid.Children.Add(interestRateValue);

        var commitmentFeesCaption = CreateCaptionLabel(6, DraraRiaResx.accountsummary_lblCommitmentFees);
        BindVisibility(commitmentFeesCaption);
        detailsGrid.Children.Add(commitmentFeesCaption);
        var commitmentFeesValue = CreateValueLabel(6, "CommitmentFees", true);
        BindVisibility(commitmentFeesValue);
        detailsGrid.Children.Add(commitmentFeesValue);

        detailsCardContent.Children.Add(detailsGrid);
        detailsCard.Content = detailsCardContent;
        detailsStack.Children.Add(detailsCard);
        detailsOuterStack.Children.Add(detailsStack);
        detailsScroll.Content = detailsOuterStack;
        mainGrid.Children.Add(detailsScroll);

        outerScroll.Content = mainGrid;
        scrollHost.Children.Add(outerScroll);
        contentLayout.Children.Add(scrollHost);

        // Action bar
        var actionStack = new StackLayout
        {
            IsVisible = false,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.End,
            BackgroundColor = Colors.White,
            Spacing = 0
        };
        AbsoluteLayout.SetLayoutBounds(actionStack, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(actionStack, AbsoluteLayoutFlags.All);

        actionButtons.HorizontalOptions = LayoutOptions.FillAndExpand;
        actionButtons.VerticalOptions = LayoutOptions.Start;
        actionButtons.ColumnSpacing = 1;
        actionButtons.RowSpacing = 0;
        actionButtons.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        actionStack.Children.Add(actionButtons);
        contentLayout.Children.Add(actionStack);

        pageStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(pageStack);
        Content = AbsoluteMainLayout;
    }

    private object GetStaticResource(string key)
    {
        // Page resources are checked before application resources; if neither has the key,
        // construction fails with KeyNotFoundException.
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }

    private static Shadow CreateCardShadow()
    {
        return new Shadow
        {
            Brush = new SolidColorBrush(Colors.Black),
            Offset = new Point(0, 5),
            Radius = 10,
            Opacity = 0.3f
        };
    }

    private static Label CreateCaptionLabel(int row, string text)
    {
        var label = new Label
        {
            Text = text,
            FontAttributes = FontAttributes.Bold
        };
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 0);
        label.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        return label;
    }

    private static Label CreateValueLabel(int row, string path, bool alignStart)
    {
        var label = new Label();
        Grid.SetRow(label, row);
        Grid.SetColumn(label, 1);
        label.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        if (alignStart)
            label.HorizontalTextAlignment = TextAlignment.Start;
        label.SetBinding(Label.TextProperty, path);
        return label;
    }

    /// <summary>
    /// Every label passed here binds to one shared "IsVisible" path, so these rows show or hide
    /// together.
    /// </summary>
    private static void BindVisibility(Label label)
    {
        label.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");
    }
}
