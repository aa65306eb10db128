using LorvaVel.Corporate.Renderer;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
#if ANDROID
using Microsoft.Maui.Devices;
using Android.Provider;
using AndroidX.Core.Content;
using Java.Util;
using Android.OS;
using Android.Content;
using Microsoft.Maui.Platform;
#endif

namespace LorvaVel.Corporate.Views.FixedDeposit;

public partial class FDOnGoing : ContentPage, IQueryAttributable
{
    #region FIELDS
    FDOnGoingViewModel ViewModel;
    #endregion

    // Another app's members (OnGoingData, PageNameConstant, BankFlexCommon, COF): FDOnGoing.xaml.cs is the page;
    // the code-built layout below is built.
#if FDONGOING_OTHER_APP
    #region METHODS
    public FDOnGoing()
	{
		InitializeComponent();

        ViewModel = new(this);
        BindingContext=ViewModel;
        NavigationPage.SetHasNavigationBar (this, false);
        Shell.SetNavBarIsVisible (this, false);
        NavigatedFrom+=Page_NavigatedFrom;
    }

    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("FDOnGoing", out object? fdData) && fdData is OnGoingData data)
        {
            ViewModel.AccountName = data.AccountName;
            ViewModel.AccountNo = data.AccountNo;
            ViewModel.AcctType = data.AccountType;
            ViewModel.OpenDate = data.OpenDate;
            ViewModel.MatDate = data.MaturityDate;
            ViewModel.IntType = data.InterestType;
            ViewModel.AcctStatus = data.AccountStatus;
            ViewModel.CurBalance = data.CurrentBalance;
            ViewModel.DepositFrm = data.DepositeFrom;
            ViewModel.IntRate = data.IntRate;
            ViewModel.IntAfTax = data.IntAfterTax;
            ViewModel.StartDate = data.StartDate;
            ViewModel.DepositDate = data.DepositDate;
            ViewModel.IntAtMaturity = data.InterestAtMaturity;
            ViewModel.MaturityOption = data.MaturityOpt;
            ViewModel.MatInstruction = data.MaturityInstruction;
            ViewModel.IntPmtBankAccount = data.IntPmtBankAcct;
            ViewModel.CodFundTransfer = data.FundTransfer;
            ViewModel.CloseDate = data.CloseDate;
            ViewModel.DepositAmount = data.DepositAmt;
            ViewModel.EquivalentAmount = data.EquivalentAmt;
            ViewModel.MatAmount = data.MaturityAmt;
            ViewModel.AutoLiquidation = data.AutoLiquidationDays;
            ViewModel.ReferenceNumber = data.ReferenceNo;
            ViewModel.CodTickersymbol = data.TickerSymbol;
            ViewModel.CodPayoutFreq = data.PayoutFrequency;
            ViewModel.Remarks = data.Remarks;
            ViewModel.SelectedIndex = data.Index;
            if (await ViewModel.GetFDOngoingdata())
            {
                HideSkeletonView();
            }
        }

        if (query.ContainsKey("frompage"))
        {
            if (query["frompage"].ToString() == "errorpage")
            {
                query.Remove("frompage");
            }
        }
    }
    private void Page_NavigatedFrom(object? sender, NavigatedFromEventArgs e)
    {
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        FdonGoingDetailsList clearDetails = FdonGoingDetailsList.GetInstance();
        clearDetails.DetailsList = [];
    }

    private void HideSkeletonView()
    {
        SkeletonView.IsVisible = false;
        RootLayout.IsVisible = true;
    }

    private async void OperationButton_Clicked(object? sender, EventArgs e)
    {
        await Shell.Current.GoToAsync(PageNameConstant.FDOperation, new Dictionary<string, object?>
        {
        { "FromPage", FDonGoingFromPageConstant.FDOnGoingPage }
        });
    }

    private async void TapGestureRecognizer_Tapped(object? sender, TappedEventArgs e)
    {
        await BankFlexCommon.GetinstanceBankFlex().CallToGetDetailsFromPaymentAPI(new global::LorvaVel.Corporate.ViewModel.COF.CommonPageParameterInputModel()
        {
            AccountId = ViewModel.AccountNo,
            AccountName = ViewModel.AccountName,
            IndexId = ViewModel.SelectedIndex,
            CoreAccountNumber = ViewModel.AcctType,
            ViewNomineeLink = LinkKeyConstants.OD_VIEW_NOMINEE_LINK,
            MainMenuId = MainMenuConstants.OLD,
            MenuType = MenuTypeConstants.FD,
            SubModuleId = ViewModel.SubModuleID,
            Currency = ViewModel.CurrencyCode
        });
    }

    #endregion
