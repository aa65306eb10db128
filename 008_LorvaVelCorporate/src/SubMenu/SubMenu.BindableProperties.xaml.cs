/*
 * Part of the partial SubMenu ContentView, declaring its bindable properties: background colour,
 * an image byte array, a blur flag, header text, menu type, popup height and a label string. Only
 * MainMenuType has a change callback.
 */
#pragma warning disable S3881 // "IDisposable" should be implemented correctly

using System;


namespace LorvaVel.Corporate.SubMenu
{
	public partial class SubMenu : ContentView
	{
		public static readonly BindableProperty BGColorProperty =
			BindableProperty.Create("BGColor",
							typeof(Color),
							typeof(SubMenu),
							Color.FromArgb("#808080"),
							BindingMode.TwoWay);


		/// <summary>
		/// Raw bytes with a null default.
		/// </summary>
		public static readonly BindableProperty ImgBArProperty =
			BindableProperty.Create("ImgBAr",
							typeof(byte[]),
							typeof(SubMenu),
							null,
							BindingMode.TwoWay);

		public static readonly BindableProperty BlurImageProperty =
			BindableProperty.Create("BlurImage",
							typeof(bool),
							typeof(SubMenu),
							false,
							BindingMode.TwoWay);

		public static readonly BindableProperty PopupHeaderTextProperty =
			BindableProperty.Create("PopupHeaderText",
									typeof(string),
									typeof(SubMenu),
									string.Empty,
									BindingMode.OneWay);


		/// <summary>
		/// When the value changes, the framework calls SetSubMenuVisibility with the old and new
		/// values. Setting the same value again, or leaving the initial default, triggers nothing.
		/// </summary>
		public static readonly BindableProperty MainMenuTypeProperty =
			BindableProperty.Create(nameof(MainMenuType),
									typeof(string),
									typeof(SubMenu),
									string.Empty,
									BindingMode.TwoWay,
									propertyChanged: SetSubMenuVisibility);


		/// <summary>
		/// Defaults to 400 and binds one-way.
		/// </summary>
		public static readonly BindableProperty PopUpHeightProperty =
			BindableProperty.Create("PopUpHeight",
									typeof(double),
									typeof(SubMenu),
									400d,
									BindingMode.OneWay);

		public static readonly BindableProperty SameBankLabelProperty =
		 BindableProperty.Create("SameBankLabel",
								 typeof(string),
								 typeof(SubMenu),
								 string.Empty,
								 BindingMode.TwoWay);
	}
}
#pragma warning restore S3881 // "IDisposable" should be implemented correctly
