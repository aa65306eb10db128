using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.ServiceRequest.ChequeBook;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Layouts;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.ServiceRequest.ChequeBook;

[XamlFilePath("ServiceRequest\\ChequeBook\\ChequeBookRequest.xaml")]
public partial class ChequeBookRequest : ContentPage, IQueryAttributable
{
#if CHEQUEBOOKREQUEST_OTHER_API // another API's account list type; nothing here reads the field
    public ObservableCollection<GetAccountListData> AccountDetailsList = new();
#endif
    public ObservableCollection<PopupDropDownModel> AccountItemsSource { get; set; }
    public ObservableCollection<PopupDropDownModel> RequestTypeItemsSource { get; set; }
    public ObservableCollection<PopupDropDownModel> PickUpBranchItemsSource { get; set; }
    public ObservableCollection<PopupDropDownModel> NoOfBookItemsSource { get; set; }

    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private EntryItemDropdown ddlAccountNumber;
    private EntryItemDropdown ddlTypeOfRequest;
    private EntryItemDropdown ddlBookNo;
    private EntryItemDropdown ddlPickupBranch;
    private EntryItemDate RequestDate;
    private EntryItemTime RequestTime;
    private Button btnContinue;
    private PopUpAccountDropDown AccountNoPopUp;
    private PopupDropDown RequestTypePopup;
    private PopupDropDown PushUpBranchPopup;
    private PopupDropDown NoOfBookPopUp;

    public ChequeBookRequest()
    {
        InitializeComponent();
        BindingContext = new VMChequeBookRequest { ContentPage = this };
        this.SetValue(Shell.NavBarIsVisibleProperty, false);
        this.SetValue(NavigationPage.HasNavigationBarProperty, false);
        // InitializeComponent creates statusBar, so this must run after it. The indexer throws if
        // "lipstick" is missing from the application resources.
        statusBar.StatusBarColor = (Color)Application.Current.Resources["lipstick"];
    }


    protected override void OnAppearing()
    {
        base.OnAppearing();
        VMChequeBookRequest objVM = (VMChequeBookRequest)BindingContext;
        // Runs on every appearance, including a return from a later page, so the view model
        // refreshes its fields each time and not only once.
        objVM.SetProperties();
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
    }

