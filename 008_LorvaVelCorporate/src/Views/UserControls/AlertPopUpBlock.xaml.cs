/*
 * Defines a reusable popup block with bindable properties for its header, body text, button label,
 * background colour, image bytes and a blur flag, so a page can set them from XAML or bindings.
 * Tapping it hides the block and then runs Callback, if one is set.
 */
namespace LorvaVel.Corporate.Views.UserControls;

public partial class AlertPopUpBlock : ContentView
{
	/// <summary>
	/// Can be set only from inside this class; the tap handler skips it when it is null.
	/// </summary>
	public Action Callback { get; private set; }
	public AlertPopUpBlock()
	{
		InitializeComponent();
	}
	#region ===Declaration===
	/// <summary>
	/// BlurImage defaults to false and the three text properties default to an empty string, while
	/// BGColor and ImgBAr are created without a default value.
	/// </summary>
	public static readonly BindableProperty BlurImageProperty =BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(AlertPopUpBlock),false);
	public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(AlertPopUpBlock));
	public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(AlertPopUpBlock));
	public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(AlertPopUpBlock), string.Empty);
	public static readonly BindableProperty PopupContentProperty = BindableProperty.Create(nameof(PopupContent), typeof(string), typeof(AlertPopUpBlock), string.Empty);
	public static readonly BindableProperty PopupButtonTextProperty = BindableProperty.Create(nameof(PopupButtonText), typeof(string), typeof(AlertPopUpBlock), string.Empty);


	public  bool BlurImage
	{
		get => (bool)GetValue(BlurImageProperty);
		set => SetValue(BlurImageProperty, value);
	}
	public Color BGColor
	{
		get => (Color)GetValue(BGColorProperty);
		set=> SetValue(BGColorProperty, value);
	}
	public byte[] ImgBAr
	{
		get => (byte[])GetValue(ImgBArProperty);
		set => SetValue(ImgBArProperty, value);
	}
	public string PopupHeaderText
	{
		get => (string)GetValue(PopupHeaderTextProperty);
		set => SetValue(PopupHeaderTextProperty, value);
	}
	public string PopupContent
	{
		get => (string)GetValue(PopupContentProperty);
		set => SetValue(PopupContentProperty, value);
	}
	public string PopupButtonText
	{
		get => (string)GetValue(PopupButtonTextProperty);
		set => SetValue(PopupButtonTextProperty, value);
	}
#endregion ===Declaration===
	/// <summary>
	/// Hides the block before invoking the callback, so the callback already sees IsVisible as
	/// false.
	/// </summary>
	private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		IsVisible = false;
		Callback?.Invoke();
	}
}
