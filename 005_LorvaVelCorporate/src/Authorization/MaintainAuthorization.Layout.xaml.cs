using System;
using System.Collections.Generic;
using System.Linq;
//using DraraRia.Core.Model.TypeService.Response; // namespace not in this program
//using LorvaVel.Corporate.Model.BioChallenge.Request; // namespace not in this program
//using LorvaVel.Corporate.Model.Layout; // namespace not in this program
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
//using LorvaVel.Utilities; // namespace not in this program
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;
using Mopups.Services;

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    #region MEMBER
    MaintainAuthorizationViewModel _viewModel;
    bool _isFromNotification = false;

    StatusBarBehavior statusBar;
    AbsoluteLayout AbsoluteMainLayout;
    TemplatedView controlTemplate;
    EntryItemDropdown ddlServiceType;
    EntryItemDropdown ddlInstructionStatus;
    EntryItemDropdown ddlTransactionStatus;
    StackLayout toggleInst;
    Label lblInstructions;
    Button btnPendingInstructionSummary;
    ListView authorisationIntructionList;
    Button btnRevert;
    Button btnApprove;
    PopupDropDown PopupServiceType;
    PopupDropDown PopupTransactionStatus;
    PopupDropDown PopupInstructionStatus;
    RevertDeclinePopup PopupRevertDeclinePopup;
    AuthorizationAlert authorizationAlertPopUp;
    BankFlexConfirmPopup Popup; // DraraRiaConfirmPopup is 008's BankFlexConfirmPopup
    AuthorisationMechanismPopup authorisationMechanism;
    #endregion

    #region CONSTRUCTER
#if MAINTAINAUTHORIZATION_OTHER_DESIGN // takes its view model from a XAML binding context that this page has not; the page is built by MaintainAuthorization(MaintainAuthorizationViewModel)
    public MaintainAuthorization()
	{
		InitializeComponent();
        // The view model is taken from the BindingContext, so the layout must set it before this
        // line; otherwise the next line throws a null reference.
        _viewModel = this.BindingContext as MaintainAuthorizationViewModel;
        _viewModel._mainPage = this;
        this.SetValue(Shell.NavBarIsVisibleProperty, false);
        this.SetValue(NavigationPage.HasNavigationBarProperty, false);
        // Keeps the screen awake while this page exists; it is not reset in the code shown.
        DeviceDisplay.KeepScreenOn = true;
    }
