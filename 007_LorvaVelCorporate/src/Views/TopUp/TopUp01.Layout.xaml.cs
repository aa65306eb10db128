using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;
namespace LorvaVel.Corporate.Views.TopUp;

public partial class TopUp01 : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Fields are built in code in InitializeComponent instead of from XAML.
    /// </summary>
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private EntryAccountDropDown ddlTransferFrom;
    private Frame frm;
    private CollectionView payCollection;
    private Button btn_Continue;
    private PopUpAccountDropDown TransferFromPopUp;

	public TopUp01()
	{
		InitializeComponent();		
	}

    private static object StaticResource(string key) => Application.Current.Resources[key];

    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior();
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, StaticResource("lipstick"));
        statusBar.StatusBarStyle = StatusBarStyle.DarkContent;
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout
        {
            BackgroundColor = Colors.White,
            IgnoreSafeArea = true
        };
        AbsoluteMainLayout.Children.Add(new Image { Source = ImageSource.FromFile("bgright") });

        var outerStack = new StackLayout
        {
            Spacing = 0,
            Margin = new Thickness(10, 0, 10, 0),
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutFlags(outerStack, AbsoluteLayoutFlags.All);
        AbsoluteLayout.SetLayoutBounds(outerStack, new Rect(0, 0, 1, 1));

        var themeView = new TemplatedView();
        themeView.SetValue(TemplatedView.ControlTemplateProperty, StaticResource("PostLogonDefaultTheme"));
        outerStack.Children.Add(themeView);

        var mainContainer = new AbsoluteLayout();
        mainContainer.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        mainContainer.BackgroundColor = Colors.White;
        var containerTap = new TapGestureRecognizer();
        containerTap.Tapped += TapGestureRecognizer_Tapped;
        mainContainer.GestureRecognizers.Add(containerTap);

        var darkTheme = new BgDarkTheme();
        AbsoluteLayout.SetLayoutBounds(darkTheme, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(darkTheme, AbsoluteLayoutFlags.All);
        darkTheme.VerticalOptions = LayoutOptions.Start;
        mainContainer.Children.Add(darkTheme);

        var pageStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutBounds(pageStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageStack, AbsoluteLayoutFlags.All);

        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        var scrollContent = new StackLayout();
        scrollContent.SetDynamicResource(VisualElement.StyleProperty, "AbsoluteLayout_StackLayout");
        scrollContent.Margin = new Thickness(0, 0, 0, 0);

        var formStack = new StackLayout
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.StartAndExpand
        };

        // Top-up target card
        var targetBorder = new Border();
        targetBorder.SetValue(VisualElement.BackgroundColorProperty, StaticResource("white"));
        targetBorder.Margin = new Thickness(14, 10, 15, 10);
        targetBorder.SetDynamicResource(VisualElement.StyleProperty, "FrameInnerStyle");
        targetBorder.StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) };

        var targetGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            RowSpacing = 0,
            ColumnSpacing = 0
        };
        targetGrid.RowDefinitions.Add(new RowDefinition(new GridLength((double)StaticResource("Size80")))); // Size80 is an x:Double
        targetGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.8, GridUnitType.Star)));
        targetGrid.ColumnDefinitions.Add(new ColumnDefinition(new GridLength(0.2, GridUnitType.Star)));

        var targetTextStack = new StackLayout();
        Grid.SetColumn(targetTextStack, 0);
        Grid.SetRow(targetTextStack, 0);
        targetTextStack.SetDynamicResource(VisualElement.StyleProperty, "StacklayoutInnerStyle");

        var topUpForLabel = new Label { Text = DraraRiaResx.label_top_up_for };
        topUpForLabel.SetDynamicResource(VisualElement.StyleProperty, "field_title_noPad");
        topUpForLabel.FontFamily = "SourceSansProRegular";
        topUpForLabel.SetValue(Label.TextColorProperty, StaticResource("greyishBrown"));
        topUpForLabel.Padding = new Thickness(15, 20, 0, 0);
        targetTextStack.Children.Add(topUpForLabel);

        var topUpNumberLabel = new Label();
        topUpNumberLabel.SetBinding(Label.TextProperty, new Binding("DisplayTopupNumber", BindingMode.TwoWay));
        topUpNumberLabel.FontFamily = "SourceSansProBold";
        topUpNumberLabel.SetDynamicResource(Label.FontSizeProperty, "Size18");
        topUpNumberLabel.TextColor = Colors.Black;
        topUpNumberLabel.Padding = new Thickness(15, 0, 0, 0);
        targetTextStack.Children.Add(topUpNumberLabel);
        targetGrid.Children.Add(targetTextStack);

        var targetImageStack = new StackLayout();
        Grid.SetColumn(targetImageStack, 1);
        Grid.SetRow(targetImageStack, 0);
        targetImageStack.SetDynamicResource(VisualElement.StyleProperty, "StacklayoutInnerStyle");
        targetImageStack.Padding = new Thickness(0, 10, 0, 0);

        var topUpImage = new Image();
        topUpImage.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
        topUpImage.SetBinding(Image.SourceProperty, new Binding("TopUpImage"));
        topUpImage.HeightRequest = 55;
        topUpImage.WidthRequest = 55;
        targetImageStack.Children.Add(topUpImage);
        targetGrid.Children.Add(targetImageStack);

        targetBorder.Content = targetGrid;
        formStack.Children.Add(targetBorder);

        // Pay from account and amount selection
        var paymentStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            Margin = new Thickness(14, 10, 14, 10),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        ddlTransferFrom = new EntryAccountDropDown();
        ddlTransferFrom.SetValue(EntryAccountDropDown.LabelTextProperty, DraraRiaResx.label_pay_from);
        ddlTransferFrom.SetValue(EntryAccountDropDown.FieldIconProperty, "\uF062");
        ddlTransferFrom.SetBinding(EntryAccountDropDown.CurrencyTextProperty, new Binding("TransferCurrency.Value"));
        ddlTransferFrom.SetBinding(EntryAccountDropDown.InputTextProperty, new Binding("TransferFrom.Value"));
        ddlTransferFrom.SetBinding(EntryAccountDropDown.InputIsNotValidProperty, new Binding("TransferFrom.IsNotValid"));
        ddlTransferFrom.SetBinding(EntryAccountDropDown.ValidationMessgeToShowProperty, new Binding("TransferFrom.IsNotValid"));
        ddlTransferFrom.SetBinding(EntryAccountDropDown.ErrorMessgeToShowProperty, new Binding("TransferFrom.ValidationMessage"));
        ddlTransferFrom.Margin = (Thickness)StaticResource("TB10");
        var transferFromTap = new TapGestureRecognizer { CommandParameter = "ddlTransferFrom" };
        transferFromTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EntryTappedCommand"));
        ddlTransferFrom.GestureRecognizers.Add(transferFromTap);
        paymentStack.Children.Add(ddlTransferFrom);

        var selectAmountLabel = new Label { Text = DraraRiaResx.label_select_amount };
        selectAmountLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPredefinedAmount", BindingMode.TwoWay));
        selectAmountLabel.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Body/B1");
        selectAmountLabel.HorizontalOptions = LayoutOptions.Center;
        selectAmountLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
        selectAmountLabel.TextColor = Colors.Black;
        selectAmountLabel.Margin = new Thickness(0, 20, 0, 10);
        paymentStack.Children.Add(selectAmountLabel);

        frm = new Frame
        {
            BackgroundColor = Colors.Transparent,
            ClassId = "clsFrame",
            CornerRadius = 5f,
            Padding = new Thickness(10),
            BorderColor = Colors.Transparent
        };
        paymentStack.Children.Add(frm);

        payCollection = new CollectionView { Margin = new Thickness(0) };
        payCollection.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasPredefinedAmount", BindingMode.TwoWay));
        payCollection.SetBinding(ItemsView.ItemsSourceProperty, new Binding("ItemPayCollection"));
        payCollection.SelectionMode = SelectionMode.Single;
        payCollection.SelectionChanged += payCollection_SelectionChanged;
        payCollection.VerticalOptions = LayoutOptions.FillAndExpand;
        payCollection.HorizontalOptions = LayoutOptions.FillAndExpand;
        payCollection.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
        {
            Span = 3,
            VerticalItemSpacing = 10,
            HorizontalItemSpacing = 10
        };
        payCollection.ItemTemplate = new DataTemplate(LoadAmountButtonTemplate);
        paymentStack.Children.Add(payCollection);
        formStack.Children.Add(paymentStack);

        // Daily service limit
        var serviceLimitStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Margin = new Thickness(7, 10, 0, 0)
        };
        serviceLimitStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDailyLimitApplicable", BindingMode.TwoWay));

        var serviceLimitCaption = new Label();
        Grid.SetRow(serviceLimitCaption, 0);
        Grid.SetColumn(serviceLimitCaption, 0);
        serviceLimitCaption.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        serviceLimitCaption.Text = DraraRiaResx.label_ServiceLimit;
        serviceLimitCaption.SetValue(Label.TextColorProperty, StaticResource("black"));
        serviceLimitCaption.VerticalOptions = LayoutOptions.Start;
        serviceLimitStack.Children.Add(serviceLimitCaption);

        var serviceLimitValue = new Label();
        Grid.SetRow(serviceLimitValue, 0);
        Grid.SetColumn(serviceLimitValue, 1);
        serviceLimitValue.SetBinding(Label.TextProperty, new Binding("ServiceLimit", BindingMode.TwoWay));
        serviceLimitValue.HorizontalTextAlignment = TextAlignment.Start;
        serviceLimitValue.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        serviceLimitValue.SetValue(Label.TextColorProperty, StaticResource("greyishBrown"));
        serviceLimitValue.Padding = new Thickness(10, 0, 0, 0);
        serviceLimitValue.Opacity = 0.8;
        serviceLimitStack.Children.Add(serviceLimitValue);
        formStack.Children.Add(serviceLimitStack);

        scrollContent.Children.Add(formStack);

        // Transfer fee
        var feeStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Margin = new Thickness(7, 20, 10, 10)
        };
        feeStack.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFeeVisible", BindingMode.TwoWay));

        var feeCaption = new Label { Text = DraraRiaResx.label_transfer_fee };
        feeCaption.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        feeCaption.SetValue(Label.TextColorProperty, StaticResource("black"));
        feeCaption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFeeVisible", BindingMode.TwoWay));
        feeStack.Children.Add(feeCaption);

        var feeValue = new Label();
        feeValue.SetBinding(Label.TextProperty, new Binding("TransferFee", BindingMode.TwoWay));
        feeValue.HorizontalTextAlignment = TextAlignment.Start;
        feeValue.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        feeValue.SetValue(Label.TextColorProperty, StaticResource("greyishBrown"));
        feeValue.Padding = new Thickness(10, 0, 0, 0);
        feeValue.Opacity = 0.8;
        feeStack.Children.Add(feeValue);
        scrollContent.Children.Add(feeStack);

        scrollView.Content = scrollContent;
        pageStack.Children.Add(scrollView);

        btn_Continue = new Button();
        AbsoluteLayout.SetLayoutBounds(btn_Continue, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(btn_Continue, AbsoluteLayoutFlags.All);
        btn_Continue.Text = DraraRiaResx.button_continue;
        btn_Continue.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        btn_Continue.VerticalOptions = LayoutOptions.End;
        btn_Continue.Clicked += btnContinue_Clicked;
        btn_Continue.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsInputTransparent", converter: (IValueConverter)StaticResource("negateBooleanConverter")));
        btn_Continue.SetBinding(VisualElement.InputTransparentProperty, new Binding("IsInputTransparent"));
        pageStack.Children.Add(btn_Continue);
        mainContainer.Children.Add(pageStack);

        var subMenu = new SubMenu.SubMenu();
        subMenu.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSubMenuVisible", BindingMode.TwoWay));
        subMenu.SetBinding(SubMenu.SubMenu.MainMenuTypeProperty, new Binding("MainMenuType", BindingMode.TwoWay));
        subMenu.SetBinding(SubMenu.SubMenu.PopUpHeightProperty, new Binding("SubMenuPopUpHeight", BindingMode.TwoWay));
        subMenu.SetBinding(SubMenu.SubMenu.PopupHeaderTextProperty, new Binding("PopupHeaderText", BindingMode.TwoWay));
        AbsoluteLayout.SetLayoutBounds(subMenu, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(subMenu, AbsoluteLayoutFlags.All);
        mainContainer.Children.Add(subMenu);

        TransferFromPopUp = new PopUpAccountDropDown();
        TransferFromPopUp.SetValue(PopUpAccountDropDown.PopupHeaderTextProperty, DraraRiaResx.label_pay_from);
        TransferFromPopUp.SetBinding(PopUpAccountDropDown.PopupItemsSourceProperty, new Binding("TransferFromItemsSource"));
        TransferFromPopUp.SetBinding(PopUpAccountDropDown.PopupSelectedItemProperty, new Binding("TransferFromItemSelected", BindingMode.TwoWay));
        TransferFromPopUp.SetBinding(PopUpAccountDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        TransferFromPopUp.SetValue(PopUpAccountDropDown.PopupHeightProperty, (double)StaticResource("PopupHeight_MD"));
        AbsoluteLayout.SetLayoutBounds(TransferFromPopUp, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(TransferFromPopUp, AbsoluteLayoutFlags.All);
        TransferFromPopUp.SetValue(PopUpAccountDropDown.BlurImageProperty, true);
        mainContainer.Children.Add(TransferFromPopUp);

        outerStack.Children.Add(mainContainer);
        AbsoluteMainLayout.Children.Add(outerStack);
        Content = AbsoluteMainLayout;

        // The names the view model (the account pop-up) and the alerts (AbsoluteMainLayout) look up on the page, as x:Name registers them.
        var names = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, names);
        ((Microsoft.Maui.Controls.Internals.INameScope)names).RegisterName(nameof(AbsoluteMainLayout), AbsoluteMainLayout);
        ((Microsoft.Maui.Controls.Internals.INameScope)names).RegisterName(nameof(TransferFromPopUp), TransferFromPopUp);
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        // The existing view model is reused, so state from an earlier visit is
        // kept each time the page is shown again; only the input block that Continue set is lifted.
        VMTopup01 vmTopup01 = BindingContext as VMTopup01 ?? new VMTopup01();
        BindingContext = vmTopup01;
        vmTopup01.IsInputTransparent = false;
        await vmTopup01.PageAppearingEvent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
#if TOPUP01_OTHER_API // another design's query ("Filters", VMTopup01.UpdateFilters): no caller sends it
        // Throws if the query has no "Filters" key. If BindingContext is not yet a VMTopup01,
        // one is created and set here before the value is passed on.
        Filters _Filters = (Filters)query["Filters"];

        VMTopup01 vMTopup = BindingContext as VMTopup01 ?? new VMTopup01();
        BindingContext = vMTopup;
        vMTopup.UpdateFilters(_Filters);
#endif
        // PushOpenTopUpScreen sends the list under "5" and the service under "132";
        // RepeatTopUpMobile under "137" and "42".
        if ((query.TryGetValue("5", out var data) || query.TryGetValue("137", out data)) && data is IList<string> list)
        {
            dataList = list;
        }
        if ((query.TryGetValue("132", out var service) || query.TryGetValue("42", out service)) && service is string name && name.Length > 0)
        {
            serviceName = name;
        }
    }    

#if TOPUP01_REPEATS // repeats TopUp01.xaml.cs's handler, whose copy (pricing, then the review) is built
    private void btnContinue_Clicked(object sender, EventArgs e)
    {
        VMTopup01 viewModel = BindingContext as VMTopup01;
        viewModel.ContinueCommand.Execute(null);
    }
#endif
    private void payCollection_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        VMTopup01 OTPBase = BindingContext as VMTopup01;

        // Reads the collection's SelectedItem rather than the event args; with single selection
        // both hold the same item.
        OTPBase.onPayCollectionSelect(payCollection.SelectedItem);

    }
}
