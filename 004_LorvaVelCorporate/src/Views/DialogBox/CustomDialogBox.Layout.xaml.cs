using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using System.Diagnostics;
namespace LorvaVel.Corporate.Views.DialogBox;

#if CUSTOMDIALOGBOX_REPEATS // repeats CustomDialogBox.xaml.cs's attribute
[XamlCompilation(XamlCompilationOptions.Compile)]
#endif
public partial class CustomDialogBox : Border
{
    /// <summary>
    /// Bindings in the layout use this field as their source, so it must be assigned before any
    /// SetBinding call; InitializeComponent sets it first.
    /// </summary>
    private CustomDialogBox PopupModal;
    private Frame fmModalPopUp;
    private Grid TabularData;
    private Frame outerStarFrame;
    private FontImageSource startImage;

#if CUSTOMDIALOGBOX_REPEATS // repeats CustomDialogBox() of CustomDialogBox.xaml.cs (its view model is nowhere; the layout binds to PopupModal)
    public CustomDialogBox()
    {
        InitializeComponent();
        this.BindingContext = new CustomDialogBoxViewModel();
        Debug.WriteLine($"From {nameof(CustomDialogBox)}");
    }
#endif

    private static object FindStaticResource(string key) => Application.Current.Resources[key];

    /// <summary>
    /// Builds the whole layout in code. FindStaticResource reads Application.Current.Resources, so
    /// every key used here must exist there before construction.
    /// </summary>
    private void InitializeComponent()
    {
        PopupModal = this;

        BackgroundColor = Colors.White;
        StrokeThickness = 5;
        Stroke = Brush.Gray;
        StrokeShape = new RoundRectangle { CornerRadius = new CornerRadius(60, 60, 0, 0) };

        var root = new StackLayout { BackgroundColor = Colors.Transparent };

        // Upper card with the transaction details
        var modalContainer = new StackLayout
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.EndAndExpand,
            Margin = new Thickness(0, 0, 0, -40)
        };

        fmModalPopUp = new Frame
        {
            BackgroundColor = (Color)FindStaticResource("white"),
            CornerRadius = 30
        };

