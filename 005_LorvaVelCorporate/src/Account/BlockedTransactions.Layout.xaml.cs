using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Account;
//using LorvaVel.Corporate.Views.Menu; // namespace not in this program
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Layouts;
using static Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page;

namespace LorvaVel.Corporate.Account;

public partial class BlockedTransactions : ContentPage, IQueryAttributable
{
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;
    private StackLayout listgrid;
    private Label AccountNumber;
    private Label AccountBalance;
    private Label lblNoTransactionsAll;
    private ListView TransactionList;
    private StackLayout blurbackground;
    private AccountStatementPopup AccountStatementPopUp;

    public BlockedTransactions()
    {
        InitializeComponent();
    }

#if BLOCKEDTRANSACTIONS_REPEATS // repeats BlockedTransactions.xaml.cs (the fuller copy)
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Only affects iOS.
        On<iOS>().SetUseSafeArea(true);
        // Runs on a thread pool thread and is not awaited, so the page shows before it finishes,
        // and it runs again each time the page reappears.
        Task.Run(() => InitializeData());
    }
#endif

    /// <summary>
    /// Tapping the dimmed overlay closes the statement popup and hides the overlay together.
    /// </summary>
#if BLOCKEDTRANSACTIONS_REPEATS // repeats BlockedTransactions.xaml.cs (the fuller copy)
    void blurbackground_Tapped(System.Object sender, System.EventArgs e)
    {
        AccountStatementPopUp.isOpen = false;
        blurbackground.IsVisible = false;
    }
