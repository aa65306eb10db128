/*
 * Code-behind for a domestic bank transfer page that passes user actions to its
 * VMTransferDomesticBank view model and builds document upload cells in code. The tap, click and
 * Shell query handlers each read the view model from BindingContext. The tap and click handlers
 * store a newly created command on it and run it at once, while the query handler passes the query
 * straight through. CreateDocumentTemplate wraps CreateDocumentItem, which builds an upload frame
 * and a remove frame for each item, binds their parts to the item's properties and wires their
 * taps back to the same handlers. FindResource lets those cells take values from the page's
 * resources or, failing that, the application's.
 */
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

public partial class TransferDomesticBank : ContentPage, IQueryAttributable
{
	public TransferDomesticBank()
	{
		InitializeComponent();

		// BindingContext is only set once InitializeComponent has run, so this check must come
		// after it. If the XAML assigns no VMTransferDomesticBank, the Load and Unload
		// handlers are never attached.
		if (BindingContext is VMTransferDomesticBank viewModel)
        {
			// Attaching the view model's own handlers lets it react each time the page is loaded
			// into or removed from the visual tree, without the page calling it directly.
			this.Unloaded += viewModel.HandleUnload;
			this.Loaded += viewModel.HandleLoad;
		}
    }

    void NavigateToNextPage(object sender, System.EventArgs e)
    {
		// The direct casts here and in the handlers below assume BindingContext is a
		// VMTransferDomesticBank; any other type throws InvalidCastException.
		var viewModel = (VMTransferDomesticBank)BindingContext;
        // The lambda captures this page's Navigation, so the view model navigates with the same
        // stack. The command is rebuilt on every tap, replacing whatever NextPageCommand held
        // before.
        viewModel.NextPageCommand = new AsyncRelayCommand(() => viewModel.NavigateToNextPage(this.Navigation));
        // Execute on an AsyncRelayCommand starts the task without awaiting it, so this handler
        // returns before navigation completes.
        viewModel.NextPageCommand.Execute(null);
    }

    void BrowseDocuments_Tapped(object sender, TappedEventArgs e)
	{
		var viewModel = (VMTransferDomesticBank)BindingContext;
        viewModel.BrowseFilesCommand = new AsyncRelayCommand(viewModel.BrowseFiles);
        viewModel.BrowseFilesCommand.Execute(null);
    }

    private void redBtn_Tapped(object sender, EventArgs e)
    {
        var viewModel = (VMTransferDomesticBank)BindingContext;
        viewModel.RemoveFileCommand = new RelayCommand<Button>(viewModel.RemoveFile);
        // sender as Button gives null for a non-Button sender. From the remove button built below,
        // it is that button, whose ClassId is bound to the item's btnClassID.
        viewModel.RemoveFileCommand.Execute(sender as Button);
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        var viewModel = (VMTransferDomesticBank)BindingContext;
        // Shell calls this with the navigation query parameters, and they reach the view model
        // unchanged.
        viewModel.ApplyQueryAttributes(query);
    }

    private DataTemplate CreateDocumentTemplate()
    {
        // The template calls CreateDocumentItem for each item it realizes, so every cell gets its
        // own controls and its bindings resolve against that item.
        return new DataTemplate(CreateDocumentItem);
    }

    private View CreateDocumentItem()
    {
        var container = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var uploadFrame = new Frame
        {
            Padding = new Thickness(0),
            Margin = new Thickness(10)
        };
        uploadFrame.SetBinding(VisualElement.StyleProperty, "boxStyle");
        uploadFrame.SetBinding(Element.ClassIdProperty, "FrameID");
        // With TwoWay binding, a change to the frame's background is written back into the item's
        // boxColor as well as read from it.
        uploadFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("boxColor", BindingMode.TwoWay));
        var tapGesture = new TapGestureRecognizer();
        // Tapping anywhere on the upload frame starts the same browse flow as the page-level
        // handler.
        tapGesture.Tapped += BrowseDocuments_Tapped;
        uploadFrame.GestureRecognizers.Add(tapGesture);

