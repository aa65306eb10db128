/*
 * Builds the schedule page's whole visual tree in code: a back-button header, payment-type and
 * status filter dropdowns, an instruction switch, and a list of scheduled instructions, all bound
 * by property name to the binding context, with overlays stacked above them. Static helpers read
 * application resources, stretch views across an AbsoluteLayout, and create the cards, dropdowns
 * and popups that the builder reuses.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.ViewModel.Schedule;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui;
using Microsoft.Maui.Storage;

namespace LorvaVel.Corporate.Schedule;

public partial class Schedule : ContentPage, IQueryAttributable
{
    #region Variable declarations

    ScheduleViewModel scheduleInstructionViewModel;

    StatusBarBehavior statusBar;
    AbsoluteLayout AbsoluteMainLayout;
    TemplatedView controlTemplate;
    EntryItemDropdown ddlPaymentType;
    EntryItemDropdown ddlAllStatus;
    StackLayout toggleInst;
    Label lblInstructions;
    ListView ScheduledInstructionList;
    StackLayout blurbackground;
    OptionMenuSchedule Menuoption;
    PopupDropDown PopupPaymentType;
    PopupDropDown PopupAllStatus;
    AuthorizationAlert authorizationAlertPopUp;
    AuthorisationMechanismPopup authorisationMechanism;

    #endregion

    /// <summary>
    /// Children added to contentLayout later draw above earlier ones, so the curve background sits
    /// lowest and the blur layer, option menu, filter popups and authorisation overlays cover the
    /// list, in that order.
    /// </summary>
    private void InitializeComponent()
    {
        Shell.SetNavBarIsVisible(this, false);
        SetDynamicResource(BackgroundColorProperty, "bodycolor");

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = GetResource<Color>("lipstick"),
            StatusBarStyle = StatusBarStyle.DarkContent
        };
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout
        {
            IgnoreSafeArea = true,
            BackgroundColor = GetResource<Color>("bodycolor")
        };
        AbsoluteMainLayout.SetDynamicResource(StyleProperty, "MainAbsoluteContainer");

        var mainStack = new StackLayout
        {
            BackgroundColor = GetResource<Color>("lipstick")
        };
        FillAbsoluteLayout(mainStack);

        controlTemplate = new TemplatedView
        {
            ControlTemplate = GetResource<ControlTemplate>("JustBack"),
            VerticalOptions = LayoutOptions.Start
        };
        mainStack.Children.Add(controlTemplate);

        var contentLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        contentLayout.SetDynamicResource(BackgroundColorProperty, "bodycolor");
        var outerTap = new TapGestureRecognizer();
        outerTap.Tapped += OuterTapGestureRecognizer_Tapped;
        contentLayout.GestureRecognizers.Add(outerTap);

        var curveBackground = new CurveBackground();
        FillAbsoluteLayout(curveBackground);
        contentLayout.Children.Add(curveBackground);

        var pageStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        FillAbsoluteLayout(pageStack);

        var bodyStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent,
            Orientation = StackOrientation.Vertical,
            Spacing = 0
        };

        var filterStack = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(10, 10, 10, 0)
        };

        ddlPaymentType = CreateFilterDropdown(BankFlexResx.SCHEDULE_PAYMENT_TYPE_All, "G", "PaymentType", "ddlPaymentType");
        var paymentTypeCard = CreateCard(new Thickness(0, 5, 0, 5));
        paymentTypeCard.Content = ddlPaymentType;
        filterStack.Children.Add(paymentTypeCard);

        ddlAllStatus = CreateFilterDropdown(BankFlexResx.label_all_status, ",", "AllStatus", "ddlAllStatus");
        var allStatusCard = CreateCard(new Thickness(0, 5, 0, 5));
        allStatusCard.Content = ddlAllStatus;
        filterStack.Children.Add(allStatusCard);

        toggleInst = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0
        };
        var toggleCard = CreateCard(new Thickness(0, 5, 0, 8));
        var toggleStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0
        };
        var toggleGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ColumnSpacing = 0,
            RowSpacing = 5,
            Padding = new Thickness(0, 0),
            BackgroundColor = Colors.White
        };
        toggleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(GetResource<double>("Size60")) });
        toggleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.7, GridUnitType.Star) });
        toggleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });

        lblInstructions = new Label
        {
            Text = BankFlexResx.own_standing_instruction,
            Margin = new Thickness(10, 0, 0, 0),
            HorizontalOptions = LayoutOptions.Start,
            FontSize = GetResource<double>("Size16"),
            VerticalOptions = LayoutOptions.Center,
            TextColor = GetResource<Color>("black")
        };
        Grid.SetRow(lblInstructions, 0);
        Grid.SetColumn(lblInstructions, 0);
        toggleGrid.Children.Add(lblInstructions);

        var instructionSwitch = new Switch
        {
            Scale = GetResource<double>("ScaleSize"),
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 0, 0, 0)
        };
        instructionSwitch.SetDynamicResource(StyleProperty, "SwitchStyle");
        Grid.SetRow(instructionSwitch, 0);
        Grid.SetColumn(instructionSwitch, 1);
        instructionSwitch.SetBinding(Switch.IsToggledProperty, new Binding("IsAllStatusInstruction", BindingMode.TwoWay));
        instructionSwitch.Toggled += Switch_Toggled;

        var onState = new VisualState { Name = "On" };
        onState.Setters.Add(new Setter { Property = Switch.ThumbColorProperty, Value = Color.FromArgb("#0a3b7d") });
        onState.Setters.Add(new Setter { Property = Switch.OnColorProperty, Value = Color.FromArgb("#0c57bb") });
        var offState = new VisualState { Name = "Off" };
        offState.Setters.Add(new Setter { Property = Switch.ThumbColorProperty, Value = Colors.Gray });
        offState.Setters.Add(new Setter { Property = Switch.OnColorProperty, Value = Color.FromArgb("#606060") });
        var commonStates = new VisualStateGroup { Name = "CommonStates" };
        commonStates.States.Add(onState);
        commonStates.States.Add(offState);
        VisualStateManager.SetVisualStateGroups(instructionSwitch, new VisualStateGroupList { commonStates });
        toggleGrid.Children.Add(instructionSwitch);

        toggleStack.Children.Add(toggleGrid);
        toggleCard.Content = toggleStack;
        toggleInst.Children.Add(toggleCard);
        filterStack.Children.Add(toggleInst);
        bodyStack.Children.Add(filterStack);

        var listStack = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(5, 0, 5, 10),
            BackgroundColor = Colors.Transparent
        };

        var emptyResultLabel = new Label
        {
            Margin = new Thickness(10, 20, 0, 0)
        };
        emptyResultLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage"));
        emptyResultLabel.SetBinding(IsVisibleProperty, new Binding("IsScheduledInstructionResultEmpty"));
        listStack.Children.Add(emptyResultLabel);

        ScheduledInstructionList = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
        {
            BackgroundColor = Colors.Transparent,
            HasUnevenRows = true,
            Margin = new Thickness(0),
            SeparatorVisibility = SeparatorVisibility.None
        };
        ScheduledInstructionList.SetBinding(IsVisibleProperty, new Binding("IsScheduledInstructionResultEmpty", converter: GetResource<IValueConverter>("negateBooleanConverter")));
        ScheduledInstructionList.SetBinding(ListView.ItemsSourceProperty, new Binding("ScheduledIntructionList"));
        ScheduledInstructionList.ItemAppearing += Transaction_ItemAppearing;

        var footerStack = new StackLayout
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        var footerSpacer = new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        footerSpacer.SetDynamicResource(HeightRequestProperty, "AccountfooterMargin");
        footerStack.Children.Add(footerSpacer);
        ScheduledInstructionList.Footer = footerStack;
        ScheduledInstructionList.ItemTemplate = new DataTemplate(CreateInstructionItemTemplate);

        listStack.Children.Add(ScheduledInstructionList);
        bodyStack.Children.Add(listStack);
        pageStack.Children.Add(bodyStack);
        contentLayout.Children.Add(pageStack);

        blurbackground = new StackLayout
        {
            IsVisible = false,
            BackgroundColor = Colors.Black,
            Opacity = 0.5
        };
        FillAbsoluteLayout(blurbackground);
        var blurTap = new TapGestureRecognizer();
        blurTap.Tapped += BlurBackground_Tapped;
        blurbackground.GestureRecognizers.Add(blurTap);
        contentLayout.Children.Add(blurbackground);

        Menuoption = new OptionMenuSchedule();
        FillAbsoluteLayout(Menuoption);
        Menuoption.IsVisible = false;
        contentLayout.Children.Add(Menuoption);

        PopupPaymentType = CreateFilterPopup(BankFlexResx.label_payment_types, "PaymentTypeItemSource", "PaymentTypeItemSelected");
        contentLayout.Children.Add(PopupPaymentType);

        PopupAllStatus = CreateFilterPopup(BankFlexResx.label_all_status, "AllStatusItemSource", "AllStatusItemSelected");
        contentLayout.Children.Add(PopupAllStatus);

        authorizationAlertPopUp = new AuthorizationAlert();
        FillAbsoluteLayout(authorizationAlertPopUp);
        authorizationAlertPopUp.IsVisible = false;
        contentLayout.Children.Add(authorizationAlertPopUp);

        authorisationMechanism = new AuthorisationMechanismPopup();
        FillAbsoluteLayout(authorisationMechanism);
        authorisationMechanism.IsVisible = false;
        contentLayout.Children.Add(authorisationMechanism);

        mainStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(mainStack);
        Content = AbsoluteMainLayout;
        RegisterNames();
    }

    /// <summary>
    /// A missing key, or no running application, yields default: 0 for a double, null for a Color.
    /// A stored value of another type makes the cast throw.
    /// </summary>
    static T GetResource<T>(string key)
    {
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
            return (T)value;
        return default;
    }

    /// <summary>
    /// Proportional bounds 0,0,1,1 with all flags make the view fill its whole AbsoluteLayout
    /// parent.
    /// </summary>
    static void FillAbsoluteLayout(BindableObject view)
    {
        AbsoluteLayout.SetLayoutBounds(view, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
    }

    /// <summary>
    /// Callers differ only in the margin they pass.
    /// </summary>
    static Border CreateCard(Thickness margin)
    {
        return new Border
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(0),
            Margin = margin,
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.FillAndExpand,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10,
                Opacity = 0.3f
            }
        };
    }

    /// <summary>
    /// Paths are built from fieldPath, so "PaymentType" binds PaymentType.Value,
    /// PaymentType.IsNotValid and PaymentType.ValidationMessage. Taps run EntryTappedCommand with
    /// commandParameter to identify the dropdown.
    /// </summary>
    static EntryItemDropdown CreateFilterDropdown(string labelText, string fieldIcon, string fieldPath, string commandParameter)
    {
        var dropdown = new EntryItemDropdown();
        dropdown.SetValue(EntryItemDropdown.LabelTextProperty, labelText);
        dropdown.SetValue(EntryItemDropdown.FieldIconProperty, fieldIcon);
        dropdown.SetBinding(EntryItemDropdown.InputTextProperty, new Binding(fieldPath + ".Value"));
        dropdown.SetBinding(EntryItemDropdown.InputIsNotValidProperty, new Binding(fieldPath + ".IsNotValid"));
        dropdown.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, new Binding(fieldPath + ".IsNotValid"));
        dropdown.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, new Binding(fieldPath + ".ValidationMessage"));
        dropdown.SetValue(EntryItemDropdown.InputMaxcharProperty, "35");

        var tap = new TapGestureRecognizer { CommandParameter = commandParameter };
        tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EntryTappedCommand"));
        dropdown.GestureRecognizers.Add(tap);
        return dropdown;
    }

    static PopupDropDown CreateFilterPopup(string headerText, string itemsSourcePath, string selectedItemPath)
    {
        var popup = new PopupDropDown();
        popup.SetValue(PopupDropDown.PopupHeaderTextProperty, headerText);
        popup.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding(itemsSourcePath, BindingMode.TwoWay));
        popup.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding(selectedItemPath, BindingMode.TwoWay));
        // Every popup built here binds visibility two-way to the same IsPopUpDropDownOpen flag, so
        // that one flag governs both filter popups.
        popup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        popup.SetValue(PopupDropDown.PopupHeightProperty, GetResource<double>("PopupHeight_MD"));
        FillAbsoluteLayout(popup);
        popup.SetValue(PopupDropDown.BlurImageProperty, true);
        return popup;
    }
}