    /// <summary>
    /// The tree is built in code. The popups are added to AbsoluteMainLayout after pageStack, so
    /// they draw above the form and the Continue button.
    /// </summary>
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = (Color)GetStaticResource("lipstick"),
            StatusBarStyle = StatusBarStyle.DarkContent
        };
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout { IgnoreSafeArea = true };
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        var pageTap = new TapGestureRecognizer();
        pageTap.Tapped += TapGestureRecognizer_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(pageTap);

        var background = new Image
        {
            Source = ImageSource.FromFile("bgright"),
            Aspect = Aspect.AspectFill
        };
        SetFullBounds(background);
        AbsoluteMainLayout.Children.Add(background);

        var pageStack = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            BackgroundColor = (Color)GetStaticResource("lipstick")
        };
        SetFullBounds(pageStack);

        var header = new TemplatedView
        {
            ControlTemplate = (ControlTemplate)GetStaticResource("PostLogonDefaultTheme")
        };
        pageStack.Children.Add(header);

        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        var formStack = new StackLayout
        {
            Margin = (Thickness)GetStaticResource("TL14T21R14")
        };
        formStack.SetDynamicResource(VisualElement.StyleProperty, "AbsoluteLayout_StackLayout");

        var rowMargin = new Thickness(0, 10, 0, 0);

        ddlAccountNumber = CreateDropdown(DraraRiaResx.label_account_number_with_colon, "AccountNo", "ddlAccountNumber");
        ddlAccountNumber.Margin = (Thickness)GetStaticResource("TB10");
        formStack.Children.Add(CreateFieldRow(ddlAccountNumber, "FrameHeight60", new Thickness(0)));

        ddlTypeOfRequest = CreateDropdown(DraraRiaResx.label_request_type_with_colon, "RequestType", "ddlTypeOfRequest");
        formStack.Children.Add(CreateFieldRow(ddlTypeOfRequest, "FrameHeight60", rowMargin));

        ddlBookNo = CreateDropdown(DraraRiaResx.label_no_of_book_with_colon, "NoOfBook", "ddlBookNo");
        formStack.Children.Add(CreateFieldRow(ddlBookNo, "FrameHeight60", rowMargin));

        ddlPickupBranch = CreateDropdown(DraraRiaResx.label_pickup_branch_with_colon, "PickUpBranch", "ddlPickupBranch");
        formStack.Children.Add(CreateFieldRow(ddlPickupBranch, "FrameHeight60", rowMargin));

        RequestDate = new EntryItemDate { Margin = new Thickness(0) };
        RequestDate.SetValue(EntryItemDate.LabelTextProperty, DraraRiaResx.label_date_with_colon);
        RequestDate.SetBinding(EntryItemDate.InputTextProperty, "txtRequestdate.Value");
        RequestDate.SetBinding(EntryItemDate.InputIsNotValidProperty, "txtRequestdate.IsNotValid");
        RequestDate.SetBinding(EntryItemDate.ValidationMessgeToShowProperty, "txtRequestdate.IsNotValid");
        RequestDate.SetBinding(EntryItemDate.ErrorMessgeToShowProperty, "txtRequestdate.ValidationMessage", BindingMode.TwoWay);
        AddEntryTapped(RequestDate, "RequestDate");
        formStack.Children.Add(CreateFieldRow(RequestDate, "FrameHeight80", rowMargin));

        RequestTime = new EntryItemTime();
        RequestTime.SetValue(EntryItemTime.LabelTextProperty, DraraRiaResx.label_time_with_colon);
        RequestTime.SetBinding(EntryItemTime.InputTextProperty, "txtRequestTime.Value");
        RequestTime.SetBinding(EntryItemTime.InputIsNotValidProperty, "txtRequestTime.IsNotValid");
        RequestTime.SetBinding(EntryItemTime.ValidationMessgeToShowProperty, "txtRequestTime.IsNotValid");
        RequestTime.SetBinding(EntryItemTime.ErrorMessgeToShowProperty, "txtRequestTime.ValidationMessage", BindingMode.TwoWay);
        RequestTime.Margin = (Thickness)GetStaticResource("TB10");
        AddEntryTapped(RequestTime, "RequestTime");
        formStack.Children.Add(CreateFieldRow(RequestTime, "FrameHeight60", rowMargin));

        var feeRow = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Margin = new Thickness(7, 10, 0, 0)
        };

        var feeCaption = new Label
        {
            Text = DraraRiaResx.label_request_fee_with_colon,
            TextColor = (Color)GetStaticResource("black")
        };
        Grid.SetRow(feeCaption, 0);
        Grid.SetColumn(feeCaption, 0);
        feeCaption.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        feeRow.Children.Add(feeCaption);

        var feeValue = new Label
        {
            HorizontalTextAlignment = TextAlignment.Start,
            TextColor = (Color)GetStaticResource("greyishBrown"),
            Padding = new Thickness(10, 0, 0, 0),
            Opacity = 0.8
        };
        Grid.SetRow(feeValue, 0);
        Grid.SetColumn(feeValue, 1);
        feeValue.SetBinding(Label.TextProperty, "RequestFee.Value");
        feeValue.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        feeRow.Children.Add(feeValue);

        formStack.Children.Add(feeRow);
        scrollView.Content = formStack;
        pageStack.Children.Add(scrollView);

        btnContinue = new Button
        {
            Text = DraraRiaResx.button_continue,
            VerticalOptions = LayoutOptions.EndAndExpand
        };
        AbsoluteLayout.SetLayoutBounds(btnContinue, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(btnContinue, AbsoluteLayoutFlags.All);
        btnContinue.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        btnContinue.SetBinding(VisualElement.IsEnabledProperty, "IsButtonEnable");
        btnContinue.SetBinding(VisualElement.BackgroundColorProperty, "ButtonColor");
        btnContinue.Clicked += btnContinue_Clicked;
        pageStack.Children.Add(btnContinue);

        AbsoluteMainLayout.Children.Add(pageStack);

        AccountNoPopUp = new PopUpAccountDropDown();
        AccountNoPopUp.SetValue(PopUpAccountDropDown.PopupHeaderTextProperty, DraraRiaResx.label_AccountwithS);
        AccountNoPopUp.SetBinding(PopUpAccountDropDown.PopupItemsSourceProperty, "AccountItemsSource");
        AccountNoPopUp.SetBinding(PopUpAccountDropDown.PopupSelectedItemProperty, "AccountNoItemSelected", BindingMode.TwoWay);
        AccountNoPopUp.SetBinding(PopUpAccountDropDown.IsPopupVisibleVisibleProperty, "IsPopUpDropDownOpen", BindingMode.TwoWay);
        AccountNoPopUp.SetValue(PopUpAccountDropDown.PopupHeightProperty, (double)GetStaticResource("PopupHeight_MD"));
        SetFullBounds(AccountNoPopUp);
        AbsoluteMainLayout.Children.Add(AccountNoPopUp);

        RequestTypePopup = CreatePopup(DraraRiaResx.label_request_type, "RequestTypeItemsSource", "RequestTypeItemSelected");
        AbsoluteMainLayout.Children.Add(RequestTypePopup);

        PushUpBranchPopup = CreatePopup(DraraRiaResx.label_branch, "PickUpBranchItemsSource", "PickUpBranchItemSelected");
        AbsoluteMainLayout.Children.Add(PushUpBranchPopup);

        NoOfBookPopUp = CreatePopup(DraraRiaResx.label_book_no, "NoOfBookItemsSource", "NoOfBookItemSelected");
        AbsoluteMainLayout.Children.Add(NoOfBookPopUp);

        Content = AbsoluteMainLayout;
        RegisterNames();
    }

    /// <summary>
    /// Page resources win over application resources. Returns null when neither has the key, and a
    /// cast such as (double) on that null throws.
    /// </summary>
    private object GetStaticResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }

    /// <summary>
    /// Proportional bounds (0, 0, 1, 1) stretch the view over the whole AbsoluteLayout, whatever
    /// the screen size.
    /// </summary>
    private static void SetFullBounds(BindableObject view)
    {
        AbsoluteLayout.SetLayoutBounds(view, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
    }

    private static void AddEntryTapped(View view, string parameter)
    {
        // The string parameter tells the shared EntryTappedCommand which field was tapped.
        var tap = new TapGestureRecognizer { CommandParameter = parameter };
        // Bound by path, so the command resolves from the page BindingContext that the gesture
        // inherits through its view.
        tap.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        view.GestureRecognizers.Add(tap);
    }

    private StackLayout CreateFieldRow(View field, string heightKey, Thickness margin)
    {
        var row = new StackLayout
        {
            Spacing = 0,
            HeightRequest = (double)GetStaticResource(heightKey),
            Margin = margin
        };
        row.Children.Add(field);
        return row;
    }

    private static EntryItemDropdown CreateDropdown(string labelText, string fieldPath, string tapParameter)
    {
        var dropdown = new EntryItemDropdown();
        dropdown.SetValue(EntryItemDropdown.LabelTextProperty, labelText);
        dropdown.SetBinding(EntryItemDropdown.InputTextProperty, fieldPath + ".Value");
        dropdown.SetBinding(EntryItemDropdown.InputIsNotValidProperty, fieldPath + ".IsNotValid");
        // Both the flag and the message visibility follow IsNotValid, so the message shows exactly
        // while the field is invalid.
        dropdown.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, fieldPath + ".IsNotValid");
        dropdown.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, fieldPath + ".ValidationMessage");
        AddEntryTapped(dropdown, tapParameter);
        return dropdown;
    }

    private PopupDropDown CreatePopup(string headerText, string itemsSourcePath, string selectedItemPath)
    {
        var popup = new PopupDropDown();
        popup.SetValue(PopupDropDown.PopupHeaderTextProperty, headerText);
        popup.SetBinding(PopupDropDown.PopupItemsSourceProperty, itemsSourcePath, BindingMode.TwoWay);
        popup.SetBinding(PopupDropDown.PopupSelectedItemProperty, selectedItemPath, BindingMode.TwoWay);
        // Every popup binds the same IsPopUpDropDownOpen flag.
        popup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, "IsPopUpDropDownOpen", BindingMode.TwoWay);
        popup.SetValue(PopupDropDown.PopupHeightProperty, (double)GetStaticResource("PopupHeight_MD"));
        SetFullBounds(popup);
        return popup;
    }
}
