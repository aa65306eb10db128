/*
 * Builds an account "balance in" page entirely in code: a coloured header with a balance summary,
 * a three-tab strip, a scrolling list of deposit rows and an options button. The constructor calls
 * InitializeComponent, which creates every view and keeps six of them in fields. CreateTab and
 * CreateDepositItem build the repeated frames. Resource looks up shared colours and templates. The
 * option button's click and a tap on the dimmed overlay are wired to handlers that show or hide
 * the overlay and menu.
 */
using System.Diagnostics.CodeAnalysis;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.Account;

public partial class AccountBalanceIn : ContentPage
{
    private StatusBarBehavior statusBar;
    private TemplatedView cont;
    private Grid listgrid;
    private Button option;
    private StackLayout blurbackground;
    private OptionMenu Menuoption;

    public AccountBalanceIn()
    {
        InitializeComponent();
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
    }

    /// <summary>
    /// Tells nullable analysis that all six fields are assigned here, so the constructor compiles
    /// without uninitialised-field warnings.
    /// </summary>
    [MemberNotNull(nameof(statusBar), nameof(cont), nameof(listgrid), nameof(option), nameof(blurbackground), nameof(Menuoption))]
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, Resource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        var root = new AbsoluteLayout();

        // Header with the balance summary
        var header = new StackLayout { Padding = new Thickness(0, 20, 0, 0) };
        header.SetValue(VisualElement.BackgroundColorProperty, Resource("lipstick"));
        AbsoluteLayout.SetLayoutBounds(header, new Rect(0, 0, 1, 0.3));
        AbsoluteLayout.SetLayoutFlags(header, AbsoluteLayoutFlags.All);

        cont = new TemplatedView();
        cont.SetValue(TemplatedView.ControlTemplateProperty, Resource("RedThemeX"));
        header.Children.Add(cont);