#endif

    #region LAYOUT
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;

    private static readonly Color SummaryTextColor = Color.FromArgb("#0A3B7D");

    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
        this.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, FindStaticResource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout { IgnoreSafeArea = true };
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("bodycolor"));

        var pageStack = new StackLayout();
        FillAbsolute(pageStack);
        pageStack.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("lipstick"));

        controlTemplate = new TemplatedView { VerticalOptions = LayoutOptions.Start };
        controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, FindStaticResource("JustBack"));
        pageStack.Children.Add(controlTemplate);

        var contentLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        contentLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += TapGestureRecognizer_Tapped;
        contentLayout.GestureRecognizers.Add(tapGesture);

        var curveBackground = new CurveBackground();
        FillAbsolute(curveBackground);
        contentLayout.Children.Add(curveBackground);

        var overlayStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        FillAbsolute(overlayStack);

        var scrollHost = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        var detailsStack = new StackLayout
        {
            Margin = new Thickness(10, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            BackgroundColor = Colors.Transparent
        };

        var summaryBorder = new Border
        {
            BackgroundColor = Colors.White,
            Margin = new Thickness(0, 10, 0, 10),
            Padding = new Thickness(15, 0, 0, 0),
            VerticalOptions = LayoutOptions.Start,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = CreateCardShadow()
        };
        var summaryStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Spacing = 10,
            Margin = new Thickness(0, 10, 0, 10),
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var accountNameLabel = new Label { FontFamily = "SourceSansProBold", TextColor = SummaryTextColor };
        accountNameLabel.SetBinding(Label.TextProperty, "AccountName");
        accountNameLabel.SetDynamicResource(Label.FontSizeProperty, "Size20");
        summaryStack.Children.Add(accountNameLabel);

        var depositFromLabel = new Label { TextColor = SummaryTextColor };
        depositFromLabel.SetBinding(Label.TextProperty, "DepositFrom");
        depositFromLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C1");
        summaryStack.Children.Add(depositFromLabel);

        var balanceLabel = new Label { FontFamily = "SourceSansProBold", TextColor = SummaryTextColor };
        balanceLabel.SetDynamicResource(Label.FontSizeProperty, "Size20");
        var balanceValueSpan = new Span { FontFamily = "SourceSansProBold" };
        balanceValueSpan.SetBinding(Span.TextProperty, "CurrentBalance");
        var balanceText = new FormattedString();
        balanceText.Spans.Add(new Span { FontFamily = "SourceSansProBold", Text = BankFlexResx.current_balance_with_colon });
        balanceText.Spans.Add(new Span { FontFamily = "SourceSansProBold", Text = " " });
        balanceText.Spans.Add(balanceValueSpan);
        balanceLabel.FormattedText = balanceText;
        summaryStack.Children.Add(balanceLabel);

        summaryBorder.Content = summaryStack;
        detailsStack.Children.Add(summaryBorder);

        var detailsBorder = new Border
        {
            Margin = new Thickness(0),
            BackgroundColor = Colors.White,
            Padding = new Thickness(15, 10, 15, 10),
            VerticalOptions = LayoutOptions.Start,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = CreateCardShadow()
        };
        var detailsGrid = new Grid
        {
            Padding = new Thickness(0),
            RowSpacing = 5,
            ColumnSpacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            BackgroundColor = Colors.White
        };
        for (int row = 0; row < 8; row++)
        {
            detailsGrid.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
        }
        detailsGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.6, GridUnitType.Star)));
        detailsGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.4, GridUnitType.Star)));

        AddDetailRow(detailsGrid, 0, BankFlexResx.label_account_type_without_colon, "AccountType");
        AddDetailRow(detailsGrid, 1, BankFlexResx.label_opening_date_without_colon, "DepositDate");
        AddDetailRow(detailsGrid, 2, BankFlexResx.label_start_dt, "StartDate");
        AddDetailRow(detailsGrid, 3, BankFlexResx.label_maturity_date, "MatureDate");
        AddDetailRow(detailsGrid, 4, BankFlexResx.label_interest_rate, "IntRate");
        AddDetailRow(detailsGrid, 5, BankFlexResx.label_accumulated_interest, "IntAfterTax");
        AddDetailRow(detailsGrid, 6, BankFlexResx.label_interest_planned_without_colon, "InterestAtMaturity");
        AddDetailRow(detailsGrid, 7, BankFlexResx.label_rollover_instruction_without_colon, "MaturityOpt");

        detailsBorder.Content = detailsGrid;
        detailsStack.Children.Add(detailsBorder);

        var footerSpacer = new BoxView
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        footerSpacer.SetDynamicResource(VisualElement.HeightRequestProperty, "footerMargin");
        detailsStack.Children.Add(footerSpacer);

        scrollView.Content = detailsStack;
        scrollHost.Children.Add(scrollView);
        overlayStack.Children.Add(scrollHost);

        var buttonStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0, 0, 0, 0),
            VerticalOptions = LayoutOptions.End
        };
        FillAbsolute(buttonStack);

        var operationButton = new Button
        {
            Text = BankFlexResx.label_account_operation,
            VerticalOptions = LayoutOptions.EndAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        operationButton.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        operationButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "lipstick");
        operationButton.Clicked += OperationButton_Clicked;
        FillAbsolute(operationButton);
        buttonStack.Children.Add(operationButton);

        overlayStack.Children.Add(buttonStack);
        contentLayout.Children.Add(overlayStack);
        pageStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(pageStack);

        Content = AbsoluteMainLayout;
    }

    private void AddDetailRow(Grid grid, int row, string caption, string bindingPath)
    {
        var captionLabel = new Label
        {
            Padding = new Thickness(0, 3, 0, 3),
            Text = caption
        };
        captionLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_semi_bold");
        grid.Add(captionLabel, 0, row);

        var valueLabel = new Label { Padding = new Thickness(0, 3, 0, 3) };
        valueLabel.SetBinding(Label.TextProperty, bindingPath);
        valueLabel.SetValue(Label.TextColorProperty, FindStaticResource("greyishBrown"));
        valueLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_regular");
        grid.Add(valueLabel, 1, row);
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

    private static void FillAbsolute(BindableObject view)
    {
        AbsoluteLayout.SetLayoutBounds(view, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
    }

    private object? FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }
        return null;
    }
    #endregion
}
