/*
 * A popup menu for a schedule item that offers Edit and Cancel actions and exposes bindable flags
 * for whether each action is allowed and which pointer arrow shows. Each tap is debounced. If the
 * caller has assigned a handler for that action, the menu hides itself and then calls the handler.
 * Showing or hiding through this type's IsVisible stores this instance in AppUtility.PopupBoxShown
 * while visible and clears it when hidden.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OptionMenuSchedule : ContentView
{
    /// <summary>
    /// Registered under the CouldEdited name and backs that property; it defaults to true and binds
    /// two-way.
    /// </summary>
    public static readonly BindableProperty CouldEditedImageProperty =
            BindableProperty.Create(
                nameof(CouldEdited),
                typeof(bool),
                typeof(OptionMenuSchedule),
                true,
                BindingMode.TwoWay
             );

    public bool CouldEdited
    {
        get => (bool)GetValue(CouldEditedImageProperty);
        set => SetValue(CouldEditedImageProperty, value);
    }

    public static readonly BindableProperty CouldCancelledProperty =
            BindableProperty.Create(
                nameof(CouldCancelled),
                typeof(bool),
                typeof(OptionMenuSchedule),
                true,
                BindingMode.TwoWay
             );

    public bool CouldCancelled
    {
        get => (bool)GetValue(CouldCancelledProperty);
        set => SetValue(CouldCancelledProperty, value);
    }

    /// <summary>
    /// A plain delegate property rather than an event, so each assignment replaces the previous
    /// handler.
    /// </summary>
    public CancelScheduleTapped? CancelSchedule { get; set; }
    public delegate void CancelScheduleTapped(object sender, EventArgs e);

    internal ViewModelBase _vm;

    public OptionMenuSchedule()
    {
        InitializeComponent();
        _vm = new ViewModelBase(Navigation, null); // a control is no page: the view model gets none
        // Binds the control to its own view model instead of inheriting the parent's context, so
        // bindings inside this view resolve against _vm.
        BindingContext = _vm;
    }

    private void Cancel_Tapped(object sender, EventArgs e)
    {
        // The debounce is keyed on the tapped layout's Id, and a false result drops the tap.
        bool result = EventDebouncer.ShouldBounce(((Microsoft.Maui.Controls.StackLayout)(sender)).Id.ToString());
        if (!result)
            return;

        // With no handler assigned, the tap does nothing and the menu stays open.
        if (CancelSchedule != null)
        {
            // Hides the menu before the handler runs, so PopupBoxShown is already cleared when the
            // handler executes.
            IsVisible = false;
            CancelSchedule(sender, e);
        }
    }

    public EditScheduleTapped? EditSchedule { get; set; }
    public delegate void EditScheduleTapped(object sender, EventArgs e);

    private void Edit_Tapped(object sender, EventArgs e)
    {
        bool result = EventDebouncer.ShouldBounce(((Microsoft.Maui.Controls.StackLayout)(sender)).Id.ToString());
        if (!result)
            return;

        if (EditSchedule != null)
        {
            IsVisible = false;
            EditSchedule(sender, e);
        }
    }

    /// <summary>
    /// Hides the base property with new, so the PopupBoxShown bookkeeping runs only for sets made
    /// through an OptionMenuSchedule reference. Sets through a VisualElement reference or a binding
    /// to IsVisibleProperty skip it.
    /// </summary>
    public new bool IsVisible
    {
        get => base.IsVisible;
        set
        {
            base.IsVisible = value;
            if (value)
            {
                AppUtility.PopupBoxShown = this;
            }
            else if (!value)
            {
                AppUtility.PopupBoxShown = null;
            }
        }
    }

    /// <summary>
    /// Both arrow flags default to false, so no arrow shows unless one is set.
    /// </summary>
    public static readonly BindableProperty IsTopVisibleArrowProperty =
            BindableProperty.Create(
                nameof(IsTopVisibleArrow),
                typeof(bool),
                typeof(OptionMenuSchedule),
                default(bool),
                BindingMode.TwoWay
             );

    public bool IsTopVisibleArrow
    {
        get => (bool)GetValue(IsTopVisibleArrowProperty);
        set => SetValue(IsTopVisibleArrowProperty, value);
    }

    public static readonly BindableProperty IsBottomVisibleArrowProperty =
            BindableProperty.Create(
                nameof(IsBottomVisibleArrow),
                typeof(bool),
                typeof(OptionMenuSchedule),
                default(bool),
                BindingMode.TwoWay
             );

    public bool IsBottomVisibleArrow
    {
        get => (bool)GetValue(IsBottomVisibleArrowProperty);
        set => SetValue(IsBottomVisibleArrowProperty, value);
    }
}