        var modalContent = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Margin = new Thickness(0, 0, 0, 30)
        };

        var headerGrid = new Grid();
        headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(Convert.ToDouble(FindStaticResource("Size50"))) });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
        headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

        var headerImageFrame = new Frame
        {
            Padding = new Thickness(0),
            CornerRadius = 30,
            WidthRequest = 32,
            HeightRequest = 32
        };
        Grid.SetRow(headerImageFrame, 0);
        Grid.SetColumn(headerImageFrame, 0);
        var headerImage = new Image();
        headerImage.SetBinding(Image.SourceProperty, new Binding("ModalHeaderImage", source: PopupModal));
        headerImageFrame.Content = headerImage;
        headerGrid.Children.Add(headerImageFrame);

        var headerTextStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            HorizontalOptions = LayoutOptions.Start,
            Margin = (Thickness)FindStaticResource("TL10T4"),
            Spacing = 6
        };
        Grid.SetRow(headerTextStack, 0);
        Grid.SetColumn(headerTextStack, 1);

        var headerTextLabel = new Label();
        headerTextLabel.SetBinding(Label.TextProperty, new Binding("ModalHeaderText", source: PopupModal));
        headerTextLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Heading/H4");
        headerTextLabel.TextColor = (Color)FindStaticResource("black");
        headerTextStack.Children.Add(headerTextLabel);

        var headerDateLabel = new Label();
        headerDateLabel.SetBinding(Label.TextProperty, new Binding("ModalHeaderDateTime", source: PopupModal));
        headerDateLabel.Margin = (Thickness)FindStaticResource("TT-6");
        headerDateLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C1");
        headerTextStack.Children.Add(headerDateLabel);

        headerGrid.Children.Add(headerTextStack);
        modalContent.Children.Add(headerGrid);

        var topSeparator = new BoxView
        {
            HeightRequest = 1,
            BackgroundColor = (Color)FindStaticResource("whiteThree"),
            Margin = (Thickness)FindStaticResource("TT20"),
            Opacity = 1
        };
        modalContent.Children.Add(topSeparator);

        var summaryStack = new StackLayout
        {
            Padding = new Thickness(0),
            Margin = (Thickness)FindStaticResource("TT10L4"),
            Spacing = 0
        };

        var summaryGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
        summaryGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.6, GridUnitType.Star) });
        summaryGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.4, GridUnitType.Star) });

        var amountStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetColumn(amountStack, 0);

        var amountCaption = new Label { Text = BankFlexResx.label_amount };
        amountCaption.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C1");
        amountCaption.Margin = (Thickness)FindStaticResource("noPad");
        amountCaption.TextColor = (Color)FindStaticResource("greyishBrown");
        amountStack.Children.Add(amountCaption);

        var amountLabel = new Label();
        amountLabel.SetBinding(Label.TextProperty, new Binding("ModalAmount", source: PopupModal));
        amountLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Heading/H4");
        amountLabel.Margin = (Thickness)FindStaticResource("TT-6");
        amountLabel.SetBinding(Label.TextColorProperty, new Binding("AmountColor", source: PopupModal));
        amountStack.Children.Add(amountLabel);

        summaryGrid.Children.Add(amountStack);

        var statusStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            VerticalOptions = LayoutOptions.Start
        };
        Grid.SetColumn(statusStack, 1);

        var statusCaption = new Label { Text = BankFlexResx.label_status };
        statusCaption.SetDynamicResource(VisualElement.StyleProperty, "CBA/Caption/C1");
        statusCaption.Margin = (Thickness)FindStaticResource("noPad");
        statusCaption.TextColor = (Color)FindStaticResource("greyishBrown");
        statusStack.Children.Add(statusCaption);

        var statusLabel = new Label();
        statusLabel.SetBinding(Label.TextProperty, new Binding("ModalStatus", source: PopupModal));
        statusLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Body/B1");
        statusLabel.Margin = (Thickness)FindStaticResource("noPad");
        statusLabel.TextColor = (Color)FindStaticResource("black");
        statusStack.Children.Add(statusLabel);

        summaryGrid.Children.Add(statusStack);
        summaryStack.Children.Add(summaryGrid);
        modalContent.Children.Add(summaryStack);

        var bottomSeparator = new BoxView
        {
            HeightRequest = 1,
            BackgroundColor = (Color)FindStaticResource("whiteThree"),
            Margin = (Thickness)FindStaticResource("noPad"),
            Opacity = 1
        };
        modalContent.Children.Add(bottomSeparator);

        var tabularStack = new StackLayout
        {
            VerticalOptions = LayoutOptions.Start,
            Margin = (Thickness)FindStaticResource("TT7"),
            Padding = (Thickness)FindStaticResource("noPad")
        };

        TabularData = new Grid { RowSpacing = 0 };
        TabularData.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
        TabularData.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.3, GridUnitType.Star) });
        TabularData.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.7, GridUnitType.Star) });
        tabularStack.Children.Add(TabularData);
        modalContent.Children.Add(tabularStack);

        fmModalPopUp.Content = modalContent;
        modalContainer.Children.Add(fmModalPopUp);
        root.Children.Add(modalContainer);

        // Lower bar with the share and star buttons
        var buttonBar = new StackLayout
        {
            Spacing = 0,
            VerticalOptions = LayoutOptions.End,
            BackgroundColor = (Color)FindStaticResource("white")
        };

        var buttonRow = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            HorizontalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 0, 0, 39)
        };

        var shareFrame = new Frame
        {
            WidthRequest = (double)FindStaticResource("FrameHeight3"),
            BackgroundColor = Color.FromArgb("#E3E4FF"),
            CornerRadius = 29,
            HasShadow = false,
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(0, 10, 0, 50)
        };
        shareFrame.SetDynamicResource(VisualElement.HeightRequestProperty, "FrameHeight50");

        var shareLayout = new AbsoluteLayout();

        var shareLabel = new Label
        {
            Text = BankFlexResx.label_share,
            FontFamily = "SourceSansProBold",
            TextColor = (Color)FindStaticResource("lipstick")
        };
        AbsoluteLayout.SetLayoutBounds(shareLabel, new Rect(0.5, 0.5, -1, -1));
        AbsoluteLayout.SetLayoutFlags(shareLabel, AbsoluteLayoutFlags.PositionProportional);
        shareLabel.SetDynamicResource(VisualElement.StyleProperty, "CBA/Button/Button1");
        shareLayout.Children.Add(shareLabel);

        var shareIcon = new Image();
        AbsoluteLayout.SetLayoutBounds(shareIcon, new Rect(0.8, 0.5, -1, -1));
        AbsoluteLayout.SetLayoutFlags(shareIcon, AbsoluteLayoutFlags.PositionProportional);
        shareIcon.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
        shareIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUploadImageInButton", source: PopupModal));
        shareIcon.Source = new FontImageSource
        {
            Glyph = "7",
            Color = (Color)FindStaticResource("lipstick"),
            FontFamily = "LANVANORIcon",
            Size = 22
        };
        shareLayout.Children.Add(shareIcon);

        shareFrame.Content = shareLayout;
        buttonRow.Children.Add(shareFrame);

        outerStarFrame = new Frame
        {
            Margin = new Thickness(10, 0, 0, 0),
            WidthRequest = 60,
            HeightRequest = 44,
            BackgroundColor = (Color)FindStaticResource("whiteThree"),
            CornerRadius = 22
        };
        outerStarFrame.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsStarImage", source: PopupModal));
        outerStarFrame.HorizontalOptions = LayoutOptions.End;
        outerStarFrame.Padding = new Thickness(0);
        outerStarFrame.HasShadow = false;

        var starIcon = new Image();
        starIcon.SetDynamicResource(VisualElement.StyleProperty, "ImageIcon");
        starIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsUploadImageInButton", source: PopupModal));
        startImage = new FontImageSource
        {
            Glyph = "8",
            Color = (Color)FindStaticResource("greyishBrown"),
            FontFamily = "LANVANORIcon",
            Size = 22
        };
        starIcon.Source = startImage;
        outerStarFrame.Content = starIcon;
        buttonRow.Children.Add(outerStarFrame);

        buttonBar.Children.Add(buttonRow);
        root.Children.Add(buttonBar);

        Content = root;
    }
}
