/*
 * Sets up the page's collection views in the constructor, after InitializeComponent has created
 * the named elements. Every device gets a code-built item template, an icon frame over a caption,
 * in a horizontal grid two rows high. Tablets also get the page's DataTemplateSmeStep resource on
 * the other collection in a three-column vertical grid, and show stackConfStep in place of
 * stackSmeStep.
 */
using Android.Accounts;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.Views.Home;

public partial class HomeGuest : ContentPage, IQueryAttributable
{
	public HomeGuest() 
	{
		InitializeComponent();
		try
		{
			// Each item binds its frame's ClassId to FrameID, the icon glyph to IconText and the
			// caption to TextDescription.
			DataTemplate template = new DataTemplate(() =>
			{
				var frame = new Frame()
				{
					BackgroundColor = Colors.Transparent
				};
				frame.SetBinding(Element.ClassIdProperty, new Binding("FrameID"));
				frame.SetDynamicResource(VisualElement.StyleProperty, "ImageIconFrame");
				var stack = new StackLayout()
				{
					BackgroundColor = Colors.Transparent,
					Margin = 0,
					Padding = 0
				};

				var glyph = new FontImageSource
				{
					FontFamily = "LANVANORIcon",
					Color = new Color(10, 74, 123)
				};
				glyph.SetBinding(FontImageSource.GlyphProperty, new Binding("IconText"));

				var icon = new Image()
				{
					Margin = new Thickness(0, 12, 0, 0),
					VerticalOptions = LayoutOptions.Center,
					HorizontalOptions = LayoutOptions.Center,
					Aspect = Aspect.AspectFit,
					Source = glyph

				};
				icon.SetDynamicResource(VisualElement.StyleProperty, "ImageIconNav");
				frame.Content = icon;

				// The caption colour is read once from the app resource "lipstick", while the
				// styles stay dynamic.
				var label = new Label
				{
					TextColor = (Color)Application.Current.Resources["lipstick"],
				};
				label.SetDynamicResource(VisualElement.StyleProperty, "ImageIconFrameBottomText");
				label.SetBinding(Label.TextProperty, new Binding("TextDescription"));
				stack.Children.Add(frame);
				stack.Children.Add(label);

				return stack;
			});


			CollectionViewSmeStepFirst.ItemTemplate = template;
			CollectionViewSmeStepFirst.ItemsLayout = new GridItemsLayout(2, ItemsLayoutOrientation.Horizontal);
		}
		catch (Exception) { }


		if (DeviceInfo.Idiom == DeviceIdiom.Tablet)
		{
		    try
			{
				DataTemplate dtTemplateBottom = Resources["DataTemplateSmeStep"] as DataTemplate;
				// Setting the context explicitly stops this stack from inheriting later page
				// BindingContext changes.
				stackTopStepCollection.BindingContext = BindingContext;
				CollectionViewConfStepFirst.ItemTemplate = dtTemplateBottom;
				CollectionViewConfStepFirst.ItemsLayout = new GridItemsLayout(3, ItemsLayoutOrientation.Vertical);
				stackSmeStep.IsVisible = false;
				stackConfStep.IsVisible = true;
			}
			catch (Exception) { }
		}
	}
}