#endif
    #endregion

    #region LAYOUT
    /// <summary>
    /// Builds the page layout.
    /// </summary>
    void InitializeComponent()
    {
        this.SetValue(Shell.NavBarIsVisibleProperty, false);
        this.SetValue(NavigationPage.HasNavigationBarProperty, false);
        this.SetDynamicResource(BackgroundColorProperty, "bodycolor");

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = (Color)Application.Current.Resources["lipstick"],
            StatusBarStyle = CommunityToolkit.Maui.Core.StatusBarStyle.DarkContent,
        };
        this.Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout
        {
            IgnoreSafeArea = true,
            BackgroundColor = (Color)Application.Current.Resources["lipstick"],
        };
        AbsoluteMainLayout.SetDynamicResource(StyleProperty, "MainAbsoluteContainer");

        TapGestureRecognizer outerTapGestureRecognizer = new TapGestureRecognizer();
        outerTapGestureRecognizer.Tapped += OuterTapGestureRecognizer_Tapped;
        AbsoluteMainLayout.GestureRecognizers.Add(outerTapGestureRecognizer);

        //Main
        StackLayout mainLayout = new StackLayout
        {
            BackgroundColor = (Color)Application.Current.Resources["lipstick"],
        };
        SetFullBounds(mainLayout);

        controlTemplate = new TemplatedView
        {
            ControlTemplate = (ControlTemplate)Application.Current.Resources["JustBack"],
            VerticalOptions = LayoutOptions.Start,
        };
        mainLayout.Children.Add(controlTemplate);

        AbsoluteLayout bodyLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
        };
        bodyLayout.SetDynamicResource(BackgroundColorProperty, "bodycolor");

        CurveBackground curveBackground = new CurveBackground();
        SetFullBounds(curveBackground);
        bodyLayout.Children.Add(curveBackground);

        StackLayout contentLayout = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent,
        };
        SetFullBounds(contentLayout);

        //Filters
        StackLayout filterLayout = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(10, 10, 10, 0),
            BackgroundColor = Colors.Transparent,
        };

        ddlServiceType = CreateFilterDropdown(DraraRiaResx.label_Service_Type, "S", "ServiceType", "ddlServiceType");
        filterLayout.Children.Add(CreateCardBorder(ddlServiceType, LayoutOptions.FillAndExpand, new Point(0, 5), 10f));

        ddlInstructionStatus = CreateFilterDropdown(DraraRiaResx.label_instruction_status, ",", "InstructionStatus", "ddlInstructionStatus");
        filterLayout.Children.Add(CreateCardBorder(ddlInstructionStatus, LayoutOptions.FillAndExpand, new Point(0, 5), 10f));

        ddlTransactionStatus = CreateFilterDropdown(DraraRiaResx.label_transaction_status, "e", "TransactionStatus", "ddlTransactionStatus");
        ddlTransactionStatus.IsVisible = true;
        filterLayout.Children.Add(CreateCardBorder(ddlTransactionStatus, LayoutOptions.FillAndExpand, new Point(0, 5), 10f));

        //Toggle
        toggleInst = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            IsVisible = false,
            Spacing = 0,
            VerticalOptions = LayoutOptions.Start,
            HeightRequest = (double)Application.Current.Resources["Size80"],
        };

        Grid toggleGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            ColumnSpacing = 0,
            RowSpacing = 5,
            Padding = new Thickness(0, 0),
            BackgroundColor = Colors.White,
        };
        toggleGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength((double)Application.Current.Resources["Size50"]) /* Size50 is a double (SharedStyles) */ });
        toggleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.7, GridUnitType.Star) });
        toggleGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });

        lblInstructions = new Label
        {
            Text = DraraRiaResx.my_authorization,
            Margin = new Thickness(10, 0, 0, 0),
            FontSize = (double)Application.Current.Resources["Size16"],
            HorizontalOptions = LayoutOptions.Start,
            VerticalOptions = LayoutOptions.Center,
            TextColor = Colors.Black,
        };
        Grid.SetRow(lblInstructions, 0);
        Grid.SetColumn(lblInstructions, 0);
        toggleGrid.Children.Add(lblInstructions);

        Switch instructionSwitch = new Switch
        {
            Scale = (double)Application.Current.Resources["ScaleSize"],
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 0, 10, 0),
        };
        instructionSwitch.SetDynamicResource(StyleProperty, "SwitchStyle");
        Grid.SetRow(instructionSwitch, 0);
        Grid.SetColumn(instructionSwitch, 1);
        instructionSwitch.SetBinding(Switch.IsToggledProperty, new Binding("IsAllInstruction", BindingMode.TwoWay));
        instructionSwitch.Toggled += Switch_Toggled;

        //CommonState
        VisualStateManager.SetVisualStateGroups(instructionSwitch, new VisualStateGroupList
        {
            new VisualStateGroup
            {
                Name = "CommonStates",
                States =
                {
                    new VisualState
                    {
                        Name = "On",
                        Setters =
                        {
                            new Setter { Property = Switch.ThumbColorProperty, Value = Color.FromArgb("#0a3b7d") },
                            new Setter { Property = Switch.OnColorProperty, Value = Color.FromArgb("#0c57bb") }
                        },
                    },
                    new VisualState
                    {
                        Name = "Off",
                        Setters =
                        {
                            new Setter { Property = Switch.ThumbColorProperty, Value = Colors.Gray },
                            new Setter { Property = Switch.OnColorProperty, Value = Color.FromArgb("#606060") }
                        },
                    },
                }
            }
        });
        toggleGrid.Children.Add(instructionSwitch);

        StackLayout toggleContent = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Children = { toggleGrid }
        };
        toggleInst.Children.Add(CreateCardBorder(toggleContent, LayoutOptions.Start, new Point(0, 0), 20f));
        filterLayout.Children.Add(toggleInst);

        //Summary
        StackLayout summaryLayout = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0, 0, 0, 0),
            BackgroundColor = Colors.Transparent,
            HeightRequest = (double)Application.Current.Resources["Size80"],
        };
        btnPendingInstructionSummary = new Button
        {
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            Text = DraraRiaResx.lbl_pending_instruction_summary,
        };
        btnPendingInstructionSummary.SetDynamicResource(StyleProperty, "button_style");
        btnPendingInstructionSummary.Clicked += BtnPendingInstructionSummary_Clicked;
        summaryLayout.Children.Add(btnPendingInstructionSummary);
        filterLayout.Children.Add(summaryLayout);

        contentLayout.Children.Add(filterLayout);

        //List
        StackLayout listLayout = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(5, 0, 5, 10),
            BackgroundColor = Colors.Transparent,
        };

        Label errorLabel = new Label { Margin = new Thickness(10, 20, 0, 0) };
        errorLabel.SetBinding(Label.TextProperty, new Binding("ErrorMessage"));
        errorLabel.SetBinding(IsVisibleProperty, new Binding("IsInstructionResultEmpty"));
        listLayout.Children.Add(errorLabel);

        authorisationIntructionList = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
        {
            BackgroundColor = Colors.Transparent,
            HasUnevenRows = true,
            Margin = new Thickness(0),
            SeparatorVisibility = SeparatorVisibility.None,
            SelectionMode = ListViewSelectionMode.None,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ItemTemplate = new DataTemplate(LoadInstructionItemTemplate), // the item template is .InstructionItemTemplate's LoadInstructionItemTemplate
        };
        authorisationIntructionList.SetBinding(IsVisibleProperty, new Binding("IsInstructionResultEmpty", converter: (IValueConverter)Application.Current.Resources["negateBooleanConverter"]));
        authorisationIntructionList.ItemAppearing += Transaction_ItemAppearing;
        authorisationIntructionList.SetBinding(ListView.ItemsSourceProperty, new Binding("AuthorisationIntructionList"));
        listLayout.Children.Add(authorisationIntructionList);

        contentLayout.Children.Add(listLayout);
        bodyLayout.Children.Add(contentLayout);
        mainLayout.Children.Add(bodyLayout);
        AbsoluteMainLayout.Children.Add(mainLayout);

        //Actions
        StackLayout actionLayout = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Padding = new Thickness(10, 0),
            BackgroundColor = Colors.Transparent,
            VerticalOptions = LayoutOptions.End,
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            Margin = new Thickness(0, 0, 0, 30),
        };
        SetFullBounds(actionLayout);

        btnRevert = new Button
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Text = DraraRiaResx.AUTHORISATION_ACTION_REVERT_BACK,
            TextColor = Colors.White,
        };
        btnRevert.SetDynamicResource(StyleProperty, "button_style_revert");
        btnRevert.SetBinding(IsVisibleProperty, new Binding("IsDeclineButtonEnable"));
        btnRevert.SetBinding(BackgroundColorProperty, new Binding("DeclineButtonColor"));
        btnRevert.Clicked += Revert_Click;
        actionLayout.Children.Add(btnRevert);

        actionLayout.Children.Add(new BoxView { WidthRequest = 5 });

        btnApprove = new Button
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Text = DraraRiaResx.AUTHORISATION_ACTION_APPROVE,
            TextColor = Colors.White,
        };
        btnApprove.SetDynamicResource(StyleProperty, "button_style_revert");
        btnApprove.SetBinding(IsVisibleProperty, new Binding("IsApproveButtonEnable"));
        btnApprove.SetBinding(BackgroundColorProperty, new Binding("ApproveButtonColor"));
        btnApprove.Clicked += Approve_Click;
        actionLayout.Children.Add(btnApprove);

        AbsoluteMainLayout.Children.Add(actionLayout);

        //Popups
        PopupServiceType = CreatePopupDropDown(DraraRiaResx.label_Service_Type, "ServiceTypeItemSource", "ServiceTypeItemSelected");
        AbsoluteMainLayout.Children.Add(PopupServiceType);

        PopupTransactionStatus = CreatePopupDropDown(DraraRiaResx.label_transaction_status, "TransactionStatusItemSource", "TransactionStatusItemSelected");
        AbsoluteMainLayout.Children.Add(PopupTransactionStatus);

        PopupInstructionStatus = CreatePopupDropDown(DraraRiaResx.label_instruction_status, "InstructionStatusItemSource", "InstructionStatusItemSelected");
        AbsoluteMainLayout.Children.Add(PopupInstructionStatus);

        PopupRevertDeclinePopup = new RevertDeclinePopup { IsVisible = false };
        PopupRevertDeclinePopup.SetValue(RevertDeclinePopup.PopupHeaderTextProperty, DraraRiaResx.modal_dialog_revertback_confirmation);
        PopupRevertDeclinePopup.SetBinding(RevertDeclinePopup.PopupSelectedItemProperty, new Binding("DeclineRevertTypeItemSelected", BindingMode.TwoWay));
        PopupRevertDeclinePopup.SetValue(RevertDeclinePopup.PopupHeightProperty, (double)Application.Current.Resources["PopupHeight_MD"]);
        SetFullBounds(PopupRevertDeclinePopup);
        PopupRevertDeclinePopup.SetValue(RevertDeclinePopup.BlurImageProperty, true);
        AbsoluteMainLayout.Children.Add(PopupRevertDeclinePopup);

        authorizationAlertPopUp = new AuthorizationAlert();
        SetFullBounds(authorizationAlertPopUp);
        authorizationAlertPopUp.IsVisible = false;
        AbsoluteMainLayout.Children.Add(authorizationAlertPopUp);

        Popup = new BankFlexConfirmPopup();
        SetFullBounds(Popup);
        AbsoluteMainLayout.Children.Add(Popup);

        authorisationMechanism = new AuthorisationMechanismPopup();
        authorisationMechanism.SetBinding(AuthorisationMechanismPopup.CurrentAuthorisationMechanismProperty, new Binding("CurrentAuthorisationMechanism"));
        SetFullBounds(authorisationMechanism);
        authorisationMechanism.IsVisible = false;
        AbsoluteMainLayout.Children.Add(authorisationMechanism);

        this.Content = AbsoluteMainLayout;
        RegisterNames();

        void SetFullBounds(BindableObject view)
        {
            AbsoluteLayout.SetLayoutBounds(view, new Rect(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(view, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
        }

        Border CreateCardBorder(View content, LayoutOptions verticalOptions, Point shadowOffset, float shadowRadius)
        {
            return new Border
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0, 5, 0, 5),
                BackgroundColor = Colors.White,
                VerticalOptions = verticalOptions,
                StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(7) },
                Shadow = new Shadow { Brush = new SolidColorBrush(new Color(0f, 0f, 0f, 1f)), Offset = shadowOffset, Radius = shadowRadius, Opacity = 0.3f },
                Content = content,
            };
        }

        EntryItemDropdown CreateFilterDropdown(string labelText, string fieldIcon, string fieldPath, string commandParameter)
        {
            EntryItemDropdown dropdown = new EntryItemDropdown();
            dropdown.SetValue(EntryItemDropdown.LabelTextProperty, labelText);
            dropdown.SetValue(EntryItemDropdown.FieldIconProperty, fieldIcon);
            dropdown.SetBinding(EntryItemDropdown.InputTextProperty, new Binding(fieldPath + ".Value"));
            dropdown.SetBinding(EntryItemDropdown.InputIsNotValidProperty, new Binding(fieldPath + ".IsNotValid"));
            dropdown.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, new Binding(fieldPath + ".IsNotValid"));
            dropdown.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, new Binding(fieldPath + ".ValidationMessage"));
            dropdown.SetValue(EntryItemDropdown.InputMaxcharProperty, "35");

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer { CommandParameter = commandParameter };
            tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EntryTappedCommand"));
            dropdown.GestureRecognizers.Add(tapGestureRecognizer);
            return dropdown;
        }

        PopupDropDown CreatePopupDropDown(string headerText, string itemsSourcePath, string selectedItemPath)
        {
            PopupDropDown popupDropDown = new PopupDropDown();
            popupDropDown.SetValue(PopupDropDown.PopupHeaderTextProperty, headerText);
            popupDropDown.SetBinding(PopupDropDown.PopupItemsSourceProperty, new Binding(itemsSourcePath, BindingMode.TwoWay));
            popupDropDown.SetBinding(PopupDropDown.PopupSelectedItemProperty, new Binding(selectedItemPath, BindingMode.TwoWay));
            popupDropDown.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, new Binding("IsPopUpDropDownOpen", BindingMode.TwoWay));
            popupDropDown.SetValue(PopupDropDown.PopupHeightProperty, (double)Application.Current.Resources["PopupHeight_MD"]);
            SetFullBounds(popupDropDown);
            popupDropDown.SetValue(PopupDropDown.BlurImageProperty, true);
            return popupDropDown;
        }
    }

    /// <summary>The names the view model and the alerts look elements up by (FindByName), as XAML's x:Name would register them.</summary>
    private void RegisterNames()
    {
        Microsoft.Maui.Controls.Internals.INameScope scope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, scope);
        foreach (var (name, element) in new (string, object)[] { ("AbsoluteMainLayout", AbsoluteMainLayout), ("ddlServiceType", ddlServiceType),
                     ("ddlInstructionStatus", ddlInstructionStatus), ("ddlTransactionStatus", ddlTransactionStatus), ("PopupServiceType", PopupServiceType),
                     ("PopupTransactionStatus", PopupTransactionStatus), ("PopupInstructionStatus", PopupInstructionStatus) })
            scope.RegisterName(name, element);
    }
    #endregion

