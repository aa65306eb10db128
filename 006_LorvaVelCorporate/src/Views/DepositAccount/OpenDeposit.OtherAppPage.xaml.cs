using LorvaVel.Corporate.SubMenu;
using LorvaVel.Corporate.ViewModel.FixedDepositWedding;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
using CurveBackground = LorvaVel.Corporate.UserControls.CurveBackground;
using Settings = LorvaVel.Utilities.Settings;
namespace LorvaVel.Corporate.Views.DepositAccount;

public partial class OpenDeposit : ContentPage, IQueryAttributable
{
    private WealthManagementPopup mWealthManagementPopup;
    private bool pageIsBusy = false;

    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;
    private EntryAccountDropDown ddlDepositfrom;
    private EntryItemDropdown ddlTransferCurrency;
    private Button nextbtn;
    private PopupDropDown CurrencyPopup;
    private PopUpAccountDropDown DepositPopUp;
    private AuthorisationMechanismPopup authorisationMechanism;
    private AlertPopUp AlertPopUpCtrl;

    public OpenDeposit()
    {
        InitializeComponent();

        NavigationPage.SetHasNavigationBar(this, false);
        Shell.SetNavBarIsVisible(this, false);
#if ANDROID
        SubModel.SubMenuReference = this;
        if (Settings.DepositCurrencyType =="TRANSFERRING")
        {
            BindingContext = new OpenDepositViewModel(AlertPopUpCtrl, CurrencyPopup, DepositPopUp);
            (BindingContext as OpenDepositViewModel).CurrentPage = this;
            (BindingContext as OpenDepositViewModel).AuthorizationMechanism= authorisationMechanism;
        }
        else
        {
            BindingContext = new OpenDepositForeignViewModel(AlertPopUpCtrl, CurrencyPopup, DepositPopUp);
            (BindingContext as OpenDepositForeignViewModel).CurrentPage = this;
            (BindingContext as OpenDepositForeignViewModel).AuthorizationMechanism= authorisationMechanism;
        }        
        (BindingContext as BaseOpenDepositViewModel).ddlDepositfrom = ddlDepositfrom;
        (BindingContext as BaseOpenDepositViewModel).ddlTransferCurrency = ddlTransferCurrency;
#endif
    }
    private async void nextbtn_Clicked(object sender, EventArgs e)
    {
        if (!pageIsBusy)
        {
            pageIsBusy = true;
            (BindingContext as BaseOpenDepositViewModel).iCommand.Execute(null);
            pageIsBusy = false;
        }

    }

