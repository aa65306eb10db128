/*
 * Builds the loan detail page in code: a header card bound to the amount, date and status, a
 * scrollable card of loan fields, and a hidden footer grid.
 */
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Loan;

public partial class ApplyForLoanView : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Ends by storing the status bar, root layout, template and action grid in fields so that
    /// other members of the class can reach them.
    /// </summary>
    private void InitializeComponent()
    {
        this.SetValue(Shell.NavBarIsVisibleProperty, false);
        this.SetValue(NavigationPage.HasNavigationBarProperty, false);
        this.SetDynamicResource(BackgroundColorProperty, "bodycolor");

        var statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, Application.Current.Resources["lipstick"]);
        statusBar.SetValue(StatusBarBehavior.StatusBarStyleProperty, StatusBarStyle.DarkContent);
        this.Behaviors.Add(statusBar);

        var myAbsoluteLayout = new AbsoluteLayout();
        myAbsoluteLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        // Here we are going full screen, including the status bar
        myAbsoluteLayout.IgnoreSafeArea = true;
        myAbsoluteLayout.SetValue(BackgroundColorProperty, Application.Current.Resources["bodycolor"]);

        StackLayout stackLayout = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(stackLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(stackLayout, AbsoluteLayoutFlags.All);
        stackLayout.SetValue(BackgroundColorProperty, Application.Current.Resources["lipstick"]);

        TemplatedView controlTemplate = new TemplatedView
        {
            VerticalOptions = LayoutOptions.Start
        };
        controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, Application.Current.Resources["JustBack"]);
        stackLayout.Children.Add(controlTemplate);

        AbsoluteLayout imgAbsoluteLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        imgAbsoluteLayout.SetDynamicResource(BackgroundColorProperty, "bodycolor");

        CurveBackground curveBackground = new CurveBackground();
        AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
        imgAbsoluteLayout.Children.Add(curveBackground);

        StackLayout mainStackLayout = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent,
        };
        AbsoluteLayout.SetLayoutBounds(mainStackLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainStackLayout, AbsoluteLayoutFlags.All);

        StackLayout bg_secondaryBGLayout = new StackLayout
        {
            Spacing = 0,
            Margin = 0,
            Padding = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
        };
        AbsoluteLayout.SetLayoutBounds(bg_secondaryBGLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(bg_secondaryBGLayout, AbsoluteLayoutFlags.All);

        StackLayout topLayout = new StackLayout
        {
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = 0,
            BackgroundColor = Colors.Transparent,
        };

        Border headerFrame = new Border()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(10),
            Margin = new Thickness(10, 10, 10, 15),
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.FillAndExpand,
            StrokeShape = new RoundRectangle()
            {
                CornerRadius = 7,
            },
            Shadow = new Shadow()
            {
                Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1.0f)),
                Offset = new(0, 5),
                Radius = 10,
                Opacity = 0.3f
            },
        };

        StackLayout headerCardLayout = new StackLayout()
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0,
            Padding = 0,
            Margin = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        Grid headerGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            RowSpacing = 10,
            ColumnSpacing = 0,
            Padding = new Thickness(10),
            BackgroundColor = Colors.White,
        };
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        StackLayout headerLayout = new StackLayout()
        {
            Spacing = 0,
            Padding = 0,
            Margin = 0,
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
        };
        Grid.SetRow(headerLayout, 0);
        Grid.SetColumn(headerLayout, 0);

        Grid headerInnerGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
        };
        headerInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        headerInnerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
        headerInnerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
        headerInnerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2, GridUnitType.Star) });

        StackLayout backLayout = new StackLayout
        {
            Spacing = 0,
            Padding = 0,
            Margin = 0,
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.StartAndExpand,
        };
        Grid.SetRow(backLayout, 0);
        Grid.SetColumn(backLayout, 0);

        Label backbtn = new Label
        {
            Text = ":",
            FontFamily = "BREDAPPIcon",
            TextColor = Color.FromArgb("#FF9795"),
        };
        backbtn.SetDynamicResource(Label.FontSizeProperty, "Size50");
        backbtn.HorizontalTextAlignment = backbtn.VerticalTextAlignment = TextAlignment.Center;
        backLayout.Children.Add(backbtn);
        headerInnerGrid.Children.Add(backLayout);

        Grid amountLabelGrid = new Grid
        {
            Padding = 0,
            Margin = 0,
            VerticalOptions = LayoutOptions.Start,
            RowSpacing = 0
        };
        amountLabelGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        amountLabelGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        amountLabelGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        Grid.SetRow(amountLabelGrid, 0);
        Grid.SetColumn(amountLabelGrid, 1);

        Grid amountLabelInnerGrid = new Grid();
        amountLabelInnerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        amountLabelInnerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
        Grid.SetRow(amountLabelInnerGrid, 0);
        Grid.SetColumn(amountLabelInnerGrid, 0);

        StackLayout amountLayout = new StackLayout()
        {
            Spacing = 0,
            Padding = 0,
            Margin = 0,
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.Start,
        };
        Grid.SetRow(amountLayout, 0);
        Grid.SetColumn(amountLayout, 0);

        Label amountLabelVal = new Label
        {
            VerticalTextAlignment = TextAlignment.Start,
            TextColor = Colors.Black,
        };
        amountLabelVal.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.Amount));
        amountLabelVal.SetDynamicResource(VisualElement.StyleProperty, "txt_h2_bold");
        amountLayout.Children.Add(amountLabelVal);
        amountLabelInnerGrid.Children.Add(amountLayout);
        amountLabelGrid.Children.Add(amountLabelInnerGrid);

        //Transaction Date
        StackLayout transactionDateLayout = new StackLayout()
        {
            Spacing = 0,
            Orientation = StackOrientation.Vertical
        };
        Grid.SetRow(transactionDateLayout, 1);
        Grid.SetColumn(transactionDateLayout, 0);

        Label dateHeaderLabel = new Label();
        dateHeaderLabel.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.TransactionDate));
        dateHeaderLabel.TextColor = Colors.Black;
        dateHeaderLabel.HorizontalOptions = LayoutOptions.Start;
        dateHeaderLabel.VerticalOptions = LayoutOptions.End;
        dateHeaderLabel.Margin = new Thickness(0, 2, 0, 2);
        dateHeaderLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");

        transactionDateLayout.Children.Add(dateHeaderLabel);
        amountLabelGrid.Children.Add(transactionDateLayout);
        headerInnerGrid.Children.Add(amountLabelGrid);

        //Transaction Status Layout
        StackLayout dateProcessStackLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Margin = 0,
            Padding = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetRow(dateProcessStackLayout, 1);
        Grid.SetColumn(dateProcessStackLayout, 1);

        StackLayout transactionStatusLayout = new StackLayout()
        {
            Spacing = 0,
            Margin = new Thickness(0, 3, 0, 0),
            Padding = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
        };

        Label transactionStatus = new Label() {
            HorizontalTextAlignment= TextAlignment.Start,
        };
        transactionStatus.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.TransactionStatusDisplay));
        transactionStatus.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        transactionStatus.SetBinding(Label.TextColorProperty, nameof(ApplyForLoanViewViewModel.InstructionStatusColor));

        transactionStatus.BackgroundColor = Colors.Transparent;
        transactionStatus.HorizontalOptions = LayoutOptions.FillAndExpand;
        transactionStatus.Margin = new Thickness(0, 0, 10, 3);
        transactionStatus.VerticalTextAlignment = TextAlignment.Start;
        transactionStatusLayout.Children.Add(transactionStatus);

        Label transactionProcessing = new Label();
        transactionProcessing.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.InstructionProcessingStatus));
        transactionProcessing.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        transactionProcessing.BackgroundColor = Colors.Transparent;
        transactionProcessing.HorizontalTextAlignment = TextAlignment.Start;
        transactionProcessing.VerticalTextAlignment = TextAlignment.Center;
        transactionProcessing.SetBinding(Label.TextColorProperty, nameof(ApplyForLoanViewViewModel.TransactionSStatusColor));
        transactionStatusLayout.Children.Add(transactionProcessing);

        dateProcessStackLayout.Children.Add(transactionStatusLayout);
        headerInnerGrid.Children.Add(dateProcessStackLayout);
        headerLayout.Children.Add(headerInnerGrid);
        headerGrid.Children.Add(headerLayout);
        headerCardLayout.Children.Add(headerGrid);

        StackLayout historyButtonLayout = new StackLayout
        {
            Spacing = 0,
            Padding = 0,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.End,
            Margin = 0
        };

        Button historyButton = new Button
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = (double)Application.Current.Resources["Size40"],
            VerticalOptions = LayoutOptions.Start,
            Text = BankFlexResx.cb_instruction_history_heading,
            Padding = new Thickness(10, 0),
            Margin = 0
        };
        historyButton.SetDynamicResource(Button.FontSizeProperty, "Size16");
        historyButton.SetDynamicResource(VisualElement.StyleProperty, "branchButtonActive");
        historyButton.Clicked += Button_Clicked;
        historyButtonLayout.Children.Add(historyButton);
        headerCardLayout.Children.Add(historyButtonLayout);

        headerFrame.Content = headerCardLayout;
        topLayout.Children.Add(headerFrame);
        bg_secondaryBGLayout.Children.Add(topLayout);

        ScrollView scrollView = new ScrollView()
        {
            BackgroundColor = Colors.Transparent,
            Padding = new(0, 0, 0, 0),
            Margin = new Thickness(0, 0, 0, 0)
        };
        scrollView.SetDynamicResource(VisualElement.StyleProperty, "Auth_Middle_Scrollview_Theme");
        scrollView.SetDynamicResource(HeightRequestProperty, "Height495");

        StackLayout outerInnerLayout = new StackLayout()
        {
            VerticalOptions = LayoutOptions.Start,
            Margin = 0,
            Padding = 0,
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };

        StackLayout outerStackLayout = new StackLayout()
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0, 0, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };

        Border innerFrame = new Border()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new(15, 15, 15, 15),
            Margin = new Thickness(10, 10, 10, 10),
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.Start,
            StrokeShape = new RoundRectangle()
            {
                CornerRadius = 7,
            },
            Shadow = new Shadow()
            {
                Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1.0f)),
                Offset = new(0, 5),
                Radius = 10,
                Opacity = 0.3f
            },
        };

        StackLayout white_card_layout = new StackLayout()
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0
        };

        Grid mainGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            RowSpacing = 0,
            ColumnSpacing = 0,
            Padding = 0,
            BackgroundColor = Colors.Transparent
        };
        for (int row = 0; row < 11; row++)
        {
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }
        mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        Label topInstructionDetails = new Label
        {
            Text = BankFlexResx.label_laon_detail,
        };
        Grid.SetRow(topInstructionDetails, 0);
        Grid.SetColumn(topInstructionDetails, 0);
        topInstructionDetails.SetDynamicResource(Label.TextColorProperty, "blurple");
        topInstructionDetails.SetDynamicResource(VisualElement.StyleProperty, "txt_h2_bold");
        topInstructionDetails.Margin = new Thickness(0, 0, 0, 5);
        mainGrid.Children.Add(topInstructionDetails);

        Label amountLabel = new Label
        {
            Text = BankFlexResx.label_loan_type_colon,
        };
        Grid.SetRow(amountLabel, 1);
        Grid.SetColumn(amountLabel, 0);
        amountLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        mainGrid.Children.Add(amountLabel);

        Label transactionKeyLabel = new Label();
        Grid.SetRow(transactionKeyLabel, 2);
        Grid.SetColumn(transactionKeyLabel, 0);
        transactionKeyLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        transactionKeyLabel.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.LoanType));
        mainGrid.Children.Add(transactionKeyLabel);

        Label rateLabel = new Label
        {
            Text = BankFlexResx.label_rate_colon,
        };
        Grid.SetRow(rateLabel, 3);
        Grid.SetColumn(rateLabel, 0);
        rateLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        mainGrid.Children.Add(rateLabel);

        Label rateHeaderLabel = new Label();
        Grid.SetRow(rateHeaderLabel, 4);
        Grid.SetColumn(rateHeaderLabel, 0);
        rateHeaderLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        rateHeaderLabel.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.Rate));
        mainGrid.Children.Add(rateHeaderLabel);

        Label amountHeaderLabel = new Label
        {
            Text = BankFlexResx.label_duration_colon,
        };
        Grid.SetRow(amountHeaderLabel, 5);
        Grid.SetColumn(amountHeaderLabel, 0);
        amountHeaderLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        mainGrid.Children.Add(amountHeaderLabel);

        Label durationLabel = new Label();
        Grid.SetRow(durationLabel, 6);
        Grid.SetColumn(durationLabel, 0);
        durationLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        durationLabel.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.Duration));
        mainGrid.Children.Add(durationLabel);

        Label NoofMonthsHeaderLabel = new Label
        {
            Text = BankFlexResx.label_comment_colon,
        };
        Grid.SetRow(NoofMonthsHeaderLabel, 7);
        Grid.SetColumn(NoofMonthsHeaderLabel, 0);
        NoofMonthsHeaderLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        mainGrid.Children.Add(NoofMonthsHeaderLabel);

        Label commentLabel = new Label();
        Grid.SetRow(commentLabel, 8);
        Grid.SetColumn(commentLabel, 0);
        commentLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        commentLabel.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.Comment));
        mainGrid.Children.Add(commentLabel);

        Label supportingHeaderLabel = new Label()
        {
            Text = BankFlexResx.lbl_supporting_document,
        };
        Grid.SetRow(supportingHeaderLabel, 9);
        Grid.SetColumn(supportingHeaderLabel, 0);
        supportingHeaderLabel.SetBinding(IsVisibleProperty, nameof(ApplyForLoanViewViewModel.IsSupportingDocuemnt));
        supportingHeaderLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_bold");
        mainGrid.Children.Add(supportingHeaderLabel);

        Label supportingLabel = new Label()
        {
            TextColor = Colors.Blue,
        };
        Grid.SetRow(supportingLabel, 10);
        Grid.SetColumn(supportingLabel, 0);
        supportingLabel.SetBinding(IsVisibleProperty, nameof(ApplyForLoanViewViewModel.IsSupportingDocuemnt));
        supportingLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h4_regular");
        supportingLabel.SetBinding(Label.TextProperty, nameof(ApplyForLoanViewViewModel.SupportingDocumentName));

        TapGestureRecognizer groTouch = new TapGestureRecognizer();
        groTouch.Tapped += TapGestureRecognizer_Tapped;
        supportingLabel.GestureRecognizers.Add(groTouch);
        mainGrid.Children.Add(supportingLabel);

        white_card_layout.Children.Add(mainGrid);
        innerFrame.Content = white_card_layout;
        outerStackLayout.Children.Add(innerFrame);

        BoxView footerSpace = new BoxView
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        footerSpace.SetDynamicResource(HeightRequestProperty, "footerMargin");
        outerStackLayout.Children.Add(footerSpace);

        outerInnerLayout.Children.Add(outerStackLayout);
        scrollView.Content = outerInnerLayout;
        bg_secondaryBGLayout.Children.Add(scrollView);
        mainStackLayout.Children.Add(bg_secondaryBGLayout);
        imgAbsoluteLayout.Children.Add(mainStackLayout);

        StackLayout footerStackLayout = new StackLayout()
        {
            IsVisible = false,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.End,
            BackgroundColor = Colors.White,
            Spacing = 0,
        };
        AbsoluteLayout.SetLayoutBounds(footerStackLayout, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(footerStackLayout, AbsoluteLayoutFlags.All);

        // Action Buttons
        Grid actionButtons = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            ColumnSpacing = 1,
            RowSpacing = 0,
        };
        actionButtons.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        footerStackLayout.Children.Add(actionButtons);

        imgAbsoluteLayout.Children.Add(footerStackLayout);
        stackLayout.Children.Add(imgAbsoluteLayout);
        myAbsoluteLayout.Children.Add(stackLayout);

        this.Content = myAbsoluteLayout;

        this.statusBar = statusBar;
        this.AbsoluteMainLayout = myAbsoluteLayout;
        this.controlTemplate = controlTemplate;
        this.actionButtons = actionButtons;
    }
}