        var uploadContent = new StackLayout
        {
            Spacing = 0,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var cameraStack = new StackLayout
        {
            ClassId = "cameraIcon",
            Margin = new Thickness(0, 15, 0, 0)
        };
        // This image and the one below bind the same iconUnicode value but draw it in different
        // icon fonts, colors and sizes: black at 42 here, white at 44 below.
        var cameraGlyph = new FontImageSource
        {
            FontFamily = "LANVANORIcon",
            Color = Colors.Black,
            Size = 42
        };
        cameraGlyph.SetBinding(FontImageSource.GlyphProperty, "iconUnicode");
        cameraStack.Children.Add(new Image
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Aspect = Aspect.AspectFit,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Source = cameraGlyph
        });
        var cameraLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.Black,
            Padding = new Thickness(0),
            HorizontalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(0, 0, 0, 10),
            VerticalOptions = LayoutOptions.EndAndExpand,
            VerticalTextAlignment = TextAlignment.End
        };
        cameraLabel.SetBinding(Label.TextProperty, "docplaceHolder");
        cameraLabel.SetDynamicResource(Label.FontSizeProperty, "Size12");
        cameraStack.Children.Add(cameraLabel);
        uploadContent.Children.Add(cameraStack);

        var documentStack = new StackLayout
        {
            Margin = new Thickness(0, 20, 0, 20)
        };
        var documentGlyph = new FontImageSource
        {
            Color = Colors.White,
            FontFamily = "belmetix",
            Size = 44
        };
        documentGlyph.SetBinding(FontImageSource.GlyphProperty, "iconUnicode");
        documentStack.Children.Add(new Image
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Aspect = Aspect.AspectFit,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Source = documentGlyph
        });
        // Html text type lets docplaceHolder carry markup in this white label, while the black
        // label above shows the same text as plain text.
        var documentLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.White,
            Padding = new Thickness(0),
            TextType = TextType.Html,
            HorizontalTextAlignment = TextAlignment.Center,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(0, 0, 0, 10),
            VerticalOptions = LayoutOptions.EndAndExpand,
            VerticalTextAlignment = TextAlignment.End
        };
        documentLabel.SetBinding(Label.TextProperty, "docplaceHolder");
        documentLabel.SetDynamicResource(Label.FontSizeProperty, "Size12");
        documentStack.Children.Add(documentLabel);
        uploadContent.Children.Add(documentStack);

        uploadFrame.Content = uploadContent;
        container.Children.Add(uploadFrame);

        var removeFrame = new Frame
        {
            Padding = new Thickness(0, 0, 0, 0),
            Margin = new Thickness(10, 0),
            BackgroundColor = Colors.Transparent
        };
        removeFrame.SetBinding(VisualElement.StyleProperty, "boxStyle");
        removeFrame.SetBinding(Element.ClassIdProperty, "FrameID");
        // The value is looked up once at creation rather than as a dynamic resource, so later
        // changes to Size40 do not reach existing cells.
        removeFrame.SetValue(VisualElement.HeightRequestProperty, FindResource("Size40"));

        var removeButton = new Button
        {
            Text = DraraRiaResx.label_remove,
            Padding = new Thickness(0),
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        removeButton.SetBinding(VisualElement.IsVisibleProperty, "isremoveBtnVisible");
        removeButton.SetBinding(Element.ClassIdProperty, "btnClassID");
        removeButton.SetValue(Button.TextColorProperty, FindResource("lipstick"));
        removeButton.SetValue(VisualElement.BackgroundColorProperty, FindResource("lightPink"));
        // Clicked reuses redBtn_Tapped, which hands this button to the view model's RemoveFile.
        removeButton.Clicked += redBtn_Tapped;

        removeFrame.Content = removeButton;
        container.Children.Add(removeFrame);

        return container;
    }

    private object FindResource(string key)
    {
        // Page resources take precedence over application resources that share a key.
        if (Resources.TryGetValue(key, out var value))
            return value;
        // A failed lookup above has already set value to null, so null is returned when
        // Application.Current is null or also lacks the key.
        Application.Current?.Resources.TryGetValue(key, out value);
        return value;
    }
}