#if MAINTAINAUTHORIZATION_OTHER_DESIGN // another design's handlers (a view model with checked-instruction and bulk members); the layout above wires the native handlers of .InstructionList, .DetailsAndApprove, .SuccessMessageAndRevert, .DeclineAndDelete, .FilterAndRowActions and .RemovalAndTransferScreens
    #region EVENTS

    /// <summary>
    /// Outers the tap gesture recognizer_ tapped.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">The event arguments.</param>
    void OuterTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // A tap outside any popup closes whichever dropdown is open, because all three share the
        // IsPopUpDropDownOpen flag.
        if (_viewModel.IsPopUpDropDownOpen)
            _viewModel.IsPopUpDropDownOpen = false;
    }

    void AppearDisappearPage(IEnumerable<AuthorisationIntructionModel> intruction,string datefilter)
    {
        // An empty or null result hides the header label. IsPreLogin is cleared only when the date
        // filter is exactly the "no filter" label, and set in every other empty case.
        if (intruction == null || intruction.Count() == 0)
        {
            lblInstructions.IsVisible = false;
            _viewModel.IsInstructionListEmpty = true;
            if (!string.IsNullOrEmpty(datefilter) && datefilter == DraraRiaResx.label_no_filter)
                _viewModel.IsPreLogin = false;
            else
                _viewModel.IsPreLogin = true;
        }
        else
        {
            _viewModel.IsPreLogin = false;
            _viewModel.IsInstructionListEmpty = false;
            lblInstructions.IsVisible = true;
            _viewModel.IsInstructionResultEmpty = false;
        }
    }
    #endregion

