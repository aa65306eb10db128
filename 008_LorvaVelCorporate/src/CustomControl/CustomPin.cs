namespace LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Maps;

/// <summary>
/// CustomPin
/// </summary>
public class CustomPin : Pin
{
	/// <summary>
	/// Gets or sets ImageSource bindable property
	/// </summary>
	public static readonly BindableProperty ImageSourceProperty =
	BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(CustomPin));

	/// <summary>
	/// Gets or sets the ImageSource
	/// </summary>
	public ImageSource ImageSource
	{
		// This has no default, so it is null until it is set; a pin without an image gets nothing
		// here.
		get => (ImageSource)this.GetValue(ImageSourceProperty);
		set => this.SetValue(ImageSourceProperty, value);
	}
}
