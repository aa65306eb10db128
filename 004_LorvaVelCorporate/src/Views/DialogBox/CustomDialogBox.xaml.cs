namespace LorvaVel.Corporate.Views.DialogBox;

using LorvaVel.Shared;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

/// <summary>
/// Custom dialog box.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CustomDialogBox : Border
{
    /// <summary>
    /// Custom Dialog Box Constructor.
    /// </summary>
    public CustomDialogBox()
    {
        this.InitializeComponent();
        DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
        this.PopupModal.Animate("anim", new Action<double>(input => this.PopupModal.HeightRequest = input), -1, mainDisplayInfo.Height / 7, 32U, 1000, Easing.SinOut);
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="_ModalTabularData">Tabular Data with Header text and Details</param>
    /// <param name="_ModalHeaderText">Header label text</param>
    /// <param name="_ModalHeaderDateTime">Header Date label</param>
    /// <param name="_ModalAmount">Amount</param>
    /// <param name="_ModalStatus">Status</param>
    /// <param name="_ModalHeaderImageName">Header Image</param>
    public CustomDialogBox(BFDictionary<string, string> _ModalTabularData, string _ModalHeaderText, string _ModalHeaderDateTime, string _ModalAmount, string _ModalStatus, string _ModalHeaderImageName = null)
    {
        this.ModalHeaderText = _ModalHeaderText;
        this.ModalHeaderDateTime = _ModalHeaderDateTime;
        this.ModalAmount = _ModalAmount;
        this.ModalStatus = _ModalStatus;
        this.ModalTabularData = _ModalTabularData;
        // A null or empty image name goes through the empty-string branch of GetIconPath, which
        // returns null, so the header shows no image instead of trying to load a file.
        this.ModalHeaderImage = string.IsNullOrEmpty(_ModalHeaderImageName) == false ? this.GetIconPath(_ModalHeaderImageName) : this.GetIconPath(string.Empty);

        // The bindable properties are set before InitializeComponent so the XAML bindings read the
        // header, amount, status and table data as soon as the view is built.
        this.InitializeComponent();
        DisplayInfo mainDisplayInfo = DeviceDisplay.MainDisplayInfo;
        // Grows the panel's HeightRequest from -1 to a seventh of the screen height over 1000 ms,
        // with a 32 ms frame rate and ease-out. The screen height is in pixels, not
        // device-independent units, so on a 2400-pixel screen the target is about 342.
        this.PopupModal.Animate("anim", new Action<double>(input => this.PopupModal.HeightRequest = input), -1, mainDisplayInfo.Height / 7, 32U, 1000, Easing.SinOut);

        // Configures Visibility of Nav Bar
        NavigationPage.SetHasNavigationBar(this, false);
        RowDefinition rw = null;
        GridLength gl = new GridLength(25);
        // A null ModalTabularData throws here. An empty one adds no rows, and the table stays
        // empty.
        int rows = this.ModalTabularData.Count;
        // Each entry gets one fixed 25-unit row, so a long key or value is clipped rather than
        // wrapped onto a taller row.
        for (int i = 0; i < rows; i++)
        {
            rw = new RowDefinition();
            rw.Height = gl;
            this.TabularData.RowDefinitions.Add(rw);
        }

        // The counter is reused as the row index. Its order follows the dictionary's enumeration,
        // so the key and value of one entry always share a row.
        rows = 0;
        foreach (KeyValuePair<string, string> entry in this.ModalTabularData)
        {
            Label mdKeys = new Label();
            // The cast gives a null Style if the key is missing or is not a Style. A missing
            // "Styles" dictionary or key throws instead.
            mdKeys.Style = AppUtility.MergedDictionaries["Styles"]["model_data_key_label"] as Style;
            mdKeys.SetValue(Grid.RowProperty, rows);
            // Keys are placed in column 0 and values in column 1. The grid's column definitions
            // are expected to come from the XAML.
            mdKeys.SetValue(Grid.ColumnProperty, 0);
            mdKeys.Text = entry.Key;
            this.TabularData.Children.Add(mdKeys);

            Label mdValues = new Label();
            mdValues.Style = AppUtility.MergedDictionaries["Styles"]["subtitle_label"] as Style;
            mdValues.SetValue(Grid.RowProperty, rows);
            mdValues.SetValue(Grid.ColumnProperty, 1);
            mdValues.Text = entry.Value;
            this.TabularData.Children.Add(mdValues);

            rows++;
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether blur image.
    /// </summary>
    public bool BlurImage
    {
        set { this.SetValue(BlurImageProperty, value); }
        get { return (bool)this.GetValue(BlurImageProperty); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether navigation back.
    /// </summary>
    public bool NavigationBack
    {
        set { this.SetValue(NavigationBackProperty, value); }
        get { return (bool)this.GetValue(NavigationBackProperty); }
    }

    /// <summary>
    /// Gets or sets the background colour.
    /// </summary>
    public Color BGColor
    {
        set { this.SetValue(BGColorProperty, value); }
        get { return (Color)this.GetValue(BGColorProperty); }
    }

    /// <summary>
    /// get set for imgDAta for header
    /// </summary>
    public byte[] ImgBAr
    {
        set { this.SetValue(ImgBArProperty, value); }
        get { return (byte[])this.GetValue(ImgBArProperty); }
    }

    /// <summary>
    /// Gets or sets the modal header text.
    /// </summary>
    public string ModalHeaderText
    {
        set { this.SetValue(ModalHeaderTextProperty, value); }
        get { return (string)this.GetValue(ModalHeaderTextProperty); }
    }

    /// <summary>
    /// Gets or sets the modal header date time.
    /// </summary>
    public string ModalHeaderDateTime
    {
        set { this.SetValue(ModalHeaderDateTimeProperty, value); }
        get { return (string)this.GetValue(ModalHeaderDateTimeProperty); }
    }

    /// <summary>
    /// Gets or sets the modal header image.
    /// </summary>
    public ImageSource ModalHeaderImage
    {
        set { this.SetValue(ModalHeaderImageProperty, value); }
        get { return (ImageSource)this.GetValue(ModalHeaderImageProperty); }
    }

    /// <summary>
    /// Gets or sets the modal amount.
    /// </summary>
    public string ModalAmount
    {
        set { this.SetValue(ModalAmoutProperty, value); }
        get { return (string)this.GetValue(ModalAmoutProperty); }
    }

    /// <summary>
    /// Gets or sets the modal status.
    /// </summary>
    public string ModalStatus
    {
        set { this.SetValue(ModalStatusProperty, value); }
        get { return (string)this.GetValue(ModalStatusProperty); }
    }

    /// <summary>
    /// Gets or sets the modal tabular data.
    /// </summary>
    public BFDictionary<string, string> ModalTabularData
    {
        set { this.SetValue(ModalTabularDataProperty, value); }
        get { return (BFDictionary<string, string>)this.GetValue(ModalTabularDataProperty); }
    }

    /// <summary>
    /// Gets the icon.
    /// </summary>
    /// <returns>The icon.</returns>
    /// <param name="imageName">Image name.</param>
    public ImageSource GetIconPath(string imageName)
    {
        ImageSource imageSource = null;

        // Only the exact empty string is skipped. A null name is not equal to string.Empty, so it
        // reaches FromFile.
        if (imageName != string.Empty)
        {
            // On any platform other than the three listed, the result stays null and no image is
            // shown.
            switch (AppUtility.CurrentDevicePlatform)
            {
                case "iOS":
                    imageSource = ImageSource.FromFile(imageName);
                    break;
                case "Android":
                    imageSource = ImageSource.FromFile(imageName);
                    break;
                case "Windows":
                    // On Windows the name is resolved under the Images folder. On iOS and Android
                    // the bare file name is used.
                    imageSource = ImageSource.FromFile("Images/" + imageName);
                    break;
            }
        }

        return imageSource;
    }

    /// <summary>
    /// Gets or sets the get set for is star image variable
    /// </summary>
    public bool IsStarImage
    {
        set { this.SetValue(IsStarProperty, value); }
        get { return (bool)this.GetValue(IsStarProperty); }
    }

    /// <summary>
    /// Gets or sets the get set for is upload image variable
    /// </summary>
    public bool IsUploadImageInButton
    {
        set { this.SetValue(IsUploadImageInButtonProperty, value); }
        get { return (bool)this.GetValue(IsUploadImageInButtonProperty); }
    }

    /// <summary>
    /// Gets or sets the get set for amount color variable
    /// </summary>
    public Color AmountColor
    {
        set { this.SetValue(AmountColorProperty, value); }
        get { return (Color)this.GetValue(AmountColorProperty); }
    }

    /// <summary>
    /// Gets or sets the get set for transaction type variable
    /// </summary>
    public string InstructionType
    {
        set { this.SetValue(InstructionTypeProperty, value); }
        get { return (string)this.GetValue(InstructionTypeProperty); }
    }

    /// <summary>
    /// Handles a tap on the gray layout.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event.</param>
    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The work is put on the main thread because navigation and the account reload touch the
        // UI.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if (this.NavigationBack == true)
            {
                // When NavigationBack is true, the tap pops the current page from the navigation
                // stack.
                await this.Navigation.PopAsync();
            }
            else
            {
                // Otherwise the tap reloads accounts. If no service implementation is set, the tap
                // does nothing.
                AppUtility.ServiceImpl?.CallAccountService(null, true);
            }
        });
    }

    /// <summary>
    /// Taps the gesture recognizer_ tapped.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event.</param>
    private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The star is recoloured before the favourite is pushed, so the tap shows a highlight
        // straight away. Nothing here ever turns the highlight off.
        this.outerStarFrame.BackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lightYellow"];
        this.startImage.Color = (Color)AppUtility.MergedDictionaries["Colors"]["sunYellow"];
        // The table data, amount and instruction type are passed as they are. InstructionType is
        // not set by either constructor, so it holds whatever was bound or assigned after
        // construction.
        AppUtility.BankflexUtilityImpl?.PushOpenFavourite(this.ModalTabularData, this.ModalAmount, this.InstructionType, null);
    }

    /// <summary>
    /// Handles a tap on the frame.
    /// </summary>
    /// <param name="sender">Sender.</param>
    /// <param name="e">Event.</param>
    private void FrameTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
    }
}