#if MAINTAINAUTHORIZATION_REPEATS // another design's handler; the fuller native flow is built (.InstructionList/.DetailsAndApprove/.SuccessMessageAndRevert/.FilterAndRowActions/.RemovalAndTransferScreens)
    void BtnPendingInstructionSummary_Clicked(object sender, EventArgs e)
    {
        var confirmedInstructions = _viewModel.GetConfirmedInstructions();
        // An empty or null set of confirmed instructions shows a "no records" toast instead of the
        // summary popup.
        if (confirmedInstructions != null && confirmedInstructions.Count() > 0)
        {
            var popup = new InstructionSummaryPopup(confirmedInstructions);
            this.ShowPopup(popup);
        }
        else
            _ = CommunityToolkit.Maui.Alerts.Toast.Make(DraraRiaResx.lbl_No_Records_Found, CommunityToolkit.Maui.Core.ToastDuration.Long).Show(_viewModel.CancellationTokenSource.Token);
    }
#endif

    #region CUSTOM EVENTS
    /// <summary>
    /// Revert and approve run the same path; the actual action is picked later from the
    /// revert/decline selection.
    /// </summary>
#if MAINTAINAUTHORIZATION_REPEATS // another design's handler; the fuller native flow is built (.InstructionList/.DetailsAndApprove/.SuccessMessageAndRevert/.FilterAndRowActions/.RemovalAndTransferScreens)
    void Revert_Click(object sender, EventArgs e)
    {
        RevertApprove();
    }
