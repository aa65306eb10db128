/*
 * Builds the loan transactions page in code: a status bar, a back-button template, a summary card
 * bound to loan fields, and a grouped transaction list.
 */
namespace LorvaVel.Corporate.Loan;

using System.Runtime.CompilerServices;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared.Resources;

using Microsoft.Maui.Layouts;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls.Shapes;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;

public partial class LoanTransactions : ContentPage, IQueryAttributable
{
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;
    private ListView loanTransactionsList;

    public LoanTransactions()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The error label and the list bind to IsLoanTransactionResultEmpty in opposite ways, so only
    /// one of them shows.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = Application.Current.Resources;
        var titleColor = Color.FromRgb(10, 59, 125);

        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
        SetDynamicResource(BackgroundColorProperty, "bodycolor");

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = (Color)resources["lipstick"],
            StatusBarStyle = StatusBarStyle.DarkContent
        };
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout();
        AbsoluteMainLayout.SetDynamicResource(StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.IgnoreSafeArea = true;
        AbsoluteMainLayout.BackgroundColor = (Color)resources["bodycolor"];

        var pageStack = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(pageStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageStack, AbsoluteLayoutFlags.All);
        pageStack.BackgroundColor = (Color)resources["lipstick"];

        controlTemplate = new TemplatedView
        {
            ControlTemplate = (ControlTemplate)resources["JustBack"],
            VerticalOptions = LayoutOptions.Start
        };
        pageStack.Children.Add(controlTemplate);

        var contentLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        contentLayout.SetDynamicResource(BackgroundColorProperty, "bodycolor");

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

        var summaryCard = new Border
        {
            BackgroundColor = Colors.White,
            Margin = new Thickness(10, 10, 10, 0),
            Padding = new Thickness(15, 0, 0, 0),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10,
                Opacity = 0.3f
            }
        };

        var summaryStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Spacing = 10,
            Margin = new Thickness(0, 10, 0, 10)
        };

        var nickNameLabel = new Label();
        nickNameLabel.SetBinding(Label.TextProperty, "LoanNickName");
        nickNameLabel.FontFamily = "SourceSansProBold";
        nickNameLabel.SetDynamicResource(Label.FontSizeProperty, "Size18");
        nickNameLabel.TextColor = titleColor;
        summaryStack.Children.Add(nickNameLabel);

        var accountNumberLabel = new Label();
        accountNumberLabel.SetBinding(Label.TextProperty, "LoanAccountNumber");
        accountNumberLabel.SetDynamicResource(StyleProperty, "CBA/Caption/C1");
        accountNumberLabel.TextColor = titleColor;
        summaryStack.Children.Add(accountNumberLabel);

        var outstandingLabel = new Label { FontFamily = "SourceSansProBold" };
        outstandingLabel.SetDynamicResource(Label.FontSizeProperty, "Size18");
        outstandingLabel.TextColor = titleColor;
        var outstandingCaption = new Span { FontFamily = "SourceSansProRegular" };
        outstandingCaption.SetDynamicResource(Span.FontSizeProperty, "Size16");
        outstandingCaption.Text = BankFlexResx.lbl_outstanding_amount;
        var outstandingValue = new Span { FontFamily = "SourceSansProBold" };
        outstandingValue.SetDynamicResource(Span.FontSizeProperty, "Size16");
        outstandingValue.SetBinding(Span.TextProperty, "Principal");
        var outstandingText = new FormattedString();
        outstandingText.Spans.Add(outstandingCaption);
        outstandingText.Spans.Add(new Span { Text = " " });
        outstandingText.Spans.Add(outstandingValue);
        outstandingLabel.FormattedText = outstandingText;
        summaryStack.Children.Add(outstandingLabel);

        var totalPaidLabel = new Label { FontFamily = "SourceSansProBold" };
        totalPaidLabel.SetDynamicResource(Label.FontSizeProperty, "Size18");
        totalPaidLabel.TextColor = titleColor;
        var totalPaidCaption = new Span { FontFamily = "SourceSansProRegular" };
        totalPaidCaption.SetDynamicResource(Span.FontSizeProperty, "Size16");
        totalPaidCaption.Text = BankFlexResx.total_paid_amount;
        var totalPaidValue = new Span { FontFamily = "SourceSansProBold" };
        totalPaidValue.SetDynamicResource(Span.FontSizeProperty, "Size16");
        totalPaidValue.SetBinding(Span.TextProperty, "TotalPaidAmount");
        var totalPaidText = new FormattedString();
        totalPaidText.Spans.Add(totalPaidCaption);
        totalPaidText.Spans.Add(new Span { Text = " " });
        totalPaidText.Spans.Add(totalPaidValue);
        totalPaidLabel.FormattedText = totalPaidText;
        summaryStack.Children.Add(totalPaidLabel);

        summaryCard.Content = summaryStack;
        contentStack.Children.Add(summaryCard);

        var listStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 10),
            BackgroundColor = Colors.Transparent
        };

        var errorLabel = new Label();
        errorLabel.SetBinding(Label.TextProperty, "ErrorMessage");
        errorLabel.SetBinding(VisualElement.IsVisibleProperty, "IsLoanTransactionResultEmpty");
        errorLabel.TextColor = Colors.Red;
        errorLabel.Margin = new Thickness(10, 20, 0, 0);
        listStack.Children.Add(errorLabel);

        loanTransactionsList = new ListView();
        loanTransactionsList.SetBinding(VisualElement.IsVisibleProperty,
            new Binding("IsLoanTransactionResultEmpty", converter: (IValueConverter)resources["negateBooleanConverter"]));
        loanTransactionsList.IsGroupingEnabled = true;
        loanTransactionsList.SetBinding(ListView.ItemsSourceProperty, "ListItemCollection");
        loanTransactionsList.BackgroundColor = Colors.Transparent;
        loanTransactionsList.SelectionMode = ListViewSelectionMode.None;
        loanTransactionsList.HasUnevenRows = true;
        loanTransactionsList.Margin = new Thickness(0);
        loanTransactionsList.SeparatorVisibility = SeparatorVisibility.None;
        loanTransactionsList.GroupHeaderTemplate = new DataTemplate(new cd().LoadDataTemplate);
        loanTransactionsList.ItemTemplate = new DataTemplate(LoadTransactionTemplate);
        listStack.Children.Add(loanTransactionsList);

        contentStack.Children.Add(listStack);
        contentLayout.Children.Add(contentStack);
        pageStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(pageStack);
        Content = AbsoluteMainLayout;
    }
}