        listgrid = new Grid { RowSpacing = 0 };
        for (int row = 0; row < 6; row++)
        {
            listgrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }
        listgrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });

        var availableTitle = new Label { Text = BankFlexResx.label_avail_bal_savings, Opacity = 1 };
        Grid.SetRow(availableTitle, 0);
        Grid.SetColumn(availableTitle, 0);
        availableTitle.SetDynamicResource(VisualElement.StyleProperty, "field_title");
        availableTitle.SetValue(Label.TextColorProperty, Resource("white"));
        listgrid.Children.Add(availableTitle);

        var availableAmount = new Label
        {
            Text = "៛23,000,000.00",
            FontFamily = "SourceSansProBold",
            FontAttributes = FontAttributes.None
        };
        Grid.SetRow(availableAmount, 1);
        Grid.SetColumn(availableAmount, 0);
        availableAmount.SetDynamicResource(Label.FontSizeProperty, "Size32");
        availableAmount.SetValue(Label.TextColorProperty, Resource("white"));
        listgrid.Children.Add(availableAmount);

        var accountBalance = new Label { FontFamily = "SourceSansProSemibold", Opacity = 0.6 };
        Grid.SetRow(accountBalance, 2);
        accountBalance.SetDynamicResource(Label.FontSizeProperty, "Size12");
        accountBalance.SetValue(Label.TextColorProperty, Resource("white"));
        var balanceText = new FormattedString();
        balanceText.Spans.Add(new Span { Text = BankFlexResx.label_account_bal });
        balanceText.Spans.Add(new Span { Text = "  " });
        balanceText.Spans.Add(new Span { Text = "៛23,460,000.00" });
        accountBalance.FormattedText = balanceText;
        listgrid.Children.Add(accountBalance);

        var spacer = new Label();
        Grid.SetRow(spacer, 3);
        listgrid.Children.Add(spacer);

        var accountName = new Label
        {
            Text = BankFlexResx.label_saving_account,
            FontFamily = "SourceSansProBold",
            FontAttributes = FontAttributes.None,
            Opacity = 0.6
        };
        Grid.SetRow(accountName, 4);
        accountName.SetDynamicResource(Label.FontSizeProperty, "Size10");
        accountName.SetValue(Label.TextColorProperty, Resource("white"));
        listgrid.Children.Add(accountName);

        var accountNumber = new Label
        {
            Text = "000 231 005 0000",
            FontFamily = "SourceSansProBold",
            FontAttributes = FontAttributes.None,
            Opacity = 0.6
        };
        Grid.SetRow(accountNumber, 5);
        accountNumber.SetDynamicResource(Label.FontSizeProperty, "Size10");
        accountNumber.SetValue(Label.TextColorProperty, Resource("white"));
        listgrid.Children.Add(accountNumber);

        var summaryFrame = new Frame
        {
            Margin = new Thickness(0),
            BackgroundColor = Colors.Transparent,
            Content = listgrid
        };
        header.Children.Add(summaryFrame);

        header.Children.Add(new Image
        {
            HeightRequest = 215,
            Margin = new Thickness(200, -220, 0, 0),
            Opacity = 0.7,
            Source = ImageSource.FromFile("bg_img_10white")
        });
        root.Children.Add(header);

        // Tabs
        var tabs = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(tabs, new Rect(0, 1, 1, 0.7));
        AbsoluteLayout.SetLayoutFlags(tabs, AbsoluteLayoutFlags.All);
        tabs.SetValue(VisualElement.BackgroundColorProperty, Resource("whiteTwo"));

        var tabGrid = new Grid { ColumnSpacing = 0 };
        tabGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        for (int column = 0; column < 3; column++)
        {
            tabGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
        }
        tabGrid.Children.Add(CreateTab(0, "All", "Inactive_Tab"));
        tabGrid.Children.Add(CreateTab(1, "Balance in", "Active_Tab"));
        tabGrid.Children.Add(CreateTab(2, "Balance out", "Inactive_Tab"));
        tabs.Children.Add(tabGrid);
        root.Children.Add(tabs);

        // Transaction list
        var scroll = new ScrollView { VerticalScrollBarVisibility = ScrollBarVisibility.Never };
        AbsoluteLayout.SetLayoutBounds(scroll, new Rect(1, 1, 1, 0.65));
        AbsoluteLayout.SetLayoutFlags(scroll, AbsoluteLayoutFlags.All);
        scroll.SetValue(VisualElement.BackgroundColorProperty, Resource("white"));

        var list = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(list, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(list, AbsoluteLayoutFlags.All);
        list.SetValue(VisualElement.BackgroundColorProperty, Resource("whiteTwo"));

        var dateHeader = new Label { Text = "Jan 05", Margin = new Thickness(10, 0, 0, 0) };
        dateHeader.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C1");
        list.Children.Add(dateHeader);

        list.Children.Add(CreateDepositItem("USD"));
        list.Children.Add(CreateDepositItem("KHR"));
        list.Children.Add(CreateDepositItem("KHR"));

        scroll.Content = list;
        root.Children.Add(scroll);

        // Options menu
        option = new Button
        {
            Text = "\uF027",
            TextColor = Colors.White,
            BackgroundColor = Colors.Transparent
        };
        option.SetDynamicResource(VisualElement.StyleProperty, "screen_icon_button");
        option.SetDynamicResource(Button.FontSizeProperty, "Size34");
        AbsoluteLayout.SetLayoutBounds(option, new Rect(1, -0.015, 0.1, 0.1));
        AbsoluteLayout.SetLayoutFlags(option, AbsoluteLayoutFlags.All);
        option.Clicked += option_Clicked;
        root.Children.Add(option);

        blurbackground = new StackLayout
        {
            BackgroundColor = Colors.Black,
            Opacity = 0.5,
            // Shown only with the menu (option_Clicked); both start hidden.
            IsVisible = false
        };
        AbsoluteLayout.SetLayoutBounds(blurbackground, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(blurbackground, AbsoluteLayoutFlags.All);
        var backgroundTap = new TapGestureRecognizer();
        backgroundTap.Tapped += blurbackground_Tapped;
        blurbackground.GestureRecognizers.Add(backgroundTap);
        root.Children.Add(blurbackground);

        Menuoption = new OptionMenu
        {
            IsVisible = false,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        AbsoluteLayout.SetLayoutBounds(Menuoption, new Rect(0.5, 0.5, 1, 1));
        AbsoluteLayout.SetLayoutFlags(Menuoption, AbsoluteLayoutFlags.All);
        root.Children.Add(Menuoption);

        Content = root;
    }

    /// <summary>
    /// SetValue stores the looked-up value once, so a later change to the resource does not reach
    /// the view, unlike the SetDynamicResource calls.
    /// </summary>
    private static object Resource(string key) => Application.Current!.Resources[key];

    /// <summary>
    /// The column index places the frame in the tab grid, and styleKey chooses the active or
    /// inactive look.
    /// </summary>
    private static Frame CreateTab(int column, string text, string styleKey)
    {
        var label = new Label { Text = text };
        label.SetDynamicResource(VisualElement.StyleProperty, styleKey);

        var frame = new Frame { Padding = new Thickness(10), Content = label };
        Grid.SetColumn(frame, column);
        frame.SetValue(VisualElement.BackgroundColorProperty, Resource("white"));
        return frame;
    }

    private static Frame CreateDepositItem(string currency)
    {
        var grid = new Grid();
        for (int row = 0; row < 4; row++)
        {
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
        // The currency column is fixed at 50 units, and the first two columns split the remaining
        // width equally.
        grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

        var title = new Label { Text = BankFlexResx.label_fund_deposit };
        // Rows 0 and 3 get no children, and as auto-height rows they collapse to zero height.
        Grid.SetRow(title, 1);
        Grid.SetColumn(title, 0);
        title.SetDynamicResource(VisualElement.StyleProperty, "field_label_value");
        title.FontFamily = "SourceSansProRegular";
        grid.Children.Add(title);

        var amount = new Label { Text = "+10,000,000.00" };
        Grid.SetRow(amount, 1);
        Grid.SetColumn(amount, 1);
        amount.SetDynamicResource(VisualElement.StyleProperty, "Money_Green");
        // NoWrap keeps a long amount on one line inside its half-width column.
        amount.LineBreakMode = LineBreakMode.NoWrap;
        grid.Children.Add(amount);

        var currencyLabel = new Label { Text = currency };
        Grid.SetRow(currencyLabel, 1);
        Grid.SetColumn(currencyLabel, 2);
        currencyLabel.SetDynamicResource(VisualElement.StyleProperty, "Currency_Green");
        grid.Children.Add(currencyLabel);

        var time = new Label { Text = "Jan 13, 2020. 11:02:58" };
        Grid.SetRow(time, 2);
        Grid.SetColumn(time, 0);
        time.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C2");
        grid.Children.Add(time);

        var frame = new Frame { Content = grid };
        frame.SetDynamicResource(VisualElement.StyleProperty, "ad_list_style");
        return frame;
    }
}