#endif

#if MAINTAINAUTHORIZATION_REPEATS // another design's handler; the fuller native flow is built (.InstructionList/.DetailsAndApprove/.SuccessMessageAndRevert/.FilterAndRowActions/.RemovalAndTransferScreens)
    void Approve_Click(object sender, EventArgs e)
    {
        RevertApprove();
    }
#endif
    async void RevertApprove()
    {
        var selectedInstructions = _viewModel.GetCheckedInstructions();
        // An empty selection only shows an alert; nothing is sent.
        if (selectedInstructions.Count() == 0)
        {
            await Application.Current.MainPage.DisplayAlert(DraraRia.Core.Constants.Constants.ALERT_TITILE_TEXT, LorvaVel.Per.Resources.DraraRiaResx.modal_dialog_no_records_selected, DraraRia.Core.Constants.Constants.ALERT_BUTTON_TEXT);
            return;
        }
        // If any selected instruction is in the withdraw status, the user must first confirm
        // through the authorization alert. The bulk flag tells the later handlers where the flow
        // started.
        if (selectedInstructions.Any(x => (!string.IsNullOrEmpty(x.Status) && x.Status.Equals(DraraRia.Core.Constants.Constants.WITHDRAW,StringComparison.OrdinalIgnoreCase))))
        {
            authorizationAlertPopUp.IsVisible = true;
            _viewModel.IsFromBulkApproveOrDecline = true;
        }
        else
        {
            if (GetAuthorisationType())
            {
                // Returns early so a second tap does not show the confirmation again while it is
                // still open.
                if (Popup.IsVisible)
                    return;
                Popup.IsVisible = true;
            }
            else
            {
                if (Constants.USERVIEWFORAUTHORIZATION || Constants.BIOFORAUTHORIZATION)
                {
                    // The message includes the normal timeout value, given in minutes.
                    Popup.Message = appLabels["modal_dialog_message2"] + " " + Constants.NORMALTIMEOUT + " Minutes " + appLabels["modal_dialog_message4"];
                    Popup.IsVisible = true;
                }
            }
        }
    }

    void PopupServiceType_PopupCanceled(object sender, EventArgs e)
    {
        _viewModel.IsPopUpDropDownOpen = false;
    }
    void PopupTransactionStatus_PopupCanceled(object sender, EventArgs e)
    {
        _viewModel.IsPopUpDropDownOpen = false;
    }
    void PopupInstructionStatus_PopupCanceled(object sender, EventArgs e)
    {
        _viewModel.IsPopUpDropDownOpen = false;
    }

    void PopupRevertDeclinePopup_PopupCanceled(object sender, EventArgs e)
    {
        CancelRevertPopup();
    }

    void AuthorizationAlertPopUpCanceled(object sender, EventArgs e)
    {
        authorizationAlertPopUp.IsVisible = false;
        _viewModel.IsFromBulkApproveOrDecline = false;
    }

    void AuthorizationAlertPopUpContinue(object sender, EventArgs e)
    {
        authorizationAlertPopUp.IsVisible = false;
        if (GetAuthorisationType())
        {
            if (Popup.IsVisible)
                return;
            Popup.IsVisible = true;
            _viewModel.IsFromBulkApproveOrDecline = true;
        }
        else
        {
            if (Constants.USERVIEWFORAUTHORIZATION || Constants.BIOFORAUTHORIZATION)
            {
                Popup.Message = appLabels["modal_dialog_message2"] + " " + Constants.NORMALTIMEOUT + " Minutes " + appLabels["modal_dialog_message4"];
                Popup.IsVisible = true;
            }
        }
    }

    void InstructionViewLostFocus(object sender, Microsoft.Maui.Controls.FocusEventArgs e)
    {
        foreach (var child in (sender as Layout).Children)
        {
            // Only direct Border children are reset to white; nested borders keep their colour.
            if (child.GetType() == typeof(Border))
            {
                var layout = (Border)child;
                layout.BackgroundColor = Colors.White;
            }
        }
    }


    /// <summary>
    /// Pops the top Mopups page first, then resets every mechanism flag so the next approve or
    /// revert starts from a clean state.
    /// </summary>
    async void CancelRevertPopup()
    {        
        await PopupNavigation.PopAsync();
        authorisationMechanism.Isvisible = false;
        authorisationMechanism.Approve = false;
        authorisationMechanism.Decline = false;
        authorisationMechanism.Revert = false;
        if (_viewModel.IsFromBulkApproveOrDecline)
            _viewModel.IsFromBulkApproveOrDecline = false;

    }
    async void ApproveRevertistruction(object sender, EventArgs e)
    {
        // When the mechanism popup is already showing an approve or revert, the choice goes
        // straight to the view model and the dropdown handling below is skipped.
        if (authorisationMechanism.Isvisible && (authorisationMechanism.Revert || authorisationMechanism.Approve))
        {
            _viewModel.AuthorizationRevertApproveDecline();
            return;
        }
        try
        {
            PopupDropDownModel modelClose = new PopupDropDownModel();
            // The event args are cast to PopupDropDownModel, so this handler only works when it is
            // raised with that type; any other sender type throws and is swallowed by the catch
            // below.
            modelClose.SelectedKey = ((PopupDropDownModel)e).SelectedKey;
            //Close Popup
            PopupRevertDeclinePopup.SetValue(RevertDeclinePopup.PopupSelectedItemProperty, modelClose);
            PopupRevertDeclinePopup.IsPopUpDropDownOpen = false;

            // Waits for the dropdown close to finish before another overlay is shown in its place;
            // shortening the delay can make the two overlap.
            await Task.Delay(850);
            if (_viewModel.CurrentAuthorisationMechanism == DraraRiaResx.Mechanism_USER && Constants.USERVIEWFORAUTHORIZATION)
            {
                string messageTitle = $"{appLabels["authorization_label_CONIRM"]}";
                string message = $"{appLabels["header_Wouldyouliketo"]} {((PopupDropDownModel)e).SelectedKey.ToLower()} {appLabels["footer_yourtransaction"]}" + "?";
                string negative = appLabels["Confirm_Positive_Text"]; string positive = appLabels["Confirm_Negative_Text"];
                if (Constants.CYBOPTIONCORPORATDEVICE == Shared.Models.FP_Type.MPIN || Constants.CYBOPTIONCORPORATDEVICE == Shared.Models.FP_Type.MPIN2)
                {
                    message = $"{appLabels["authorization_label_info2"]} {" "} {((PopupDropDownModel)e).SelectedKey.ToLower()} {appLabels["authorization_label_info3"]}";
                    messageTitle = $"{appLabels["authorization_label_CONIRM"]}";
                    negative = appLabels["Confirm_Positive_Text"]; positive = appLabels["Confirm_Negative_Text"];
                }
                // Strips a fixed placeholder phrase that some label texts still contain.
                Popup.Message = message.Replace("approve %27/%27 decline", "");
                Popup.Title = messageTitle;
                // Positive and negative labels are crossed over on purpose. The positive button
                // shows the "Confirm_Positive_Text" label through the variable named negative.
                Popup.PopUpPositiveText = negative;
                Popup.PopUpNegativetext = positive;
                Popup.IsVisible = true;
                // SelectedKey is compared with the localized "approve" label. Any other key,
                // including a case mismatch, is treated as a decline.
                _viewModel.TransactionStatusType = ((PopupDropDownModel)e).SelectedKey == appLabels["approve"] ? DraraRia.Core.Constants.Constants.APPROVE : DraraRia.Core.Constants.Constants.DECLINE;
            }
            else if ((_viewModel.CurrentAuthorisationMechanism == DraraRiaResx.Mechanism_BIO && Constants.BIOFORAUTHORIZATION))
            {
                _viewModel.TransactionStatusType = ((PopupDropDownModel)e).SelectedKey == appLabels["approve"] ? DraraRia.Core.Constants.Constants.APPROVE : DraraRia.Core.Constants.Constants.DECLINE;
            }
            else if ((_viewModel.CurrentAuthorisationMechanism == DraraRiaResx.Mechanism_MPIN && Constants.MPINFORAUTHORIZATION)
                || (_viewModel.CurrentAuthorisationMechanism == DraraRiaResx.Mechanism_New_Device && Constants.MPIN2FORAUTHORIZATION))
            {
                _viewModel.TransactionStatusType = ((PopupDropDownModel)e).SelectedKey == appLabels["approve"] ? DraraRia.Core.Constants.Constants.APPROVE : DraraRia.Core.Constants.Constants.DECLINE;
            }
            else
            {
                // For mechanisms with no extra confirmation step, the action is sent right away.
                _viewModel.TransactionStatusType = ((PopupDropDownModel)e).SelectedKey == appLabels["approve"] ? DraraRia.Core.Constants.Constants.APPROVE : DraraRia.Core.Constants.Constants.DECLINE;
                _viewModel.AuthorizationRevertApproveDecline();
            }
        }
        catch (Exception ex) { }

    }

    async void ConfirmInstructions(object sender, EventArgs e)
    {
        await PopupNavigation.PopAsync();
        // Token confirmation needs one more step: the confirm popup is shown again and the flag is
        // cleared, so the next confirm goes on to submit.
        if (authorisationMechanism.IsToken)
        {
            Popup.IsVisible = true;
            authorisationMechanism.IsToken = false;
            return;
        }
        if (authorisationMechanism.IsBiometric)
        {
            authorisationMechanism.IsBiometric = false;
        }

        // Bulk submission runs only for the in-page flow, not when the page was opened from a
        // notification.
        if (!_isFromNotification)
        {
            // After ConfigureAwait(false) the next lines may run off the UI thread, so the popup
            // change is posted to the main thread.
            await _viewModel.ApprovealDeclineBulkTransaction().ConfigureAwait(false);
            try
            {
                MainThread.BeginInvokeOnMainThread(() => this.Popup.IsVisible = false);
            }
            catch (Exception ex) { }
        }
    }