    private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        mWealthManagementPopup = new WealthManagementPopup();
        await this.ShowPopupAsync(mWealthManagementPopup);
    }

    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, FindStaticResource("lipstick"));
        statusBar.SetValue(StatusBarBehavior.StatusBarStyleProperty, StatusBarStyle.DarkContent);
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout { IgnoreSafeArea = true };
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("bodycolor"));

        var rootStack = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(rootStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(rootStack, AbsoluteLayoutFlags.All);
        rootStack.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("lipstick"));

        controlTemplate = new TemplatedView { VerticalOptions = LayoutOptions.Start };
        controlTemplate.SetValue(TemplatedView.ControlTemplateProperty, FindStaticResource("JustBack"));
        rootStack.Children.Add(controlTemplate);

        var contentLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        contentLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");
        var contentTap = new TapGestureRecognizer();
        contentTap.Tapped += TapGestureRecognizer_Tapped;
        contentLayout.GestureRecognizers.Add(contentTap);

        var curveBackground = new CurveBackground();
        AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(curveBackground);

        var bodyStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutBounds(bodyStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(bodyStack, AbsoluteLayoutFlags.All);

        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        var scrollStack = new StackLayout
        {
            Margin = new Thickness(0),
            Padding = new Thickness(0)
        };
        scrollStack.SetDynamicResource(VisualElement.StyleProperty, "AbsoluteLayout_StackLayout");

        var fieldsStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0,
            Margin = new Thickness(10, 0)
        };

        var depositFromBorder = CreateFieldBorder();
        ddlDepositfrom = new EntryAccountDropDown();
        ddlDepositfrom.SetValue(EntryAccountDropDown.LabelTextProperty, DraraRiaResx.label_select_source_account);
        ddlDepositfrom.SetBinding(EntryAccountDropDown.CurrencyTextProperty, "TransferCurrency.Value");
        ddlDepositfrom.SetValue(EntryAccountDropDown.FieldIconProperty, "A");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.InputTextProperty, "DepositFrom.Value");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.InputIsNotValidProperty, "DepositFrom.IsNotValid");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.ValidationMessgeToShowProperty, "DepositFrom.IsNotValid");
        ddlDepositfrom.SetBinding(EntryAccountDropDown.ErrorMessgeToShowProperty, "DepositFrom.ValidationMessage");
        var depositFromTap = new TapGestureRecognizer { CommandParameter = "ddlDepositfrom" };
        depositFromTap.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        ddlDepositfrom.GestureRecognizers.Add(depositFromTap);
        depositFromBorder.Content = ddlDepositfrom;
        fieldsStack.Children.Add(depositFromBorder);

        var currencyBorder = CreateFieldBorder();
        ddlTransferCurrency = new EntryItemDropdown();
        ddlTransferCurrency.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_currency_colon);
        ddlTransferCurrency.SetValue(EntryItemDropdown.FieldIconProperty, "g");
        ddlTransferCurrency.SetBinding(EntryItemDropdown.InputTextProperty, "PaymentCurrency.Value");
        ddlTransferCurrency.SetBinding(EntryItemDropdown.InputIsNotValidProperty, "PaymentCurrency.IsNotValid");
        ddlTransferCurrency.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, "PaymentCurrency.IsNotValid");
        ddlTransferCurrency.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, "PaymentCurrency.ValidationMessage");
        var currencyTap = new TapGestureRecognizer { CommandParameter = "ddlTransferCurrency" };
        currencyTap.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        ddlTransferCurrency.GestureRecognizers.Add(currencyTap);
        currencyBorder.Content = ddlTransferCurrency;
        fieldsStack.Children.Add(currencyBorder);

        scrollStack.Children.Add(fieldsStack);
        scrollView.Content = scrollStack;
        bodyStack.Children.Add(scrollView);

        nextbtn = new Button
        {
            Text = DraraRiaResx.button_continue,
            VerticalOptions = LayoutOptions.End
        };
        nextbtn.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        nextbtn.SetBinding(VisualElement.BackgroundColorProperty, "ButtonColor");
        nextbtn.SetBinding(Button.TextColorProperty, "ButtonTextColor");
        AbsoluteLayout.SetLayoutBounds(nextbtn, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(nextbtn, AbsoluteLayoutFlags.All);
        nextbtn.Clicked += nextbtn_Clicked;
        bodyStack.Children.Add(nextbtn);
        contentLayout.Children.Add(bodyStack);

        CurrencyPopup = new PopupDropDown();
        CurrencyPopup.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_currency);
        CurrencyPopup.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("PaymentCurrencyItemsSource", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("CurrencyItemSelected", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        CurrencyPopup.SetValue(PopupDropDown.PopupHeightProperty, (double)FindStaticResource("PopupHeight_MD"));
        AbsoluteLayout.SetLayoutBounds(CurrencyPopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(CurrencyPopup, AbsoluteLayoutFlags.All);
        CurrencyPopup.SetValue(PopupDropDown.BlurImageProperty, true);
        contentLayout.Children.Add(CurrencyPopup);

        DepositPopUp = new PopUpAccountDropDown();
        DepositPopUp.SetValue(PopUpAccountDropDown.PopupHeaderTextProperty, DraraRiaResx.label_deposit_from);
        DepositPopUp.SetBinding(PopUpAccountDropDown.PopupItemsSourceProperty, new Binding("DepositItemsSource", BindingMode.TwoWay));
        DepositPopUp.SetBinding(PopUpAccountDropDown.PopupSelectedItemProperty, new Binding("DepositFromItemSelected", BindingMode.TwoWay));
        DepositPopUp.SetBinding(PopUpAccountDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        DepositPopUp.SetValue(PopUpAccountDropDown.PopupHeightProperty, (double)FindStaticResource("PopupHeight_XL"));
        AbsoluteLayout.SetLayoutBounds(DepositPopUp, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(DepositPopUp, AbsoluteLayoutFlags.All);
        DepositPopUp.SetValue(PopUpAccountDropDown.BlurImageProperty, true);
        contentLayout.Children.Add(DepositPopUp);

        authorisationMechanism = new AuthorisationMechanismPopup { IsVisible = false };
        AbsoluteLayout.SetLayoutBounds(authorisationMechanism, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(authorisationMechanism, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(authorisationMechanism);

        AlertPopUpCtrl = new AlertPopUp { IsVisible = false };
        AlertPopUpCtrl.SetValue(AlertPopUp.PopupHeaderTextProperty, DraraRiaResx.label_Unsuccessful);
        AlertPopUpCtrl.SetValue(AlertPopUp.PopupButtonTextProperty, DraraRiaResx.label_done);
        AbsoluteLayout.SetLayoutBounds(AlertPopUpCtrl, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(AlertPopUpCtrl, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(AlertPopUpCtrl);

        rootStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(rootStack);
        Content = AbsoluteMainLayout;
    }

    private Border CreateFieldBorder()
    {
        return new Border
        {
            Margin = new Thickness(0, 0, 0, 10),
            Padding = new Thickness(5),
            BackgroundColor = Colors.White,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = (double)FindStaticResource("Size60"),
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10f,
                Opacity = 0.3f
            }
        };
    }

    private object FindStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        value = null;
        Application.Current?.Resources.TryGetValue(key, out value);
        return value;
    }
}
