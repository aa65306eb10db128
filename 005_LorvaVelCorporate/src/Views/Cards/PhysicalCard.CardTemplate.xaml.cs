/*
 * Builds, in code, the element tree that displays one card: a card image with a logo, number,
 * holder name, expiry, a CVV prompt, two badge frames and a create button. These are layered in
 * one relative layout inside a framed stack. LoadDataTemplate returns a fresh Grid root on every
 * call, with its own NameScope, so each instance keeps its own named elements. Content comes from
 * string bindings resolved against whatever BindingContext the root receives, while looks come
 * from styles keyed in resource dictionaries. The two private helpers do the name registration and
 * the application-level color lookups that the build steps rely on.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Cards;

public partial class PhysicalCard : ContentPage, IQueryAttributable
{
	private sealed partial class CardTemplate
	{
		/// <summary>
		/// Each call builds a new, unshared tree; nothing is cached, so changes made to one
		/// returned grid never reach another.
		/// </summary>
		internal object LoadDataTemplate()
		{
			Grid grid = new Grid();
			// The scope is attached to the root before any names are registered, and it is local
			// to this call, so the same seven names can be registered again for each item without
			// colliding.
			NameScope nameScope = new NameScope();
			NameScope.SetNameScope(grid, nameScope);

			// A single Auto row lets the grid take the height of its content instead of
			// stretching.
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			StackLayout outerStack = new StackLayout();
			Grid.SetRow(outerStack, 0);

			Frame mainFrame = new Frame();
			// Dynamic resources are looked up by key and re-applied if the dictionary entry
			// changes later; a missing key leaves the element unstyled rather than failing.
			mainFrame.SetDynamicResource(VisualElement.StyleProperty, "card_main_frame");
			mainFrame.HasShadow = false;
			mainFrame.BackgroundColor = Colors.Transparent;

			// Children are added below without constraint expressions, and later additions are
			// drawn above earlier ones, so the card image forms the bottom layer and the create
			// frame the top.
			Microsoft.Maui.Controls.Compatibility.RelativeLayout relativeLayout = new Microsoft.Maui.Controls.Compatibility.RelativeLayout();

			Image cardImage = new Image();
			cardImage.SetDynamicResource(VisualElement.StyleProperty, "card_image");
			cardImage.BackgroundColor = Colors.Transparent;
			cardImage.WidthRequest = 270.0;
			FileImageSource cardImageSource = new FileImageSource();
			// The path is only a string, so the ImgSource property is looked up at runtime on the
			// binding context; a misspelled or absent property leaves the image empty instead of
			// raising an error.
			cardImageSource.SetBinding(FileImageSource.FileProperty, "ImgSource");
			cardImage.Source = cardImageSource;
			relativeLayout.Children.Add(cardImage);

			Image logoImage = new Image();
			logoImage.SetDynamicResource(VisualElement.StyleProperty, "card_img_logo");
			logoImage.Aspect = Aspect.AspectFit;
			FileImageSource logoImageSource = new FileImageSource();
			logoImageSource.SetBinding(FileImageSource.FileProperty, "ImgLogo");
			logoImage.Source = logoImageSource;
			relativeLayout.Children.Add(logoImage);

			Label cardNumberLabel = new Label();
			cardNumberLabel.SetBinding(Label.TextProperty, "CardNumber");
			// The white color is fetched once while building; unlike a dynamic resource, later
			// changes to that entry do not reach this label.
			cardNumberLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
			cardNumberLabel.SetDynamicResource(VisualElement.StyleProperty, "card_card_number");
			cardNumberLabel.FontFamily = "SourceSansProBold";
			relativeLayout.Children.Add(cardNumberLabel);

			StackLayout stackCardHolderName = new StackLayout();
			// Registration also fills in StyleId, so this stack can be found both through the name
			// scope and by its StyleId.
			RegisterName(nameScope, "stackCardHolderName", stackCardHolderName);
			stackCardHolderName.SetDynamicResource(VisualElement.StyleProperty, "card_holder_name");
			stackCardHolderName.Orientation = StackOrientation.Vertical;

			Label cardHolderCaptionLabel = new Label();
			cardHolderCaptionLabel.SetBinding(Label.TextProperty, "CardHolder");
			cardHolderCaptionLabel.SetDynamicResource(VisualElement.StyleProperty, "card_holder_lbl");
			cardHolderCaptionLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
			stackCardHolderName.Children.Add(cardHolderCaptionLabel);

			Label cardHolderNameLabel = new Label();
			cardHolderNameLabel.SetBinding(Label.TextProperty, "CardHolderName");
			cardHolderNameLabel.SetDynamicResource(VisualElement.StyleProperty, "card_holder_lbl");
			cardHolderNameLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
			cardHolderNameLabel.VerticalOptions = LayoutOptions.Start;
			stackCardHolderName.Children.Add(cardHolderNameLabel);
			relativeLayout.Children.Add(stackCardHolderName);

			StackLayout stackValid = new StackLayout();
			RegisterName(nameScope, "stackValid", stackValid);
			stackValid.SetDynamicResource(VisualElement.StyleProperty, "card_validto");
			stackValid.Orientation = StackOrientation.Vertical;

			Label validCaptionLabel = new Label();
			validCaptionLabel.SetBinding(Label.TextProperty, "Valid");
			validCaptionLabel.SetDynamicResource(VisualElement.StyleProperty, "card_holder_lbl");
			validCaptionLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
			stackValid.Children.Add(validCaptionLabel);

			Label expDateLabel = new Label();
			expDateLabel.SetBinding(Label.TextProperty, "ExpDate");
			expDateLabel.SetDynamicResource(VisualElement.StyleProperty, "card_holder_lbl");
			expDateLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
			expDateLabel.VerticalOptions = LayoutOptions.Start;
			stackValid.Children.Add(expDateLabel);
			relativeLayout.Children.Add(stackValid);

			Frame frameShowCvv = new Frame();
			RegisterName(nameScope, "frameShowCvv", frameShowCvv);
			frameShowCvv.SetDynamicResource(VisualElement.StyleProperty, "card_showcvv");
			frameShowCvv.CornerRadius = 5f;
			frameShowCvv.BackgroundColor = Colors.Transparent;
			frameShowCvv.SetValue(Microsoft.Maui.Controls.Frame.BorderColorProperty, FindStaticResource("white"));
			// Visibility follows the showcvvFrame property of the binding context, so the CVV
			// prompt appears and hides without rebuilding the tree.
			frameShowCvv.SetBinding(VisualElement.IsVisibleProperty, "showcvvFrame");
			frameShowCvv.HasShadow = false;

			Label showCvvLabel = new Label();
			showCvvLabel.SetDynamicResource(VisualElement.StyleProperty, "card_showcvv_lbl");
			showCvvLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
			showCvvLabel.VerticalOptions = LayoutOptions.Center;
			showCvvLabel.HorizontalOptions = LayoutOptions.Center;
			showCvvLabel.SetBinding(Label.TextProperty, "Subtext");
			frameShowCvv.Content = showCvvLabel;
			relativeLayout.Children.Add(frameShowCvv);

			Frame frameVisa = new Frame();
			RegisterName(nameScope, "frameVisa", frameVisa);
			frameVisa.SetDynamicResource(VisualElement.StyleProperty, "card_frame_visa");
			frameVisa.CornerRadius = 3f;
			frameVisa.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("white"));
			frameVisa.SetValue(Microsoft.Maui.Controls.Frame.BorderColorProperty, FindStaticResource("white"));
			frameVisa.HasShadow = false;
			frameVisa.VerticalOptions = LayoutOptions.FillAndExpand;
			frameVisa.HorizontalOptions = LayoutOptions.FillAndExpand;
			// This frame and frameDebitVisa both bind IsVisible to ShowDebit, so they are shown or
			// hidden together.
			frameVisa.SetBinding(VisualElement.IsVisibleProperty, "ShowDebit");

			StackLayout visaStack = new StackLayout();
			visaStack.VerticalOptions = LayoutOptions.Center;

			Label lblVisa = new Label();
			RegisterName(nameScope, "lblVisa", lblVisa);
			// Here the glyph color is a dynamic resource, whereas the debit badge label below
			// reads the same key once through FindStaticResource.
			lblVisa.SetDynamicResource(Label.TextColorProperty, "lipstick");
			lblVisa.FontFamily = "abafonts";
			lblVisa.Text = "\uF183";
			// The size comes from the platform's named Body size at build time, not from a style.
			lblVisa.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
			lblVisa.HorizontalOptions = LayoutOptions.Center;
			lblVisa.VerticalOptions = LayoutOptions.Center;
			visaStack.Children.Add(lblVisa);
			frameVisa.Content = visaStack;
			relativeLayout.Children.Add(frameVisa);

			Frame frameDebitVisa = new Frame();
			RegisterName(nameScope, "frameDebitVisa", frameDebitVisa);
			frameDebitVisa.SetDynamicResource(VisualElement.StyleProperty, "card_frame_debit_visa");
			frameDebitVisa.CornerRadius = 3f;
			frameDebitVisa.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("white"));
			frameDebitVisa.SetValue(Microsoft.Maui.Controls.Frame.BorderColorProperty, FindStaticResource("white"));
			frameDebitVisa.SetBinding(VisualElement.IsVisibleProperty, "ShowDebit");
			frameDebitVisa.HasShadow = false;
			frameDebitVisa.VerticalOptions = LayoutOptions.FillAndExpand;
			frameDebitVisa.HorizontalOptions = LayoutOptions.FillAndExpand;

			StackLayout debitVisaStack = new StackLayout();
			debitVisaStack.VerticalOptions = LayoutOptions.Center;

			Label debitVisaLabel = new Label();
			debitVisaLabel.SetValue(Label.TextColorProperty, FindStaticResource("lipstick"));
			debitVisaLabel.FontFamily = "abafonts";
			debitVisaLabel.Text = "\uF184";
			debitVisaLabel.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
			debitVisaLabel.HorizontalOptions = LayoutOptions.Center;
			debitVisaLabel.VerticalOptions = LayoutOptions.Center;
			debitVisaStack.Children.Add(debitVisaLabel);
			frameDebitVisa.Content = debitVisaStack;
			relativeLayout.Children.Add(frameDebitVisa);

			Frame createFrame = new Frame();
			RegisterName(nameScope, "CreateFrame", createFrame);
			createFrame.SetDynamicResource(VisualElement.StyleProperty, "card_create");
			createFrame.CornerRadius = 3f;
			createFrame.HasShadow = false;
			createFrame.SetValue(VisualElement.BackgroundColorProperty, FindStaticResource("blurple"));
			createFrame.SetValue(Microsoft.Maui.Controls.Frame.BorderColorProperty, FindStaticResource("blurple"));
			// Shown only while ShowCreateButton is true; its label text is fixed, not bound.
			createFrame.SetBinding(VisualElement.IsVisibleProperty, "ShowCreateButton");
			createFrame.VerticalOptions = LayoutOptions.FillAndExpand;
			createFrame.HorizontalOptions = LayoutOptions.FillAndExpand;

			Label createLabel = new Label();
			createLabel.Text = "Create New Card +";
			createLabel.SetValue(Label.TextColorProperty, FindStaticResource("white"));
			createLabel.HorizontalOptions = LayoutOptions.Center;
			createLabel.SetDynamicResource(Label.FontSizeProperty, "Size16");
			createLabel.FontFamily = "SourceSansProBold";
			createLabel.VerticalOptions = LayoutOptions.Center;
			createFrame.Content = createLabel;
			relativeLayout.Children.Add(createFrame);

			mainFrame.Content = relativeLayout;
			outerStack.Children.Add(mainFrame);
			grid.Children.Add(outerStack);
			// The Grid is returned as object and holds the whole tree as one chain: grid, stack,
			// frame, relative layout.
			return grid;
		}

		/// <summary>
		/// Registers the element under the name in the given scope, then copies the name to StyleId
		/// only when StyleId is still null, so a StyleId set earlier is kept.
		/// </summary>
		private static void RegisterName(INameScope nameScope, string name, Element element)
		{
			nameScope.RegisterName(name, element);
			if (element.StyleId == null)
			{
				element.StyleId = name;
			}
		}

		/// <summary>
		/// Looks only in Application.Current.Resources, so keys defined on a page or element are
		/// not found here. When there is no current application or the key is missing it returns
		/// null, and callers pass that null straight to SetValue, setting the property to null.
		/// </summary>
		private static object FindStaticResource(string key)
		{
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object value))
			{
				return value;
			}
			return null;
		}
	}
}
