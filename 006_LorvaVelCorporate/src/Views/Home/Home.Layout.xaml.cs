/*
 * Builds the home page's view tree in code: a full-page absolute layout with the themed content
 * stack (pie chart and balance card, curved background, three-column privilege grid) and two
 * hidden alert overlays. The view model's IsAccountBeingUpdated shows either the accounts area or
 * the loading area.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microcharts.Maui;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.Views.Home;

public partial class Home : ContentPage, IQueryAttributable
{
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private ChartView AccountPieChart;
    private Label BottomBalance;
    private StackLayout slActivityIndicator;
    private CurveBackground curveImage;
    private CollectionView privilegeCollection;
    private AccountBlockedAlert AccountBlockedAlertPopup;
    private AlertPopUp AlertPopUpCtrl;

    private static object GetStaticResource(string key)
    {
        return Application.Current!.Resources[key];
    }

    /// <summary>
    /// The alerts are added after the page stack, so when shown they draw over the whole page.
    /// </summary>
    private void InitializeComponent()
    {
        // The names the page's code and the alerts look up (FindByName), as a XAML page has them.
        var names = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, names);
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = (Color)GetStaticResource("lipstick"),
            StatusBarStyle = StatusBarStyle.DarkContent
        };
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = (Color)GetStaticResource("lipstick")
        };
        TapGestureRecognizer mainLayoutTap = new();
        mainLayoutTap.Tapped += AbsoluteLayout_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(mainLayoutTap);
        ((Microsoft.Maui.Controls.Internals.INameScope)names).RegisterName(nameof(AbsoluteMainLayout), AbsoluteMainLayout);

        StackLayout pageLayout = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0
        };
        AbsoluteLayout.SetLayoutBounds(pageLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageLayout, AbsoluteLayoutFlags.All);

        TemplatedView themeView = new()
        {
            ControlTemplate = (ControlTemplate)GetStaticResource("PostLogonDefaultTheme")
        };
        pageLayout.Children.Add(themeView);

        VerticalStackLayout contentLayout = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        StackLayout summaryLayout = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = (double)GetStaticResource("Size400")
        };

        StackLayout summaryCard = new()
        {
            Padding = new Thickness(0, 30, 0, 0),
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.White
        };

        StackLayout accountsLayout = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        accountsLayout.SetBinding(VisualElement.IsVisibleProperty, nameof(HomeViewModel.IsAccountBeingUpdated));

        StackLayout chartContainer = new()
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        AbsoluteLayout chartLayout = new()
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        AccountPieChart = new ChartView
        {
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutFlags(AccountPieChart, AbsoluteLayoutFlags.All);
        AbsoluteLayout.SetLayoutBounds(AccountPieChart, new Rect(0.5, 0.5, 1, 1));
        chartLayout.Children.Add(AccountPieChart);

        Label accountCountLabel = new()
        {
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Start,
            FontFamily = "SourceSansProSemibold"
        };
        accountCountLabel.SetBinding(Label.TextProperty, nameof(HomeViewModel.TotalNumbersOfAccounts));
        accountCountLabel.SetDynamicResource(Label.FontSizeProperty, "Size24");
        accountCountLabel.SetDynamicResource(Label.TextColorProperty, "black");
        AbsoluteLayout.SetLayoutFlags(accountCountLabel, AbsoluteLayoutFlags.PositionProportional);
        AbsoluteLayout.SetLayoutBounds(accountCountLabel, new Rect(0.5, 0.5, -1, -1));
        chartLayout.Children.Add(accountCountLabel);
        chartContainer.Children.Add(chartLayout);

        StackLayout balanceLayout = new()
        {
            Spacing = 0,
            Margin = new Thickness(0, 20, 0, 0),
            Padding = new Thickness(0),
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };

        Label totalAmountLabel = new()
        {
            Text = DraraRiaResx.total_amount,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalOptions = LayoutOptions.Start,
            FontFamily = "SourceSansProSemibold"
        };
        totalAmountLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
        totalAmountLabel.SetDynamicResource(Label.TextColorProperty, "black");
        balanceLayout.Children.Add(totalAmountLabel);

        BottomBalance = new Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
            CharacterSpacing = 1.2,
            FontFamily = "SourceSansProBold"
        };
        BottomBalance.SetDynamicResource(Label.FontSizeProperty, "Size30");
        BottomBalance.SetDynamicResource(Label.TextColorProperty, "black");
        balanceLayout.Children.Add(BottomBalance);

        chartContainer.Children.Add(balanceLayout);
        accountsLayout.Children.Add(chartContainer);
        summaryCard.Children.Add(accountsLayout);

        AbsoluteLayout loadingLayout = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        Grid.SetRow(loadingLayout, 0);
        loadingLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(HomeViewModel.IsAccountBeingUpdated), converter: (IValueConverter)GetStaticResource("negateBooleanConverter")));

        slActivityIndicator = new StackLayout();
        AbsoluteLayout.SetLayoutFlags(slActivityIndicator, AbsoluteLayoutFlags.PositionProportional);
        AbsoluteLayout.SetLayoutBounds(slActivityIndicator, new Rect(0.5, 0.5, -1, -1));
        loadingLayout.Children.Add(slActivityIndicator);

        summaryCard.Children.Add(loadingLayout);
        summaryLayout.Children.Add(summaryCard);
        contentLayout.Children.Add(summaryLayout);

        curveImage = new CurveBackground
        {
            BackgroundColor = (Color)GetStaticResource("lipstick"),
            VerticalOptions = LayoutOptions.EndAndExpand
        };
        contentLayout.Children.Add(curveImage);

        StackLayout menuLayout = new()
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.EndAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = (Color)GetStaticResource("lipstick")
        };
        menuLayout.SetDynamicResource(View.MarginProperty, "HomeTopMargin");

        StackLayout menuContainer = new()
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent,
            Margin = new Thickness(0)
        };

        StackLayout menuInner = new()
        {
            Spacing = 0,
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };

        AbsoluteLayout menuGrid = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Center,
            BackgroundColor = Colors.Transparent
        };
        Grid.SetRow(menuGrid, 0);
        Grid.SetColumn(menuGrid, 0);

        Image horizontalBar = new()
        {
            Source = ImageSource.FromFile("menuhbar"),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Opacity = 0.3
        };
        horizontalBar.SetDynamicResource(VisualElement.StyleProperty, "menuHBar");
        menuGrid.Children.Add(horizontalBar);

        Image verticalBar = new()
        {
            Source = ImageSource.FromFile("menuvbar"),
            WidthRequest = 1,
            Opacity = 0.3
        };
        verticalBar.SetDynamicResource(VisualElement.StyleProperty, "menuVBar");
        menuGrid.Children.Add(verticalBar);

        Image secondVerticalBar = new()
        {
            Source = ImageSource.FromFile("menuvbar"),
            WidthRequest = 1,
            Opacity = 0.3
        };
        secondVerticalBar.SetDynamicResource(VisualElement.StyleProperty, "menuVBar2");
        menuGrid.Children.Add(secondVerticalBar);

        StackLayout privilegeOverlay = new();
        AbsoluteLayout.SetLayoutBounds(privilegeOverlay, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(privilegeOverlay, AbsoluteLayoutFlags.All);

        StackLayout privilegeLayout = new()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.End,
            Spacing = 0,
            BackgroundColor = Colors.Transparent,
            Margin = new Thickness(10, 0, 10, 0)
        };

        privilegeCollection = new CollectionView
        {
            VerticalOptions = LayoutOptions.End,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepScrollOffset,
            SelectionMode = SelectionMode.None,
            VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            Margin = new Thickness(0),
            BackgroundColor = Colors.Transparent,
            IsVisible = true,
            ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
            {
                Span = 3,
                VerticalItemSpacing = 2,
                HorizontalItemSpacing = 10
            },
            ItemTemplate = new DataTemplate(CreatePrivilegeItemTemplate)
        };
        privilegeCollection.SetBinding(VisualElement.IsEnabledProperty, nameof(HomeViewModel.IsAccountBeingUpdated));
        privilegeCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(HomeViewModel.ItemCollectionOfPrivileges), BindingMode.TwoWay));
        privilegeCollection.SetBinding(SelectableItemsView.SelectedItemProperty, new Binding(nameof(HomeViewModel.ItemCollectionOfPrivilegesSelected), BindingMode.TwoWay));

        privilegeLayout.Children.Add(privilegeCollection);
        privilegeOverlay.Children.Add(privilegeLayout);
        menuGrid.Children.Add(privilegeOverlay);
        menuInner.Children.Add(menuGrid);
        menuContainer.Children.Add(menuInner);
        menuLayout.Children.Add(menuContainer);
        contentLayout.Children.Add(menuLayout);
        pageLayout.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(pageLayout);

        AccountBlockedAlertPopup = new AccountBlockedAlert();
        AccountBlockedAlertPopup.SetValue(AccountBlockedAlert.PopupHeaderTextProperty, DraraRiaResx.label_account_blocked);
        AccountBlockedAlertPopup.SetValue(AccountBlockedAlert.PopupContentProperty, DraraRiaResx.msg_too_many_attempts);
        AccountBlockedAlertPopup.SetValue(AccountBlockedAlert.PopupButtonTextProperty, "Okay");
        AbsoluteLayout.SetLayoutBounds(AccountBlockedAlertPopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(AccountBlockedAlertPopup, AbsoluteLayoutFlags.All);
        AccountBlockedAlertPopup.IsVisible = false;
        AbsoluteMainLayout.Children.Add(AccountBlockedAlertPopup);

        AlertPopUpCtrl = new AlertPopUp();
        AlertPopUpCtrl.SetValue(AlertPopUp.PopupHeaderTextProperty, DraraRiaResx.msg_wrong_PIN);
        AlertPopUpCtrl.SetValue(AlertPopUp.PopupButtonTextProperty, DraraRiaResx.label_try_again);
        AbsoluteLayout.SetLayoutBounds(AlertPopUpCtrl, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(AlertPopUpCtrl, AbsoluteLayoutFlags.All);
        AlertPopUpCtrl.IsVisible = false;
        AbsoluteMainLayout.Children.Add(AlertPopUpCtrl);

        Content = AbsoluteMainLayout;
    }
}