#endif

    /// <summary>
    /// Returns null when there is no current application or the key is missing, so callers set a
    /// null value rather than throwing.
    /// </summary>
    static object GetStaticResource(string key)
    {
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
            return value;
        return null;
    }

    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
        statusBar.StatusBarStyle = CommunityToolkit.Maui.Core.StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout();
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.IgnoreSafeArea = true;
        AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("bodycolor"));

        var mainStack = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(mainStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);
        mainStack.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("lipstick"));

        controlTemplate = new TemplatedView();
        controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, GetStaticResource("JustBack"));
        controlTemplate.VerticalOptions = LayoutOptions.Start;
        mainStack.Children.Add(controlTemplate);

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

        var contentStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutBounds(contentStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(contentStack, AbsoluteLayoutFlags.All);

        var summaryBorder = new Border
        {
            Padding = new Thickness(0, 10),
            Margin = new Thickness(15, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            StrokeShape = new Microsoft.Maui.Controls.Shapes.RoundRectangle { CornerRadius = new CornerRadius(10) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10,
                Opacity = 0.3f
            }
        };
        summaryBorder.SetDynamicResource(VisualElement.BackgroundColorProperty, "white");

        listgrid = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var summaryGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            RowSpacing = 0,
            ColumnSpacing = 0,
            BackgroundColor = Colors.White
        };
        summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var summaryStack = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(summaryStack, 0);
        Grid.SetColumn(summaryStack, 0);

        var productNameLabel = new Label { HorizontalTextAlignment = TextAlignment.Center };
        productNameLabel.SetBinding(Label.TextProperty, nameof(BlockedTransactionsViewModel.ProductName), BindingMode.TwoWay);
        productNameLabel.SetDynamicResource(Label.TextColorProperty, "blurple");
        productNameLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h2_bold");
        productNameLabel.Padding = new Thickness(0, 0, 0, 0);
        productNameLabel.Margin = new Thickness(0, 0, 0, 5);
        summaryStack.Children.Add(productNameLabel);

        AccountNumber = new Label { HorizontalTextAlignment = TextAlignment.Center };
        AccountNumber.SetBinding(Label.TextProperty, nameof(BlockedTransactionsViewModel.AccountNumberText), BindingMode.TwoWay);
        AccountNumber.SetDynamicResource(Label.TextColorProperty, "blurple");
        AccountNumber.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        AccountNumber.Padding = new Thickness(0);
        summaryStack.Children.Add(AccountNumber);

        var separator = new BoxView
        {
            HeightRequest = 1,
            WidthRequest = 212,
            Margin = new Thickness(0, 3, 0, 5),
            BackgroundColor = Color.FromRgb(192, 192, 192),
            Opacity = 0.5,
            HorizontalOptions = LayoutOptions.Center
        };
        summaryStack.Children.Add(separator);

        var totalBlockedLabel = new Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
            Text = BankFlexResx.lbl_Total_Block_Balance
        };
        totalBlockedLabel.SetDynamicResource(VisualElement.StyleProperty, "ZALVONORLabelh5");
        totalBlockedLabel.Margin = new Thickness(0);
        totalBlockedLabel.SetValue(Label.TextColorProperty, GetStaticResource("sevenfive"));
        summaryStack.Children.Add(totalBlockedLabel);

        AccountBalance = new Label { HorizontalTextAlignment = TextAlignment.Center };
        AccountBalance.SetDynamicResource(VisualElement.StyleProperty, "ZALVONORHeadingH3");
        AccountBalance.Margin = new Thickness(0);
        AccountBalance.SetBinding(Label.TextColorProperty, nameof(BlockedTransactionsViewModel.AmountColor));
        var balanceSpan = new Span();
        balanceSpan.SetBinding(Span.TextProperty, nameof(BlockedTransactionsViewModel.BlockedBalance), BindingMode.TwoWay);
        balanceSpan.SetBinding(Span.TextColorProperty, nameof(BlockedTransactionsViewModel.AmountColor));
        balanceSpan.LineHeight = 1;
        AccountBalance.FormattedText = new FormattedString { Spans = { balanceSpan } };
        summaryStack.Children.Add(AccountBalance);

        summaryGrid.Children.Add(summaryStack);
        listgrid.Children.Add(summaryGrid);
        summaryBorder.Content = listgrid;
        contentStack.Children.Add(summaryBorder);

        var transactionsStack = new StackLayout
        {
            BackgroundColor = Colors.Transparent,
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0)
        };

        lblNoTransactionsAll = new Label
        {
            IsVisible = false,
            Text = BankFlexResx.label_no_transactions,
            TextColor = Colors.Red
        };
        Grid.SetRow(lblNoTransactionsAll, 0);
        lblNoTransactionsAll.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        transactionsStack.Children.Add(lblNoTransactionsAll);

        TransactionList = new ListView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            IsGroupingEnabled = true,
            SelectionMode = ListViewSelectionMode.None
        };
        TransactionList.SetBinding(ListView.ItemsSourceProperty, nameof(BlockedTransactionsViewModel.ListItemCollection));
        TransactionList.BackgroundColor = Colors.Transparent;
        TransactionList.HasUnevenRows = true;
        TransactionList.Margin = new Thickness(0);
        TransactionList.SeparatorVisibility = SeparatorVisibility.None;
        TransactionList.GroupHeaderTemplate = new DataTemplate(LoadGroupHeaderTemplate);
        TransactionList.ItemTemplate = new DataTemplate(LoadItemTemplate);
        transactionsStack.Children.Add(TransactionList);

        contentStack.Children.Add(transactionsStack);
        contentLayout.Children.Add(contentStack);

        blurbackground = new StackLayout
        {
            BackgroundColor = Colors.Black,
            Opacity = 0.5
        };
        AbsoluteLayout.SetLayoutBounds(blurbackground, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(blurbackground, AbsoluteLayoutFlags.All);
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += blurbackground_Tapped;
        blurbackground.GestureRecognizers.Add(tapGesture);
        contentLayout.Children.Add(blurbackground);

        AccountStatementPopUp = new AccountStatementPopup();
        AbsoluteLayout.SetLayoutBounds(AccountStatementPopUp, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(AccountStatementPopUp, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(AccountStatementPopUp);

        mainStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(mainStack);
        Content = AbsoluteMainLayout;
    }

    /// <summary>A day's heading over its blocked transactions.</summary>
    private ViewCell LoadGroupHeaderTemplate()
    {
        var heading = new Label { Margin = new Thickness(16, 8) };
        heading.SetBinding(Label.TextProperty, nameof(BlockedAccountsTransactionModel.Heading));
        return new ViewCell { View = heading };
    }

    /// <summary>One blocked transaction; a tap opens its details (transactionDetails_Tapped).</summary>
    private ViewCell LoadItemTemplate()
    {
        var row = new StackLayout { Padding = new Thickness(16, 8) };
        var name = new Label();
        name.SetBinding(Label.TextProperty, nameof(Models.BlockedTransactionModel.ContraPartyName));
        var amount = new Label();
        amount.SetBinding(Label.TextProperty, nameof(Models.BlockedTransactionModel.AmountForDisplay));
        amount.SetBinding(Label.StyleProperty, nameof(Models.BlockedTransactionModel.MoneyStyle));
        var date = new Label();
        date.SetBinding(Label.TextProperty, nameof(Models.BlockedTransactionModel.TransactionDate));
        row.Children.Add(name);
        row.Children.Add(amount);
        row.Children.Add(date);
        var tap = new TapGestureRecognizer();
        tap.Tapped += transactionDetails_Tapped;
        row.GestureRecognizers.Add(tap);
        return new ViewCell { View = row };
    }
}
