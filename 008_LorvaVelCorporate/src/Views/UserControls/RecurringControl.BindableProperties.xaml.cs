/*
 * Declares the bindable properties through which a hosting page configures this view and reads its
 * state back. They cover selection and visibility flags, a background, border and text color for
 * each of three options, four date values, and a label text. Every property is registered with
 * TwoWay binding, so a value the control changes internally is pushed back to whatever source is
 * bound to it. Until a binding or setter supplies a value, the defaults declared here apply.
 */
using CommunityToolkit.Maui.Converters;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class RecurringControl : ContentView
{
    /// <summary>
    /// Both option flags start false, so a freshly created control reports neither the recurring
    /// nor the future choice until something sets one.
    /// </summary>
    public static readonly BindableProperty IsRecurringProperty = BindableProperty.Create(nameof(IsRecurring), typeof(bool), typeof(RecurringControl), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsFutureProperty = BindableProperty.Create(nameof(IsFuture), typeof(bool), typeof(RecurringControl), false, BindingMode.TwoWay);
    /// <summary>
    /// Defaults to true, so the recurring option is shown unless a binding or setter turns it off.
    /// </summary>
    public static readonly BindableProperty IsRecurringVisibleProperty = BindableProperty.Create(nameof(IsRecurringVisible), typeof(bool), typeof(RecurringControl), true, BindingMode.TwoWay);

    /// <summary>
    /// Each option gets its own background, border and text color. Now defaults to a dark gray fill
    /// with white text, which sets it apart from Later and Recurring, whose defaults are a light
    /// gray fill with dark gray text.
    /// </summary>
    public static readonly BindableProperty NowBackgroundColorProperty = BindableProperty.Create(nameof(NowBackgroundColor), typeof(Color), typeof(RecurringControl), (Color)Colors.DarkGray, BindingMode.TwoWay);
    public static readonly BindableProperty NowBorderColorProperty = BindableProperty.Create(nameof(NowBorderColor), typeof(Color), typeof(RecurringControl), (Color)Colors.DarkGray, BindingMode.TwoWay);
    public static readonly BindableProperty NowTextColorProperty = BindableProperty.Create(nameof(NowTextColor), typeof(Color), typeof(RecurringControl), (Color)Colors.White, BindingMode.TwoWay);

    public static readonly BindableProperty LaterBackgroundColorProperty = BindableProperty.Create(nameof(LaterBackgroundColor), typeof(Color), typeof(RecurringControl), (Color)Colors.LightGray, BindingMode.TwoWay);
    public static readonly BindableProperty LaterBorderColorProperty = BindableProperty.Create(nameof(LaterBorderColor), typeof(Color), typeof(RecurringControl), (Color)Colors.LightGray, BindingMode.TwoWay);
    public static readonly BindableProperty LaterTextColorProperty = BindableProperty.Create(nameof(LaterTextColor), typeof(Color), typeof(RecurringControl), (Color)Colors.DarkGray, BindingMode.TwoWay);

    public static readonly BindableProperty RecurringBackgroundColorProperty = BindableProperty.Create(nameof(RecurringBackgroundColor), typeof(Color), typeof(RecurringControl), (Color)Colors.LightGray, BindingMode.TwoWay);
    public static readonly BindableProperty RecurringBorderColorProperty = BindableProperty.Create(nameof(RecurringBorderColor), typeof(Color), typeof(RecurringControl), (Color)Colors.LightGray, BindingMode.TwoWay);
    public static readonly BindableProperty RecurringTextColorProperty = BindableProperty.Create(nameof(RecurringTextColor), typeof(Color), typeof(RecurringControl), (Color)Colors.DarkGray, BindingMode.TwoWay);
    /// <summary>
    /// Starts false, so this element stays hidden unless a binding or setter turns it on.
    /// </summary>
    public static readonly BindableProperty IsNoEndVisibleProperty = BindableProperty.Create(nameof(IsNoEndVisible), typeof(bool), typeof(RecurringControl), false, BindingMode.TwoWay);

    /// <summary>
    /// The four date properties pass null instead of an explicit DateTime default.
    /// </summary>
    public static readonly BindableProperty StartRecurringDateProperty = BindableProperty.Create(nameof(StartRecurringDate), typeof(DateTime), typeof(RecurringControl), null, BindingMode.TwoWay);
    public static readonly BindableProperty MaximumDateValueProperty = BindableProperty.Create(nameof(MaximumDateValue), typeof(DateTime), typeof(RecurringControl), null, BindingMode.TwoWay);
    public static readonly BindableProperty MinimumDateValueProperty = BindableProperty.Create(nameof(MinimumDateValue), typeof(DateTime), typeof(RecurringControl), null, BindingMode.TwoWay);
    public static readonly BindableProperty EndRecurringDateProperty = BindableProperty.Create(nameof(EndRecurringDate), typeof(DateTime), typeof(RecurringControl), null, BindingMode.TwoWay);

    public static readonly BindableProperty IsNowActiveProperty = BindableProperty.Create(nameof(IsNowActive), typeof(bool), typeof(RecurringControl), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsDeferredActiveProperty = BindableProperty.Create(nameof(IsFuture), typeof(bool), typeof(RecurringControl), false, BindingMode.TwoWay);

    /// <summary>
    /// The default label is read from the shared resource class once, when the static field is
    /// initialized. A later culture change therefore leaves this default unchanged, though a bound
    /// value can still replace it.
    /// </summary>
    public static readonly BindableProperty TransferNowTextProperty = BindableProperty.Create(nameof(TransferNowText), typeof(string), typeof(RecurringControl), (string)DraraRiaResx.label_transfer_now, BindingMode.TwoWay);
    /// <summary>
    /// Defaults to true, unlike the other selection flags above, which start false.
    /// </summary>
    public static readonly BindableProperty IsRecurringTappedProperty = BindableProperty.Create(nameof(IsRecurringTapped), typeof(bool), typeof(RecurringControl), true, BindingMode.TwoWay);

    /// <summary>
    /// Both delegate types have the same (object, EventArgs) shape as a standard event handler, so
    /// one handler method can fit either.
    /// </summary>
    public delegate void ValidationDelegate(object sender, EventArgs e);
    public delegate void DateValidationDelegate(object sender, EventArgs e);
}
