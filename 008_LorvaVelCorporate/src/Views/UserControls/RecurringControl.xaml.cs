/*
 * Presents a three-way choice between transferring now, later or on a recurring schedule, along
 * with start, end and future date pickers and a frequency picker. The tap handlers and the
 * IsNowActive, IsDeferredActive and IsRecurringTapped properties all end in changeStyle. That
 * method sets IsFuture and IsRecurring, highlights the chosen option with the lipstick colour,
 * greys the other two and raises the matching Transfer event. Date limits and picked dates live in
 * bindable properties, and OnPropertyChanged reruns the limit setters so that bound values also
 * reach the child pickers.
 */
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RecurringControl : ContentView
{
	/// <summary>
	/// Starts with the Now colours that changeStyle(true, false, false) would give, but does not
	/// set IsFuture, IsRecurring or the Later and Recurring colours, and does not raise
	/// TransferNowTapped.
	/// </summary>
	public RecurringControl()
    {
        InitializeComponent();
        NowBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        NowBorderColor = Colors.DarkGray;
        NowTextColor = Colors.White;
        // A date picked is kept as the start or end date the page sends; date and frequency
        // changes are then forwarded to the page that sets DateValidationInvoke and
        // ValidationInvoke, which does the validation.
        EndDate.textChanged += new EventHandler(EndDateChanged);
        StartDate.textChanged += new EventHandler(StartDateChanged);
        ddlFrequency.textChanged += new EventHandler(FrequencyChangeCall);
    }

    /// <summary>
    /// Passes the picker's sender and args straight to ValidationInvoke and stores nothing; with no
    /// delegate set, the change is ignored.
    /// </summary>
    void FrequencyChangeCall(object sender, EventArgs e)
    {
        ValidationInvoke?.Invoke(sender, e);
    }

    public ValidationDelegate ValidationInvoke { get; set; }

    public DateValidationDelegate DateValidationInvoke { get; set; }

    /// <summary>
    /// The args are read as DateChangedEventArgs, and a null NewDate keeps the previous
    /// EndRecurringDate rather than clearing it, so DateValidationInvoke always runs against a
    /// stored date.
    /// </summary>
    void EndDateChanged(object sender, EventArgs e)
    {
        IsNoEndVisible = false;
        EndRecurringDate = ((DateChangedEventArgs)e).NewDate ?? EndRecurringDate;
        DateValidationInvoke?.Invoke(sender, e);
    }

    /// <summary>
    /// Same as EndDateChanged, except that picking a start date leaves the no-end state as it is.
    /// </summary>
    void StartDateChanged(object sender, EventArgs e)
    {
        StartRecurringDate = ((DateChangedEventArgs)e).NewDate ?? StartRecurringDate;
        DateValidationInvoke?.Invoke(sender, e);
    }


    public bool IsRecurring
    {
        get => (bool)GetValue(IsRecurringProperty);
        set => SetValue(IsRecurringProperty, value);
    }

    public bool IsFuture
    {
        get => (bool)GetValue(IsFutureProperty);
        set => SetValue(IsFutureProperty, value);
    }

    public bool IsRecurringVisible
    {
        get => (bool)GetValue(IsRecurringVisibleProperty);
        set => SetValue(IsRecurringVisibleProperty, value);
    }

    public Color NowBackgroundColor
    {
        get => (Color)GetValue(NowBackgroundColorProperty);
        set => SetValue(NowBackgroundColorProperty, value);
    }

    public Color NowBorderColor
    {
        get => (Color)GetValue(NowBorderColorProperty);
        set => SetValue(NowBorderColorProperty, value);
    }

    public Color NowTextColor
    {
        get => (Color)GetValue(NowTextColorProperty);
        set => SetValue(NowTextColorProperty, value);
    }

    public Color LaterBackgroundColor
    {
        get => (Color)GetValue(LaterBackgroundColorProperty);
        set => SetValue(LaterBackgroundColorProperty, value);
    }

    public Color LaterBorderColor
    {
        get => (Color)GetValue(LaterBorderColorProperty);
        set => SetValue(LaterBorderColorProperty, value);
    }

    public Color LaterTextColor
    {
        get => (Color)GetValue(LaterTextColorProperty);
        set => SetValue(LaterTextColorProperty, value);
    }

    public Color RecurringBackgroundColor
    {
        get => (Color)GetValue(RecurringBackgroundColorProperty);
        set => SetValue(RecurringBackgroundColorProperty, value);
    }

    public Color RecurringBorderColor
    {
        get => (Color)GetValue(RecurringBorderColorProperty);
        set => SetValue(RecurringBorderColorProperty, value);
    }

    public Color RecurringTextColor
    {
        get => (Color)GetValue(RecurringTextColorProperty);
        set => SetValue(RecurringTextColorProperty, value);
    }

    public bool IsNoEndVisible
    {
        get => (bool)GetValue(IsNoEndVisibleProperty);
        set => SetValue(IsNoEndVisibleProperty, value);
    }

    public DateTime StartRecurringDate
    {
        get => (DateTime)GetValue(StartRecurringDateProperty);
        set => SetValue(StartRecurringDateProperty, value);
    }

    public DateTime MaximumDateValue
	{
		get => (DateTime)GetValue(MaximumDateValueProperty);
		set
		{
			SetValue(MaximumDateValueProperty, value);
			// The stored value always updates, but it is copied to the pickers only when its year
			// isn't 1, so default(DateTime), which is year 1, never overwrites their limits; for
			// example, 2030-12-31 goes to StartDate, EndDate and FutureDate.
			if (value.Year != 1)
            {
				StartDate.MaximumDateValue = EndDate.MaximumDateValue = FutureDate.MaximumDateValue = value;
			}

		}
	}

	public DateTime MinimumDateValue
	{
		get => (DateTime)GetValue(MinimumDateValueProperty);
		set
		{
			SetValue(MinimumDateValueProperty, value);
			if (value.Year != 1)
            {
				StartDate.MinimumDateValue = EndDate.MinimumDateValue = FutureDate.MinimumDateValue = value;
			}
		}
	}

    public DateTime EndRecurringDate
    {
        get => (DateTime)GetValue(EndRecurringDateProperty);
        set => SetValue(EndRecurringDateProperty, value);
    }

    /// <summary>
    /// Tap handlers 1, 2 and 3 select Now, Later and Recurring in that order.
    /// </summary>
    void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {
        changeStyle(true, false, false);
    }

    void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
    {
        changeStyle(false, true, false);
    }

    void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
    {
        changeStyle(false, false, true);
    }

    /// <summary>
    /// Toggles the no-end state; EndDateChanged turns it off again once an end date is picked.
    /// </summary>
    void NoEndDateTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        IsNoEndVisible = !IsNoEndVisible;
    }
    public bool IsNowActive
    {
        get => (bool)GetValue(IsNowActiveProperty);
        set
        {
            // "Now" is selected in OnPropertyChanged when the stored value turns true, so a bound
            // value selects it as an assigned one does, and false does not select it.
            SetValue(IsNowActiveProperty, value);
        }
    }

    /// <summary>
    /// Any assignment, true or false, selects Later and raises TransferDeferredTapped before the
    /// value is stored. A binding writes through SetValue without running this setter, and
    /// OnPropertyChanged has no branch for this property, so a bound change does not restyle.
    /// </summary>
    public bool IsDeferredActive
    {
        get => (bool)GetValue(IsDeferredActiveProperty);
        set
        {
            changeStyle(false, true, false);
            SetValue(IsDeferredActiveProperty, value);
        }
    }

    public string TransferNowText
    {
        get => (string)GetValue(TransferNowTextProperty);
        set => SetValue(TransferNowTextProperty, value);
    }

    /// <summary>
    /// Like IsDeferredActive, any direct assignment selects Recurring and raises
    /// TransferRecurringTapped, while a bound change does not.
    /// </summary>
    public bool IsRecurringTapped
    {
        get => (bool)GetValue(IsRecurringTappedProperty);
        set
        {
            changeStyle(false, false, true);
            SetValue(IsRecurringTappedProperty, value);
        }
    }

    /// <summary>
    /// Bindings write through SetValue without running the CLR setters, so assigning each date
    /// limit to itself here runs its setter and forwards the new limit to the pickers.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);
        if (propertyName == MaximumDateValueProperty.PropertyName)
            MaximumDateValue = MaximumDateValue;
        else if (propertyName == MinimumDateValueProperty.PropertyName)
            MinimumDateValue = MinimumDateValue;
        else if (propertyName == IsNowActiveProperty.PropertyName && IsNowActive)
            changeStyle(true, false, false);
    }

    /// <summary>
    /// changeStyle raises these events with a null sender and null args, so handlers can't learn
    /// the source or any state from the arguments.
    /// </summary>
    public event EventHandler TransferNowTapped;

    public event EventHandler TransferDeferredTapped;
    public event EventHandler TransferRecurringTapped;

    /// <summary>
    /// When more than one flag is true, only the first in the order now, deferred, recurring
    /// applies; for example, (true, true, false) selects Now. All false changes nothing and raises
    /// no event. Each branch sets all nine colours, so exactly one option shows the highlight.
    /// </summary>
    public void changeStyle(bool isNowTapped, bool isDefferdTapped, bool isRecurringTapped)
    {
        if (isNowTapped)
        {
            IsFuture = false;
            IsRecurring = false;
            NowBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            NowBorderColor = Colors.DarkGray;
            NowTextColor = Colors.White;

            LaterBackgroundColor = Colors.LightGray;
            LaterBorderColor = Colors.LightGray;
            LaterTextColor = Colors.DarkGray;

            RecurringBackgroundColor = Colors.LightGray;
            RecurringBorderColor = Colors.LightGray;
            RecurringTextColor = Colors.DarkGray;

            // The event fires after the flags and colours are set, so handlers already see the new
            // selection.
            if (TransferNowTapped != null)
                TransferNowTapped(null, null);
        }
        else if (isDefferdTapped)
        {
            IsFuture = true;
            IsRecurring = false;
            NowBackgroundColor = Colors.LightGray;
            NowBorderColor = Colors.LightGray;
            NowTextColor = Colors.DarkGray;
            LaterBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            LaterBorderColor = Colors.DarkGray;
            LaterTextColor = Colors.White;

            RecurringBackgroundColor = Colors.LightGray;
            RecurringBorderColor = Colors.LightGray;
            RecurringTextColor = Colors.DarkGray;

            if (TransferDeferredTapped != null)
                TransferDeferredTapped(null, null);
        }
        else if (isRecurringTapped)
        {
            IsFuture = false;
            IsRecurring = true;
            NowBackgroundColor = Colors.LightGray;
            NowBorderColor = Colors.LightGray;
            NowTextColor = Colors.DarkGray;
            LaterBackgroundColor = Colors.LightGray;
            LaterBorderColor = Colors.LightGray;
            LaterTextColor = Colors.DarkGray;
            RecurringBackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            RecurringBorderColor = Colors.DarkGray;
            RecurringTextColor = Colors.White;

            if (TransferRecurringTapped != null)
                TransferRecurringTapped(null, null);
        }

    }


    void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
    }

    void TapGestureRecognizer_Tapped_4(object sender, TappedEventArgs e)
    {

    }
}
