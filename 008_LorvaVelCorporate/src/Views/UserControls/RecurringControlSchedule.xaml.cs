/*
 * Drives a three-way schedule picker for choosing Now, Deferred or Recurring. Choosing an option
 * sets the IsFuture and IsRecurring flags and repaints the nine colour properties the XAML binds
 * to: the chosen option turns lipstick with white text and the other two turn grey. Taps and the
 * three Is…Active/Tapped setters route through changeStyle. Taps and frequency changes then call
 * ValidationInvoke so a host page can re-check its form. MaximumDateValue pushes its limit into
 * the start, end and future date pickers, and editing the end date hides the no-end option.
 */
using LorvaVel.Corporate.Renderer;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RecurringControlSchedule : ContentView
{
    /// <summary>
    /// Starts with Now highlighted, using the same three colours that changeStyle's Now branch
    /// assigns. IsFuture and IsRecurring already default to false, which matches that choice. The
    /// Later and Recurring colours keep their grey defaults from their property declarations, which
    /// equal the unselected colours in changeStyle.
    /// </summary>
    public RecurringControlSchedule()
    {
        // Must run before the subscriptions below, because it creates the EndDate and ddlFrequency
        // elements they attach to.
        InitializeComponent();

        NowBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        NowBorderColor = Colors.DarkGray;
        NowTextColor = Colors.White;
 
        // Editing the end date clears IsNoEndVisible, while a frequency change only asks the host
        // to validate again.
        EndDate.textChanged += new EventHandler(EndDateChanged);
        ddlFrequency.textChanged += new EventHandler(FrequencyChangeCall);
    }

    private void FrequencyChangeCall(object sender, EventArgs e)
    {
        ValidationInvoke?.Invoke(sender, e);
    }

    /// <summary>
    /// ValidationInvoke is a plain settable delegate rather than an event. Assigning it replaces
    /// any earlier handler, and while it is null the control calls nothing. It receives the sender
    /// of the tap or text change that caused it.
    /// </summary>
    public delegate void ValidationDelegate(object sender, EventArgs e);
    public ValidationDelegate? ValidationInvoke { get; set; }

    public event EventHandler TransferNowTapped;
    public event EventHandler TransferDeferredTapped;
    public event EventHandler TransferRecurringTapped;

    public static readonly BindableProperty MaximumDateValueProperty =
       BindableProperty.Create(nameof(MaximumDateValue), typeof(DateTime), typeof(RecurringControl), null, BindingMode.OneWay);

    public DateTime MaximumDateValue
    {
        get { return (DateTime)GetValue(MaximumDateValueProperty); }
        // A value whose Year is 1, such as default(DateTime), is stored but not copied to the
        // pickers, so they keep their own limits. Any later date reaches StartDate, EndDate and
        // FutureDate in one chained assignment. This copy runs only when code assigns the C#
        // property; a binding or a direct SetValue call stores the value without reaching the
        // pickers.
        set
        {
            SetValue(MaximumDateValueProperty, value);
            if (value.Year != 1)
            {
                StartDate.MaximumDateValue = EndDate.MaximumDateValue = FutureDate.MaximumDateValue = value;
            }
        }
    }
    public static readonly BindableProperty MinimumDateValueProperty =
         BindableProperty.Create(nameof(MinimumDateValue), typeof(DateTime), typeof(RecurringControl), null,BindingMode.OneWay);

    /// <summary>
    /// Only stores the value; unlike MaximumDateValue, nothing here copies it into the date
    /// pickers.
    /// </summary>
    public DateTime MinimumDateValue
    {
        get { return (DateTime)GetValue(MinimumDateValueProperty); }
        set
        {
            SetValue(MinimumDateValueProperty, value);
        }
    }

    /// <summary>
    /// Written by changeStyle together with IsFuture. When both are false, Now is the chosen
    /// option.
    /// </summary>
    public static readonly BindableProperty IsRecurringProperty =
        BindableProperty.Create(nameof(IsRecurring), typeof(bool), typeof(RecurringControlSchedule), false, BindingMode.OneWay);

    public bool IsRecurring
    {
        get { return (bool)GetValue(IsRecurringProperty); }
        set { SetValue(IsRecurringProperty, value); }
    }

    public static readonly BindableProperty IsFutureProperty =
        BindableProperty.Create(nameof(IsFuture), typeof(bool), typeof(RecurringControlSchedule), false, BindingMode.OneWay);

    public bool IsFuture
    {
        get { return (bool)GetValue(IsFutureProperty); }
        set { SetValue(IsFutureProperty, value); }
    }

    public static readonly BindableProperty IsRecurringVisibleProperty =
        BindableProperty.Create(nameof(IsRecurringVisible), typeof(bool), typeof(RecurringControlSchedule), true, BindingMode.OneWay);

    public bool IsRecurringVisible
    {
        get { return (bool)GetValue(IsRecurringVisibleProperty); }
        set { SetValue(IsRecurringVisibleProperty, value); }
    }

    public static readonly BindableProperty IsNowActiveProperty =
        BindableProperty.Create(nameof(IsNowActive), typeof(bool), typeof(RecurringControlSchedule), false, BindingMode.OneWay);

    public bool IsNowActive
    {
        get { return (bool)GetValue(IsNowActiveProperty); }
        // Assigning this in code selects Now through changeStyle before storing the value. A
        // binding sets the bindable property directly and skips this step.
        set
        {
            changeStyle(true, false, false);
            SetValue(IsNowActiveProperty, value);
        }
    }

    public static readonly BindableProperty IsDeferredActiveProperty =
        BindableProperty.Create(nameof(IsDeferredActive), typeof(bool), typeof(RecurringControlSchedule), false, BindingMode.OneWay);

    public bool IsDeferredActive
    {
        get { return (bool)GetValue(IsDeferredActiveProperty); }
        // Selects Deferred through changeStyle before storing. As with IsNowActive, this only
        // happens on a code assignment.
        set
        {
            changeStyle(false, true, false);
            SetValue(IsDeferredActiveProperty, value);
        }
    }

    /// <summary>
    /// The default of true does not run the setter, so it does not override the constructor's Now
    /// highlight.
    /// </summary>
    public static readonly BindableProperty IsRecurringTappedProperty =
        BindableProperty.Create(nameof(IsRecurringTapped), typeof(bool), typeof(RecurringControlSchedule), true, BindingMode.OneWay);

    public bool IsRecurringTapped
    {
        get { return (bool)GetValue(IsRecurringTappedProperty); }
        // Selects Recurring through changeStyle before storing the value.
        set
        {
            changeStyle(false, false, true);
            SetValue(IsRecurringTappedProperty, value);
        }
    }
    /// <summary>
    /// Each option has three colour properties: background, border and text. Every branch of
    /// changeStyle overwrites all nine, so setting one of them by hand lasts only until the next
    /// selection.
    /// </summary>
    public static readonly BindableProperty NowBackgroundColorProperty =
        BindableProperty.Create(nameof(NowBackgroundColor), typeof(Color), typeof(RecurringControlSchedule), Colors.DarkGray, BindingMode.OneWay);

    public Color NowBackgroundColor
    {
        get { return (Color)GetValue(NowBackgroundColorProperty); }
        set { SetValue(NowBackgroundColorProperty, value); }
    }

    public static readonly BindableProperty NowBorderColorProperty =
      BindableProperty.Create(nameof(NowBorderColor), typeof(Color), typeof(RecurringControlSchedule), Colors.DarkGray, BindingMode.OneWay);

    public Color NowBorderColor
    {
        get { return (Color)GetValue(NowBorderColorProperty); }
        set { SetValue(NowBorderColorProperty, value); }
    }

    public static readonly BindableProperty NowTextColorProperty =
       BindableProperty.Create(nameof(NowTextColor), typeof(Color), typeof(RecurringControlSchedule), Colors.White, BindingMode.OneWay);

    public Color NowTextColor
    {
        get { return (Color)GetValue(NowTextColorProperty); }
        set { SetValue(NowTextColorProperty, value); }
    }

    public static readonly BindableProperty LaterBackgroundColorProperty =
        BindableProperty.Create(nameof(LaterBackgroundColor), typeof(Color), typeof(RecurringControlSchedule), Colors.LightGray, BindingMode.OneWay);

    public Color LaterBackgroundColor
    {
        get { return (Color)GetValue(LaterBackgroundColorProperty); }
        set { SetValue(LaterBackgroundColorProperty, value); }
    }


    public static readonly BindableProperty LaterBorderColorProperty =
      BindableProperty.Create(nameof(LaterBorderColor), typeof(Color), typeof(RecurringControlSchedule), Colors.LightGray, BindingMode.OneWay);

    public Color LaterBorderColor
    {
        get { return (Color)GetValue(LaterBorderColorProperty); }
        set { SetValue(LaterBorderColorProperty, value); }
    }

    public static readonly BindableProperty LaterTextColorProperty =
       BindableProperty.Create(nameof(LaterTextColor), typeof(Color), typeof(RecurringControlSchedule), Colors.DarkGray, BindingMode.OneWay);

    public Color LaterTextColor
    {
        get { return (Color)GetValue(LaterTextColorProperty); }
        set { SetValue(LaterTextColorProperty, value); }
    }

    public static readonly BindableProperty RecurringBackgroundColorProperty =
       BindableProperty.Create(nameof(RecurringBackgroundColor), typeof(Color), typeof(RecurringControlSchedule), Colors.LightGray, BindingMode.OneWay);

    public Color RecurringBackgroundColor
    {
        get { return (Color)GetValue(RecurringBackgroundColorProperty); }
        set { SetValue(RecurringBackgroundColorProperty, value); }
    }

    public static readonly BindableProperty RecurringBorderColorProperty =
      BindableProperty.Create(nameof(RecurringBorderColor), typeof(Color), typeof(RecurringControlSchedule), Colors.LightGray, BindingMode.OneWay);

    public Color RecurringBorderColor
    {
        get { return (Color)GetValue(RecurringBorderColorProperty); }
        set { SetValue(RecurringBorderColorProperty, value); }
    }

    public static readonly BindableProperty RecurringTextColorProperty =
       BindableProperty.Create(nameof(RecurringTextColor), typeof(Color), typeof(RecurringControlSchedule), Colors.DarkGray, BindingMode.OneWay);

    public Color RecurringTextColor
    {
        get { return (Color)GetValue(RecurringTextColorProperty); }
        set { SetValue(RecurringTextColorProperty, value); }
    }

    /// <summary>
    /// Flipped by the no-end tap and forced back to false by any end-date text change.
    /// </summary>
    public static readonly BindableProperty IsNoEndVisibleProperty =
        BindableProperty.Create(nameof(IsNoEndVisible), typeof(bool), typeof(RecurringControlSchedule), false, BindingMode.OneWay);

    public bool IsNoEndVisible
    {
        get { return (bool)GetValue(IsNoEndVisibleProperty); }
        set { SetValue(IsNoEndVisibleProperty, value); }
    }

    /// <summary>
    /// Together with EndRecurringDate, holds the recurrence range for binding; the setters add no
    /// logic of their own.
    /// </summary>
    public static readonly BindableProperty StartRecurringDateProperty =
        BindableProperty.Create(nameof(StartRecurringDate), typeof(DateTime), typeof(RecurringControlSchedule), null, BindingMode.OneWay);

    public DateTime StartRecurringDate
    {
        get { return (DateTime)GetValue(StartRecurringDateProperty); }
        set
        {
            SetValue(StartRecurringDateProperty, value);
        }
    }
    public static readonly BindableProperty EndRecurringDateProperty =
     BindableProperty.Create(nameof(EndRecurringDate), typeof(DateTime), typeof(RecurringControlSchedule), null, BindingMode.OneWay);

    public DateTime EndRecurringDate
    {
        get { return (DateTime)GetValue(EndRecurringDateProperty); }
        set
        {
           
            SetValue(EndRecurringDateProperty, value);
        }
    }
    /// <summary>
    /// Each tap handler first selects its option and then calls ValidationInvoke. Because of that
    /// order, the host validates against the flags changeStyle has just set.
    /// </summary>
    private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {
        changeStyle(true, false, false);
        ValidationInvoke?.Invoke(sender, e);
    }

    private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
    {
        changeStyle(false, true, false);
        ValidationInvoke?.Invoke(sender, e);
    }

    private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
    {
        changeStyle(false, false, true);
        ValidationInvoke?.Invoke(sender, e);
    }

   
    /// <summary>
    /// Picking or typing an end date hides the no-end option again, so the end date and the no-end
    /// choice are not shown as active together.
    /// </summary>
    private void EndDateChanged(object sender, EventArgs e)
    {
        IsNoEndVisible = false;
    }
    /// <summary>
    /// Each tap flips the current value; two taps in a row return it to where it started.
    /// </summary>
    private void NoEndDateTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        this.IsNoEndVisible = !this.IsNoEndVisible;
    }

    /// <summary>
    /// Checks the flags in the order Now, Deferred, Recurring, and only the first true one takes
    /// effect. For example, changeStyle(false, true, true) takes the Deferred branch. With all
    /// three false, nothing changes at all. The selected option gets the lipstick colour from the
    /// merged "Colors" dictionary, a dark grey border and white text. The other two get a light
    /// grey background and border with dark grey text.
    /// </summary>
    public void changeStyle(bool isNowTapped, bool isDefferdTapped, bool isRecurringTapped)
    {
        if (isNowTapped)
        {
            // Now means neither future nor recurring.
            this.IsFuture = false;
            this.IsRecurring = false;

            this.NowBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            this.NowBorderColor = Colors.DarkGray;
            this.NowTextColor = Colors.White;

            this.LaterBackgroundColor = Colors.LightGray;
            this.LaterBorderColor = Colors.LightGray;
            this.LaterTextColor = Colors.DarkGray;

            this.RecurringBackgroundColor = Colors.LightGray;
            this.RecurringBorderColor = Colors.LightGray;
            this.RecurringTextColor = Colors.DarkGray;
        }
        else if (isDefferdTapped)
        {
            // Deferred sets only IsFuture.
            this.IsFuture = true;
            this.IsRecurring = false;

            this.NowBackgroundColor = Colors.LightGray;
            this.NowBorderColor = Colors.LightGray;
            this.NowTextColor = Colors.DarkGray;

            this.LaterBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            this.LaterBorderColor = Colors.DarkGray;
            this.LaterTextColor = Colors.White;

            this.RecurringBackgroundColor = Colors.LightGray;
            this.RecurringBorderColor = Colors.LightGray;
            this.RecurringTextColor = Colors.DarkGray;
        }
        else if (isRecurringTapped)
        {
            // Recurring sets only IsRecurring. After any branch, at most one of the two flags is
            // true.
            this.IsFuture = false;
            this.IsRecurring = true;

            this.NowBackgroundColor = Colors.LightGray;
            this.NowBorderColor = Colors.LightGray;
            this.NowTextColor = Colors.DarkGray;

            this.LaterBackgroundColor = Colors.LightGray;
            this.LaterBorderColor = Colors.LightGray;
            this.LaterTextColor = Colors.DarkGray;

            // Same lookup as the other branches, so changing the dictionary entry recolours the
            // selected option in all three cases.
            this.RecurringBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            this.RecurringBorderColor = Colors.DarkGray;
            this.RecurringTextColor = Colors.White;
        }
    }




}
