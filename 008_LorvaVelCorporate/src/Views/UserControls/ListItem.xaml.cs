/*
 * A reusable list-row view whose look is set entirely through bindable properties. Each public
 * property only wraps GetValue or SetValue on its static BindableProperty, so values set in
 * markup, by bindings or from code share one store and raise change notifications. The
 * constructor's only job is to load the markup-defined layout.
 */
namespace LorvaVel.Corporate.Views.UserControls
{	
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListItem : ContentView
    {
		#region Bindable properties

		/// <summary>
		/// Defaults to a height of 70. The d suffix matters because BindableProperty.Create rejects
		/// a default value that does not match the declared return type, and a plain 70 would be an
		/// int.
		/// </summary>
		public static readonly BindableProperty FrameHeightProperty =
            BindableProperty.Create(nameof(FrameHeight), typeof(double), typeof(ListItem), 70d, BindingMode.OneWay);

        /// <summary>
        /// Because the mode is TwoWay, a change made on the control also flows back to a bound
        /// source.
        /// </summary>
        public static readonly BindableProperty FrameHasShadowProperty =
            BindableProperty.Create(nameof(FrameHasShadow), typeof(bool), typeof(ListItem), false, BindingMode.TwoWay);

		/// <summary>
		/// The 0.0 literal keeps the default a double, matching typeof(double).
		/// </summary>
		public static readonly BindableProperty FrameCornerRadiusProperty =
			BindableProperty.Create(nameof(FrameCornerRadius), typeof(double), typeof(ListItem), 0.0, BindingMode.OneWay);

		/// <summary>
		/// Glyph drawn in the LANVANORIcon font inside the 50x50 circle. It is shown only while
		/// IconVisible is false.
		/// </summary>
		public static readonly BindableProperty IconProperty =
			BindableProperty.Create(nameof(Icon), typeof(string), typeof(ListItem), string.Empty, BindingMode.OneWay);
		
		public static readonly BindableProperty IconImgProperty =
			BindableProperty.Create(nameof(IconImg), typeof(string), typeof(ListItem), string.Empty, BindingMode.OneWay);

		/// <summary>
		/// Typed as string rather than double, so a bound value must be a string. It defaults to
		/// empty, like IconImg.
		/// </summary>
		public static readonly BindableProperty IconSizeProperty =
			BindableProperty.Create(nameof(IconSize), typeof(string), typeof(ListItem), string.Empty, BindingMode.OneWay);

		/// <summary>
		/// Defaults to false, so a fresh item shows the Icon glyph.
		/// </summary>
		public static readonly BindableProperty IconVisibleProperty =
			BindableProperty.Create(nameof(IconVisible), typeof(bool), typeof(ListItem), false, BindingMode.OneWay);

		/// <summary>
		/// Glyph for the trailing 20-wide column, in the belmetix font at size 20. It is shown only
		/// when IsIconToShow is true.
		/// </summary>
		public static readonly BindableProperty ImageIconProperty =
			BindableProperty.Create(nameof(ImageIcon), typeof(string), typeof(ListItem), string.Empty, BindingMode.OneWay);

		public static readonly BindableProperty TitleProperty =
			BindableProperty.Create(nameof(Title), typeof(string), typeof(ListItem), string.Empty, BindingMode.OneWay);

		/// <summary>
		/// Both this and IconBackgroundColor default to Colors.White.
		/// </summary>
		public static readonly BindableProperty TitleColorProperty =
			BindableProperty.Create(nameof(TitleColor), typeof(Color), typeof(ListItem), Colors.White, BindingMode.OneWay);
		
		/// <summary>
		/// TwoWay like FrameHasShadow. It defaults to false, which hides the trailing glyph.
		/// </summary>
		public static readonly BindableProperty IsIconToShowProperty =
			BindableProperty.Create(nameof(IsIconToShow), typeof(bool), typeof(ListItem), false, BindingMode.TwoWay);
		
		public static readonly BindableProperty IconBackgroundColorProperty =
			BindableProperty.Create(nameof(IconBackgroundColor), typeof(Color), typeof(ListItem), Colors.White, BindingMode.OneWay);
		#endregion
		#region Props
		/// <summary>
		/// Each getter casts GetValue to the type registered in Create, so the wrappers must keep
		/// the same types as their BindableProperty definitions.
		/// </summary>
		public double FrameHeight
		{
			get => (double)GetValue(FrameHeightProperty);
			set => SetValue(FrameHeightProperty, value);
		}

		public bool FrameHasShadow
		{
			get => (bool)GetValue(FrameHasShadowProperty);
			set => SetValue(FrameHasShadowProperty, value);
		}

		public double FrameCornerRadius
		{
			get => (double)GetValue(FrameCornerRadiusProperty);
			set => SetValue(FrameCornerRadiusProperty, value);
		}

		public string Icon
		{
			get => (string)GetValue(IconProperty);
			set => SetValue(IconProperty, value);
		}
		
		public string IconImg
		{
			get => (string)GetValue(IconImgProperty);
			set => SetValue(IconImgProperty, value);
		}

		public string IconSize
		{
			get => (string) GetValue(IconSizeProperty);
			set => SetValue(IconSizeProperty, value);
		}

		public bool IconVisible
		{
			get => (bool)GetValue(IconVisibleProperty);
			set => SetValue(IconVisibleProperty, value);
		}

		public string ImageIcon
		{
			get => (string)GetValue(ImageIconProperty);
			set => SetValue(ImageIconProperty, value);
		}

		public string Title
		{
			get => (string)GetValue(TitleProperty);
			set => SetValue(TitleProperty, value);
		}

		public Color TitleColor
		{
			get => (Color)GetValue(TitleColorProperty);
			set => SetValue(TitleColorProperty, value);
		}
		
		public bool IsIconToShow
		{
			get => (bool)GetValue(IsIconToShowProperty);
			set => SetValue(IsIconToShowProperty, value);
		}
		
		public Color IconBackgroundColor
		{
			get => (Color)GetValue(IconBackgroundColorProperty);
			set => SetValue(IconBackgroundColorProperty, value);
		}
		#endregion

		/// <summary>
		/// InitializeComponent builds the layout from the XAML, which is compiled at build time
		/// because of the XamlCompilation attribute.
		/// </summary>
		public ListItem()
		{
			InitializeComponent();
		}
    }
}
