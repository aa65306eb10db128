using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared.Resources;
using static LorvaVel.Shared.Resources.BankFlexResx;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class RecurringControl : ContentView
{
    private RecurringControl RecurringCtrl;
    private Border frameNow;
    private Border frameLater;
    private Border frameRecurring;
    private EntryItemDate FutureDate;
    private EntryItemDropdown ddlFrequency;
    private EntryItemDate StartDate;
    private Switch noEndDate;
    private EntryItemDate EndDate;

    /// <summary>
    /// The layout is built in code rather than from XAML, and every field is assigned by
    /// InitializeComponent.
    /// </summary>
#if RECURRING_CONTROL_REPEATS // The constructor is built from RecurringControl.xaml.cs, which also sets the colours and wires the date events.
    public RecurringControl()
    {
        InitializeComponent();
    }
#endif

    private void InitializeComponent()
    {
        RecurringCtrl = this;

        var nowLabel = CreateOptionLabel("NowTextColor");
        nowLabel.SetBinding(Label.TextProperty, new Binding("TransferNowText", source: this));

        var nowTap = new TapGestureRecognizer();
        nowTap.Tapped += TapGestureRecognizer_Tapped_1;

        frameNow = CreateOptionBorder("NowBorderColor", "NowBackgroundColor", nowLabel);
        frameNow.StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(0) };
        frameNow.GestureRecognizers.Add(nowTap);
        Grid.SetRow(frameNow, 0);
        Grid.SetColumn(frameNow, 0);

        var laterLabel = CreateOptionLabel("LaterTextColor");
        laterLabel.Text = label_deferred_transfer;

        var laterTap = new TapGestureRecognizer();
        laterTap.Tapped += TapGestureRecognizer_Tapped_2;
        laterLabel.GestureRecognizers.Add(laterTap);

        frameLater = CreateOptionBorder("LaterBorderColor", "LaterBackgroundColor", laterLabel);
        Grid.SetRow(frameLater, 0);
        Grid.SetColumn(frameLater, 1);

        var recurringLabel = CreateOptionLabel("RecurringTextColor");
        recurringLabel.Text = DraraRiaResx.label_recurring_transfer;

        var recurringTap = new TapGestureRecognizer();
        recurringTap.Tapped += TapGestureRecognizer_Tapped_3;
        recurringLabel.GestureRecognizers.Add(recurringTap);

        frameRecurring = CreateOptionBorder("RecurringBorderColor", "RecurringBackgroundColor", recurringLabel);
        frameRecurring.StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(0) };
        frameRecurring.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRecurringVisible", source: this));
        Grid.SetRow(frameRecurring, 0);
        Grid.SetColumn(frameRecurring, 2);

        var optionsGrid = new Grid
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            ColumnSpacing = 0,
            RowSpacing = 0,
            BackgroundColor = Colors.Transparent,
            RowDefinitions = { new RowDefinition(GridLength.Auto) },
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(0.28, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(0.34, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(0.36, GridUnitType.Star))
            }
        };
        optionsGrid.Children.Add(frameNow);
        optionsGrid.Children.Add(frameLater);
        optionsGrid.Children.Add(frameRecurring);

        var optionsLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Padding = new Thickness(0),
            Margin = new Thickness(0, 10, 0, 0),
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        optionsLayout.SetDynamicResource(VisualElement.HeightRequestProperty, "Size50");
        optionsLayout.Children.Add(optionsGrid);

        FutureDate = CreateDateEntry(DraraRiaResx.label_transfer_date, "StartRecurringDate");

        var futureLayout = new StackLayout
        {
            Spacing = 0,
            Padding = new Thickness(0),
            Margin = new Thickness(0, 0, 0, 0)
        };
        futureLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFuture", source: this));
        futureLayout.Children.Add(CreateInputBorder(FutureDate));
        futureLayout.Children.Add(new BoxView { Background = Brush.Transparent, HeightRequest = 10 });

        ddlFrequency = new EntryItemDropdown();
        ddlFrequency.SetValue(EntryItemDropdown.LabelTextProperty, DraraRiaResx.label_recurring_frequency);
        ddlFrequency.SetBinding(EntryItemDropdown.InputTextProperty, new Binding("Frequency.Value"));
        ddlFrequency.SetBinding(EntryItemDropdown.InputIsNotValidProperty, new Binding("Frequency.IsNotValid"));
        ddlFrequency.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, new Binding("Frequency.IsNotValid"));
        ddlFrequency.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, new Binding("Frequency.ValidationMessage"));
        ddlFrequency.SetValue(EntryItemDropdown.FieldIconProperty, "R");

        var frequencyTap = new TapGestureRecognizer { CommandParameter = "ddlFrequency" };
        frequencyTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EntryTappedCommand"));
        ddlFrequency.GestureRecognizers.Add(frequencyTap);

        var frequencyLayout = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        frequencyLayout.Children.Add(CreateInputBorder(ddlFrequency));
        frequencyLayout.Children.Add(new BoxView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 10,
            BackgroundColor = Colors.Transparent
        });

        StartDate = CreateDateEntry(label_start_dt, "StartRecurringDate");

        var startLayout = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start
        };
        startLayout.Children.Add(CreateInputBorder(StartDate));

        noEndDate = new Switch();
        noEndDate.SetDynamicResource(VisualElement.StyleProperty, "SwitchStyle");
        if (FindStaticResource("ScaleSize") is double scaleSize)
        {
            noEndDate.Scale = scaleSize;
        }
        noEndDate.SetBinding(Switch.IsToggledProperty, new Binding("IsNoEndVisible", BindingMode.TwoWay, source: this));

        var onState = new VisualState { Name = "On" };
        onState.Setters.Add(new Setter { Property = Switch.ThumbColorProperty, Value = Color.FromArgb("#0a3b7d") });
        onState.Setters.Add(new Setter { Property = Switch.OnColorProperty, Value = Color.FromArgb("#0c57bb") });

        var offState = new VisualState { Name = "Off" };
        offState.Setters.Add(new Setter { Property = Switch.ThumbColorProperty, Value = Color.FromArgb("#000000") });
        offState.Setters.Add(new Setter { Property = Switch.OnColorProperty, Value = Color.FromArgb("#606060") });

        var commonStates = new VisualStateGroup { Name = "CommonStates" };
        commonStates.States.Add(onState);
        commonStates.States.Add(offState);
        VisualStateManager.SetVisualStateGroups(noEndDate, new VisualStateGroupList { commonStates });

        var noEndDateLabel = new Label
        {
            Text = lblNoEndDate,
            TextColor = Colors.Black
        };
        noEndDateLabel.SetDynamicResource(View.MarginProperty, "SwitchBtn");
        noEndDateLabel.SetDynamicResource(VisualElement.StyleProperty, "txt_h5_semi_bold");

        var noEndDateLayout = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Padding = new Thickness(0, 5, 0, 5),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Margin = new Thickness(0)
        };
        noEndDateLayout.Children.Add(noEndDate);
        noEndDateLayout.Children.Add(noEndDateLabel);

        EndDate = CreateDateEntry(label_end_date, "EndRecurringDate");

        var endDateTap = new TapGestureRecognizer { CommandParameter = "EndDate" };
        endDateTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("EntryTappedCommand"));
        EndDate.GestureRecognizers.Add(endDateTap);

        var endDateLayout = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            Spacing = 0
        };
        endDateLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNoEndVisible",
            converter: FindStaticResource("negateBooleanConverter") as IValueConverter, source: this));
        endDateLayout.Children.Add(CreateInputBorder(EndDate));

        var recurringLayout = new StackLayout
        {
            Margin = new Thickness(0, 0, 0, 0),
            Padding = new Thickness(0),
            Spacing = 0
        };
        recurringLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsRecurring", source: this));
        recurringLayout.Children.Add(frequencyLayout);
        recurringLayout.Children.Add(startLayout);
        recurringLayout.Children.Add(noEndDateLayout);
        recurringLayout.Children.Add(endDateLayout);

        var root = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            IgnoreSafeArea = true
        };
        root.Children.Add(optionsLayout);
        root.Children.Add(futureLayout);
        root.Children.Add(recurringLayout);

        Content = root;
    }

    private Label CreateOptionLabel(string textColorPath)
    {
        var label = new Label
        {
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            Padding = new Thickness(5, 0, 5, 0)
        };
        label.SetDynamicResource(Label.FontSizeProperty, "Size14");
        label.SetBinding(Label.TextColorProperty, new Binding(textColorPath, source: this));
        return label;
    }

    /// <summary>
    /// The stroke and background bind to properties on this control, so the selected option's look
    /// is driven by those properties, not by the tap itself.
    /// </summary>
    private Border CreateOptionBorder(string borderColorPath, string backgroundColorPath, View content)
    {
        var border = new Border
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            StrokeThickness = 1,
            Padding = new Thickness(0),
            Margin = new Thickness(0),
            Content = content
        };
        border.SetDynamicResource(VisualElement.HeightRequestProperty, "Size40");
        border.SetBinding(Border.StrokeProperty, new Binding(borderColorPath, source: this));
        border.SetBinding(VisualElement.BackgroundColorProperty, new Binding(backgroundColorPath, source: this));
        // This binding has no source, so it resolves against the inherited BindingContext rather
        // than this control, unlike the colour bindings above it.
        border.SetBinding(VisualElement.InputTransparentProperty, new Binding("IsNotClickable"));
        return border;
    }

    private Border CreateInputBorder(View content)
    {
        var border = new Border
        {
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            StrokeThickness = 0,
            BackgroundColor = Colors.White,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(5) },
            Shadow = new Shadow
            {
                Brush = new SolidColorBrush(Colors.Black),
                Offset = new Point(0, 5),
                Radius = 10,
                Opacity = 0.3f
            },
            Content = content
        };
        border.SetDynamicResource(VisualElement.HeightRequestProperty, "InputSize");
        return border;
    }

    private EntryItemDate CreateDateEntry(string labelText, string inputPath)
    {
        var entry = new EntryItemDate();
        entry.SetValue(EntryItemDate.LabelTextProperty, labelText);
        // Input text binds TwoWay to a property path on this control; the future date and the
        // start date share one path, so they always show the same value.
        entry.SetBinding(EntryItemDate.InputTextProperty, new Binding(inputPath, BindingMode.TwoWay, source: this));
        // Both date bounds bind TwoWay to this control, so a date entry writing back its limits
        // changes them for every date entry built here.
        entry.SetBinding(EntryItemDate.MaximumDateValueProperty, new Binding("MaximumDateValue", BindingMode.TwoWay, source: this));
        entry.SetBinding(EntryItemDate.MinimumDateValueProperty, new Binding("MinimumDateValue", BindingMode.TwoWay, source: this));
        return entry;
    }

    /// <summary>
    /// Looks in this control's own resources first, then the application's; returns null when
    /// neither has the key, so callers must type-test the result.
    /// </summary>
    private object FindStaticResource(string key)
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

#if RECURRING_CONTROL_REPEATS // The tap handlers are built from RecurringControl.xaml.cs (changeStyle there raises the events).
    /// <summary>
    /// The three tap handlers cast BindingContext to BillPaymentContactsViewModel; any other
    /// context type makes the cast null and the call throws. Now passes false, while Later and
    /// Recurring both pass true.
    /// </summary>
    private async void TapGestureRecognizer_Tapped_1(object sender, TappedEventArgs e)
    {
        (BindingContext as BillPaymentContactsViewModel).Recurring.SendVisibleRecurring(false);
    }

    private async void TapGestureRecognizer_Tapped_2(object sender, TappedEventArgs e)
    {
        (BindingContext as BillPaymentContactsViewModel).Recurring.SendVisibleRecurring(true);
    }

    private async void TapGestureRecognizer_Tapped_3(object sender, TappedEventArgs e)
    {
        (BindingContext as BillPaymentContactsViewModel).Recurring.SendVisibleRecurring(true);
    }
#endif
}
