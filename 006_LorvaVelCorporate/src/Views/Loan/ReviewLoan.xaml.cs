/*
 * Builds the loan review page in code: a screenshot background under a dimmed overlay, a white
 * panel with the monthly payment, six detail rows and a payment schedule list, a confirm button,
 * and two popups on top, all filled through bindings by property name.
 */
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.Loan;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ReviewLoan : ContentPage, IQueryAttributable
{
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private Image ImgBckgrnd;
    private ListView emilist;
    private AuthorisationMechanismPopup authorisationMechanism;
    private LoanApplied loanPopUp;

    public ReviewLoan()
    {
        InitializeComponent();
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);
    }

    /// <summary>
    /// Looks in the page's own resources first, then the application's; a key found in neither
    /// makes the application dictionary throw.
    /// </summary>
    private object FindResource(string key) =>
        Resources.TryGetValue(key, out var value) ? value : Application.Current.Resources[key];

    /// <summary>
    /// Children are added in drawing order, so the loan popup, added last, sits above everything
    /// else.
    /// </summary>
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = (Color)FindResource("lipstick"),
            StatusBarStyle = StatusBarStyle.DarkContent
        };
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout();
        AbsoluteMainLayout.SetDynamicResource(StyleProperty, "MainAbsoluteContainer");
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += TapGestureRecognizer_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(tapGesture);

        ImgBckgrnd = new Image { Aspect = Aspect.AspectFill };
        ImgBckgrnd.SetBinding(Image.SourceProperty, new Binding("ScreenShot", BindingMode.TwoWay));
        AbsoluteLayout.SetLayoutBounds(ImgBckgrnd, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(ImgBckgrnd, AbsoluteLayoutFlags.All);
        AbsoluteMainLayout.Children.Add(ImgBckgrnd);

        var overlay = new StackLayout
        {
            Opacity = 0.75,
            BackgroundColor = Colors.Black,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        overlay.SetDynamicResource(StyleProperty, "AbsoluteLayout_StackLayout");
        AbsoluteLayout.SetLayoutBounds(overlay, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(overlay, AbsoluteLayoutFlags.All);
        AbsoluteMainLayout.Children.Add(overlay);

        var mainStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.White
        };
        mainStack.SetDynamicResource(StyleProperty, "AbsoluteLayout_StackLayout");

        var contentStack = new StackLayout();
        contentStack.SetDynamicResource(StyleProperty, "AbsoluteLayout_StackLayout");

        var detailsStack = new StackLayout { Margin = (Thickness)FindResource("TL14T21R14") };

        var emiBorder = new Border { Margin = new Thickness(0, 0, 0, 20) };
        emiBorder.SetDynamicResource(StyleProperty, "frame120red");
        var emiStack = new StackLayout();
        emiStack.SetDynamicResource(StyleProperty, "CentercontentStack");
        var emiTitle = new Label { Text = DraraRiaResx.label_your_monthly_payment };
        emiTitle.SetDynamicResource(StyleProperty, "Heading16WhiteCenter");
        emiStack.Children.Add(emiTitle);
        var emiValue = new Label();
        emiValue.SetBinding(Label.TextProperty, new Binding("txtMonthlyEMI"));
        emiValue.SetDynamicResource(StyleProperty, "Heading24WhiteCenter");
        emiStack.Children.Add(emiValue);
        emiBorder.Content = emiStack;
        detailsStack.Children.Add(emiBorder);

        var detailsGrid = new Grid
        {
            Margin = new Thickness(5, 0, 0, 20),
            RowSpacing = 8
        };
        for (int row = 0; row < 6; row++)
        {
            detailsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        }
        detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });
        detailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.7, GridUnitType.Star) });

        void AddDetailRow(int row, string title, string path)
        {
            var titleLabel = new Label { Text = title, FontAttributes = FontAttributes.Bold };
            Grid.SetRow(titleLabel, row);
            Grid.SetColumn(titleLabel, 0);
            titleLabel.SetDynamicResource(StyleProperty, "field_title_black");
            detailsGrid.Children.Add(titleLabel);

            var valueLabel = new Label();
            Grid.SetRow(valueLabel, row);
            Grid.SetColumn(valueLabel, 1);
            valueLabel.SetBinding(Label.TextProperty, new Binding(path, BindingMode.TwoWay));
            valueLabel.SetDynamicResource(StyleProperty, "field_title_gb");
            detailsGrid.Children.Add(valueLabel);
        }

        AddDetailRow(0, DraraRiaResx.label_laon_amount, "txtLoanAmount");
        AddDetailRow(1, DraraRiaResx.label_interest, "txtInterest");
        AddDetailRow(2, DraraRiaResx.label_total_int, "txtTotalInterest");
        AddDetailRow(3, DraraRiaResx.label_total_payment, "txtTotalPayment");
        AddDetailRow(4, DraraRiaResx.label_start_dt, "txtStartDate");
        AddDetailRow(5, DraraRiaResx.label_pay_off_date, "txtPayOffDate");

        detailsStack.Children.Add(detailsGrid);
        contentStack.Children.Add(detailsStack);

        var scheduleHeader = new Border
        {
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(0) }
        };
        Grid.SetRow(scheduleHeader, 0);
        scheduleHeader.SetDynamicResource(StyleProperty, "LN_List_header_frame");
        var scheduleTitle = new Label { Text = DraraRiaResx.label_payment_schedule };
        scheduleTitle.SetDynamicResource(StyleProperty, "LN_List_header");
        scheduleHeader.Content = scheduleTitle;
        contentStack.Children.Add(scheduleHeader);

        emilist = new ListView
        {
            RowHeight = 117,
            SeparatorVisibility = SeparatorVisibility.None,
            VerticalScrollBarVisibility = ScrollBarVisibility.Never,
            BackgroundColor = (Color)FindResource("white")
        };
        emilist.SetBinding(ListView.ItemsSourceProperty, new Binding("emiList", BindingMode.TwoWay));
        emilist.ItemTemplate = CreateRepaymentTemplate();
        contentStack.Children.Add(emilist);
        mainStack.Children.Add(contentStack);

        var confirmButton = new Button
        {
            Text = DraraRiaResx.label_confirm,
            VerticalOptions = LayoutOptions.End
        };
        confirmButton.SetDynamicResource(StyleProperty, "button_style");
        confirmButton.SetBinding(IsVisibleProperty, new Binding("IsButtonVisible"));
        AbsoluteLayout.SetLayoutBounds(confirmButton, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(confirmButton, AbsoluteLayoutFlags.All);
        confirmButton.Clicked += Button_Clicked;
        confirmButton.SetBinding(IsEnabledProperty, new Binding("IsInputTransparent", converter: (IValueConverter)FindResource("negateBooleanConverter")));
        confirmButton.SetBinding(InputTransparentProperty, new Binding("IsInputTransparent"));
        mainStack.Children.Add(confirmButton);
        AbsoluteMainLayout.Children.Add(mainStack);

        authorisationMechanism = new AuthorisationMechanismPopup { IsVisible = false };
        AbsoluteLayout.SetLayoutBounds(authorisationMechanism, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(authorisationMechanism, AbsoluteLayoutFlags.All);
        AbsoluteMainLayout.Children.Add(authorisationMechanism);

        loanPopUp = new LoanApplied();
        AbsoluteLayout.SetLayoutBounds(loanPopUp, new Rect(0.5, 0.5, -1, -1));
        AbsoluteLayout.SetLayoutFlags(loanPopUp, AbsoluteLayoutFlags.PositionProportional);
        loanPopUp.SetBinding(IsVisibleProperty, new Binding("IsPopUp", BindingMode.TwoWay));
        AbsoluteMainLayout.Children.Add(loanPopUp);

        Content = AbsoluteMainLayout;
    }

    protected override bool OnBackButtonPressed()
    {
        return base.OnBackButtonPressed();
    }

    async private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Flips the popup's own flag on every tap anywhere on the layout.
        // The popup's visibility is bound (two-way) to the view model's IsPopUp.
        loanPopUp.IsVisible = !loanPopUp.IsVisible;
    }
    async private void Button_Clicked(object sender, EventArgs e)
    {
        // Confirm applies: the bank's approval methods for the application, then the one chosen.
        await ConfirmApplication();
    }



}