#if MAINTAINAUTHORIZATION_REPEATS // another design's handler; the fuller native flow is built (.InstructionList/.DetailsAndApprove/.SuccessMessageAndRevert/.FilterAndRowActions/.RemovalAndTransferScreens)
    void Switch_Toggled(object sender, ToggledEventArgs e)
    {
        _ = CommunityToolkit.Maui.Alerts.Toast.Make(e.Value ? DraraRiaResx.lbl_bulk_toggled_on : DraraRiaResx.lbl_bulk_toggled_off, CommunityToolkit.Maui.Core.ToastDuration.Long).Show(_viewModel.CancellationTokenSource.Token);
    }
#endif
    #endregion

#if MAINTAINAUTHORIZATION_REPEATS // another design's handler; the fuller native flow is built (.InstructionList/.DetailsAndApprove/.SuccessMessageAndRevert/.FilterAndRowActions/.RemovalAndTransferScreens)
    private async void Transaction_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        var viewModel = this.BindingContext as MaintainAuthorizationViewModel;
        if (viewModel == null)
            return;
        var list = viewModel.AuthorisationIntructionList;
        if (list == null || list.Count == 0)
            return;
        // A fresh copy is searched on each appearing item, so the cost grows with the list length.
        var index = list.ToList().FindIndex(x => x.IsLoadingMore);
        // Example: with 30 items and the flag at index 19, more = 30 - 20 = 10.
        var more = list.Count - (index >= 0 ? index + 1 : 0);
        // Loads the next page when the item that appears is the trigger row. "more" counts the
        // items after the last row flagged IsLoadingMore, or the whole list when no row is
        // flagged. If that count has reached PagingLimit, the trigger is InitialPageSize - 1 items
        // before the end; otherwise it is the last item.
        if (e.Item is AuthorisationIntructionModel item && ReferenceEquals(item, list[list.Count - more >= viewModel.PagingLimit ? list.Count - (InitialPageSize - 1) : list.Count - 1]))
            if (viewModel.AuthorisationIntructionList != null && (viewModel.AuthorisationIntructionList.Count + 1) >= viewModel.PagingLimit)
                await viewModel.FetchAuthorisedInstructions(DraraRiaResx.label_show_more_filter, false);

    }
#endif

#endif
}
