/*
 * Shows a popup view in which the user types a decline reason and then submits or cancels.
 * Cancelling hides the view, clears the reason and raises NotifyCancel. Submitting only raises
 * NotifySubmit, so the handler decides whether to hide the view and what to do with the text. Two
 * tap handlers hide the keyboard or move focus into the reason field.
 */
namespace LorvaVel.Corporate.Views.UserControls;

using static LorvaVel.Shared.AppUtility;
using LorvaVel.Corporate.Common;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using global::Microsoft.Maui.Graphics;
using LorvaVel.Shared.Models;

public partial class RevertDeclinePopup : ContentView
{

	public static readonly BindableProperty BlurImageProperty = BindableProperty.Create("BlurImage", typeof(bool), typeof(PopUpAccountDropDown), default(bool), BindingMode.OneWayToSource);

	public bool BlurImage
	{
		get { return (bool)GetValue(BlurImageProperty); }
		set { SetValue(BlurImageProperty, value); }
	}
	public static readonly BindableProperty BGColorProperty = BindableProperty.Create("BGColor", typeof(Color), typeof(PopUpAccountDropDown), default(Color), BindingMode.OneWayToSource);
	/// <summary>
	/// Sets the background color of this list item.
	/// </summary>
	public Color BGColor
	{
		get { return (Color)GetValue(BGColorProperty); }
		set { SetValue(BGColorProperty, value); }
	}

	public static readonly BindableProperty ImgBArProperty = BindableProperty.Create("ImgBAr", typeof(byte[]), typeof(PopUpAccountDropDown), default(byte[]), BindingMode.OneWayToSource);

	public byte[] ImgBAr
	{
		get { return (byte[])GetValue(ImgBArProperty); }
		set { SetValue(ImgBArProperty, value); }
	}


	public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create("PopupHeaderText", typeof(string), typeof(RevertDeclinePopup), string.Empty, BindingMode.OneWayToSource);
	/// <summary>
	/// Sets the PopupHeaderText of this list item.
	/// </summary>
	public string PopupHeaderText
	{
		get { return (string)GetValue(PopupHeaderTextProperty); }
		set { SetValue(PopupHeaderTextProperty, value); }
	}

	/// <summary>
	/// The height defaults to 220 when nothing binds or sets it.
	/// </summary>
	public static readonly BindableProperty PopupHeightProperty = BindableProperty.Create("PopupHeight", typeof(double), typeof(RevertDeclinePopup), 220d, BindingMode.OneWay);
	public double PopupHeight
	{
		get { return (double)GetValue(PopupHeightProperty); }
		set { SetValue(PopupHeightProperty, value); }
	}

	public static readonly BindableProperty PopupSelectedItemProperty = BindableProperty.Create(nameof(PopupSelectedItem), typeof(PopupDropDownModel), typeof(RevertDeclinePopup), null, BindingMode.OneWay);
	public PopupDropDownModel PopupSelectedItem
	{
		get { return (PopupDropDownModel)GetValue(PopupSelectedItemProperty); }
		// Only an assignment through this property hides the view. A value that arrives through a
		// binding goes straight to SetValue and leaves visibility unchanged.
		set
		{
			SetValue(PopupSelectedItemProperty, value);
			IsVisible = false;
		}
	}

	public RevertDeclinePopup()
	{
		InitializeComponent();
	}

	public event EventHandler? NotifySubmit;
	public event EventHandler? NotifyCancel;

	/// <summary>
	/// The keyboard is hidden and the text cleared before NotifyCancel is raised, so handlers see
	/// an empty reason field.
	/// </summary>
	private void BtnCancel_Clicked(object sender, EventArgs e)
	{
		AppImpl.HideKeyboard();

		IsVisible = false;
		txtDeclineReason.InputText = string.Empty;
		NotifyCancel?.Invoke(this, e);
	}

	private void btnSubmit_Clicked(object sender, EventArgs e)
	{

		// The button's Id is the debounce key, and NotifySubmit is raised only when
		// EventDebouncer.ShouldBounce returns true for it. The reason text is not read or cleared
		// here.
		if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;
		NotifySubmit?.Invoke(this, e);

	}

	/// <summary>
	/// Hides the keyboard and does nothing else; the view stays visible.
	/// </summary>
	private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		AppImpl.HideKeyboard();


	}

	/// <summary>
	/// Moves keyboard focus into the reason field.
	/// </summary>
	private void TapGestureRecognizer_Tapped_1(object sender, TappedEventArgs e)
	{
		txtDeclineReason.Focus();
	}
}
