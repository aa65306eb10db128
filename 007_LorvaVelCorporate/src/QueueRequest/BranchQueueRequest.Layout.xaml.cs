/*
 * Builds the branch queue request page in code. It assembles a scrolling form of branch, service,
 * currency, amount, date, time and note fields bound to view-model paths, with a continue button
 * below them. Three full-page dropdown popups are layered over the form and all share the
 * `IsPopUpDropDownOpen` visibility binding.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

#nullable disable
namespace LorvaVel.Corporate.QueueRequest;

public partial class BranchQueueRequest {
    [MemberNotNull(nameof(statusBar))]
    [MemberNotNull(nameof(AbsoluteMainLayout))]
    [MemberNotNull(nameof(ddlBranch))]
    [MemberNotNull(nameof(ddlService))]
    [MemberNotNull(nameof(ddlCurrency))]
    [MemberNotNull(nameof(txtAmount))]
    [MemberNotNull(nameof(txtQueueDate))]
    [MemberNotNull(nameof(txtQueueTime))]
    [MemberNotNull(nameof(txtNote))]
    [MemberNotNull(nameof(BranchPopup))]
    [MemberNotNull(nameof(ServicePopup))]
    [MemberNotNull(nameof(CurrencyPopup))]
    private void InitializeComponent() {
        statusBar = new StatusBarBehavior();
        AbsoluteMainLayout = new AbsoluteLayout();
        ddlBranch = new EntryItemDropdown();
        ddlService = new EntryItemDropdown();
        ddlCurrency = new EntryItemDropdown();
        txtAmount = new EntryItemAmount();
        txtQueueDate = new EntryItemDate();
        txtQueueTime = new EntryItemTime();
        txtNote = new EntryItemEditor();
        BranchPopup = new PopupDropDown();
        ServicePopup = new PopupDropDown();
        CurrencyPopup = new PopupDropDown();

        var nameScope = Microsoft.Maui.Controls.Internals.NameScope.GetNameScope(this) ?? new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, nameScope);
        nameScope.RegisterName("statusBar", statusBar);
        nameScope.RegisterName("AbsoluteMainLayout", AbsoluteMainLayout);
        nameScope.RegisterName("ddlBranch", ddlBranch);
        nameScope.RegisterName("ddlService", ddlService);
        nameScope.RegisterName("ddlCurrency", ddlCurrency);
        nameScope.RegisterName("txtAmount", txtAmount);
        nameScope.RegisterName("txtQueueDate", txtQueueDate);
        nameScope.RegisterName("txtQueueTime", txtQueueTime);
        nameScope.RegisterName("txtNote", txtNote);
        nameScope.RegisterName("BranchPopup", BranchPopup);
        nameScope.RegisterName("ServicePopup", ServicePopup);
        nameScope.RegisterName("CurrencyPopup", CurrencyPopup);

        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        // Status bar
        statusBar.SetValue(StatusBarBehavior.StatusBarColorProperty, GetStaticResource("lipstick"));
        statusBar.SetValue(StatusBarBehavior.StatusBarStyleProperty, StatusBarStyle.DarkContent);
        Behaviors.Add(statusBar);

        // Main layout
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.IgnoreSafeArea = true;
        var layoutTapGesture = new TapGestureRecognizer();
        layoutTapGesture.Tapped += TapGestureRecognizer_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(layoutTapGesture);

        var pageLayout = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(pageLayout, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageLayout, AbsoluteLayoutFlags.All);
        pageLayout.Spacing = 0;
        pageLayout.Padding = new Thickness(0);
        pageLayout.SetValue(VisualElement.BackgroundColorProperty, GetStaticResource("lipstick"));

        var scrollView = new ScrollView {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        var formLayout = new StackLayout();
        formLayout.SetDynamicResource(VisualElement.StyleProperty, "AbsoluteLayout_StackLayout");
        formLayout.Margin = (Thickness)GetStaticResource("TL14T21R14");

        var themeView = new TemplatedView();
        themeView.SetValue(TemplatedView.ControlTemplateProperty, GetStaticResource("PostLogonDefaultTheme"));
        formLayout.Children.Add(themeView);

        // Branch
        ddlBranch.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_select_branch);
        ddlBranch.SetBinding(EntryItemDropdown.InputTextProperty, "Branch.Value");
        ddlBranch.SetBinding(EntryItemDropdown.InputIsNotValidProperty, "Branch.IsNotValid");
        ddlBranch.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, "Branch.IsNotValid");
        ddlBranch.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, "Branch.ValidationMessage");
        ddlBranch.Margin = (Thickness)GetStaticResource("TB10");
        ddlBranch.GestureRecognizers.Add(CreateEntryTapGesture("ddlBranch"));
        formLayout.Children.Add(ddlBranch);

        // Service
        ddlService.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_select_service);
        ddlService.SetBinding(EntryItemDropdown.InputTextProperty, "Service.Value");
        ddlService.SetBinding(EntryItemDropdown.InputIsNotValidProperty, "Service.IsNotValid");
        ddlService.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, "Service.IsNotValid");
        ddlService.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, "Service.ValidationMessage");
        ddlService.Margin = (Thickness)GetStaticResource("TB10");
        ddlService.GestureRecognizers.Add(CreateEntryTapGesture("ddlService"));
        formLayout.Children.Add(ddlService);

        // Currency
        ddlCurrency.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_currency);
        ddlCurrency.SetBinding(EntryItemDropdown.InputTextProperty, "Currency.Value");
        ddlCurrency.SetBinding(EntryItemDropdown.InputIsNotValidProperty, "Currency.IsNotValid");
        ddlCurrency.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, "Currency.IsNotValid");
        ddlCurrency.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, "Currency.ValidationMessage");
        ddlCurrency.Margin = (Thickness)GetStaticResource("TB10");
        ddlCurrency.GestureRecognizers.Add(CreateEntryTapGesture("ddlCurrency"));
        formLayout.Children.Add(ddlCurrency);

        // Amount
        txtAmount.SetValue(EntryItemAmount.LabelTextProperty, DraraRiaResx.label_amount);
        txtAmount.SetBinding(EntryItemAmount.InputTextProperty, "Amount.Value");
        txtAmount.SetBinding(EntryItemAmount.InputIsNotValidProperty, "Amount.IsNotValid");
        txtAmount.SetBinding(EntryItemAmount.ValidationMessgeToShowProperty, "Amount.IsNotValid");
        txtAmount.SetBinding(EntryItemAmount.ErrorMessgeToShowProperty, "Amount.ValidationMessage");
        txtAmount.Margin = (Thickness)GetStaticResource("TB10");
        txtAmount.SetBinding(EntryItemAmount.SourceAccountCurrencyProperty, "SourceAccountCurrency");
        txtAmount.SetBinding(EntryItemAmount.CurrencySymbolToShowProperty, "CurrencySymbolToShow");
        txtAmount.SetValue(EntryItemAmount.InputKeyboardProperty, "Numeric");
        txtAmount.GestureRecognizers.Add(CreateEntryTapGesture("txtAmount"));
        formLayout.Children.Add(txtAmount);

        // Queue date
        txtQueueDate.SetValue(EntryItemDate.LabelTextProperty, DraraRiaResx.lbl_date);
        txtQueueDate.SetBinding(EntryItemDate.InputTextProperty, new Binding("QueueDate.Value", BindingMode.TwoWay));
        txtQueueDate.SetBinding(EntryItemDate.InputIsNotValidProperty, "QueueDate.IsNotValid");
        txtQueueDate.SetBinding(EntryItemDate.ValidationMessgeToShowProperty, "QueueDate.IsNotValid");
        txtQueueDate.SetBinding(EntryItemDate.ErrorMessgeToShowProperty, new Binding("QueueDate.ValidationMessage", BindingMode.TwoWay));
        txtQueueDate.Margin = (Thickness)GetStaticResource("TB10");
        txtQueueDate.GestureRecognizers.Add(CreateEntryTapGesture("txtQueueDate"));
        formLayout.Children.Add(txtQueueDate);

        // Queue time
        txtQueueTime.SetValue(EntryItemTime.LabelTextProperty, DraraRiaResx.label_time);
        txtQueueTime.SetBinding(EntryItemTime.InputTextProperty, new Binding("QueueTime.Value", BindingMode.TwoWay));
        txtQueueTime.SetBinding(EntryItemTime.InputIsNotValidProperty, "QueueTime.IsNotValid");
        txtQueueTime.SetBinding(EntryItemTime.ValidationMessgeToShowProperty, "QueueTime.IsNotValid");
        txtQueueTime.SetBinding(EntryItemTime.ErrorMessgeToShowProperty, new Binding("QueueTime.ValidationMessage", BindingMode.TwoWay));
        txtQueueTime.Margin = (Thickness)GetStaticResource("TB10");
        txtQueueTime.GestureRecognizers.Add(CreateEntryTapGesture("txtQueueTime"));
        formLayout.Children.Add(txtQueueTime);

        // Note
        txtNote.SetValue(EntryItemEditor.LabelTextProperty, DraraRiaResx.label_note);
        txtNote.SetBinding(EntryItemEditor.InputTextProperty, "Notes.Value");
        txtNote.SetBinding(EntryItemEditor.InputIsNotValidProperty, "Notes.IsNotValid");
        txtNote.SetBinding(EntryItemEditor.ValidationMessgeToShowProperty, "Notes.IsNotValid");
        txtNote.SetBinding(EntryItemEditor.ErrorMessgeToShowProperty, "Notes.ValidationMessage");
        txtNote.SetValue(EntryItemEditor.InputMaxcharProperty, 160);
        txtNote.GestureRecognizers.Add(CreateEntryTapGesture("txtNote"));
        formLayout.Children.Add(txtNote);

        scrollView.Content = formLayout;
        pageLayout.Children.Add(scrollView);

        // Continue button
        var continueButton = new Button();
        AbsoluteLayout.SetLayoutBounds(continueButton, new Rect(0, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(continueButton, AbsoluteLayoutFlags.All);
        continueButton.Text = DraraRiaResx.button_continue;
        continueButton.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        continueButton.VerticalOptions = LayoutOptions.EndAndExpand;
        continueButton.SetBinding(VisualElement.InputTransparentProperty,
            new Binding("IsButtonEnable", converter: (IValueConverter)GetStaticResource("negateBooleanConverter")));
        continueButton.SetBinding(VisualElement.BackgroundColorProperty, "ButtonColor");
        continueButton.Clicked += Button_Clicked;
        pageLayout.Children.Add(continueButton);

        AbsoluteMainLayout.Children.Add(pageLayout);

        // Branch popup
        BranchPopup.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_select_branch);
        BranchPopup.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("BranchItemsSource", BindingMode.TwoWay));
        BranchPopup.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("BranchItemSelected", BindingMode.TwoWay));
        BranchPopup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        BranchPopup.SetBinding(PopupDropDown.PopupHeightProperty, new Binding("BranchPopupHeight", BindingMode.TwoWay));
        AbsoluteLayout.SetLayoutBounds(BranchPopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(BranchPopup, AbsoluteLayoutFlags.All);
        BranchPopup.SetValue(PopupDropDown.BlurImageProperty, true);
        AbsoluteMainLayout.Children.Add(BranchPopup);

        // Service popup
        ServicePopup.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_select_service);
        ServicePopup.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("ServiceItemsSource", BindingMode.TwoWay));
        ServicePopup.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("ServiceItemSelected", BindingMode.TwoWay));
        ServicePopup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        ServicePopup.SetBinding(PopupDropDown.PopupHeightProperty, new Binding("ServicePopupHeight", BindingMode.TwoWay));
        AbsoluteLayout.SetLayoutBounds(ServicePopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(ServicePopup, AbsoluteLayoutFlags.All);
        ServicePopup.SetValue(PopupDropDown.BlurImageProperty, true);
        AbsoluteMainLayout.Children.Add(ServicePopup);

        // Currency popup
        CurrencyPopup.SetValue(PopupDropDown.PopupHeaderTextProperty, DraraRiaResx.label_currency);
        CurrencyPopup.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding("CurrencyItemsSource", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding("CurrencyItemSelected", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
        CurrencyPopup.SetBinding(PopupDropDown.PopupHeightProperty, new Binding("CurrencyPopupHeight", BindingMode.TwoWay));
        AbsoluteLayout.SetLayoutBounds(CurrencyPopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(CurrencyPopup, AbsoluteLayoutFlags.All);
        CurrencyPopup.SetValue(PopupDropDown.BlurImageProperty, true);
        AbsoluteMainLayout.Children.Add(CurrencyPopup);

        Content = AbsoluteMainLayout;
    }

    /// <summary>
    /// Each field gets its own recognizer bound to `EntryTappedCommand`, with the field name as
    /// parameter so that one command can tell the taps apart.
    /// </summary>
    private static TapGestureRecognizer CreateEntryTapGesture(string commandParameter) {
        var gesture = new TapGestureRecognizer();
        gesture.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        gesture.CommandParameter = commandParameter;
        return gesture;
    }

    private object GetStaticResource(string key) {
        // Page resources win over application resources for the same key; a key in neither throws,
        // so page construction fails.
        if (Resources != null && Resources.TryGetValue(key, out var value)) {
            return value;
        }
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)) {
            return value;
        }
        throw new KeyNotFoundException($"StaticResource not found for key {key}");
    }
}
