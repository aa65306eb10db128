namespace LorvaVel.Corporate.UserControls;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.BankFlexModalPopup;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Media;
using Microsoft.Maui.Storage;
using Application = Microsoft.Maui.Controls.Application;
using Color = Microsoft.Maui.Graphics.Color;
using ProgressBar = Microsoft.Maui.Controls.ProgressBar;

/// <summary>
/// Notification detail popup.
/// </summary>
public partial class NotificationDetailPopup : ContentPage, IQueryAttributable
{
    private BankFlexModalPopupViewModel _vm;
    private TapGestureRecognizer _tgr;
    private IDictionary<string, string> _lblEllipsisTextMap;

    /// <summary>
    /// Gets or sets a value indicating whether blur image.
    /// </summary>
    /// <value>The blur image.</value>
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(NotificationDetailPopup), false, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets a value indicating whether navigation back.
    /// </summary>
    /// <value>The navigation back.</value>
    public static readonly BindableProperty NavigationBackProperty = BindableProperty.Create(nameof(NavigationBack), typeof(bool), typeof(NotificationDetailPopup), false, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the background color property.
    /// </summary>
    /// <value>The background color property.</value>
    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(NotificationDetailPopup), Microsoft.Maui.Graphics.Color.FromArgb("#808080"), BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the image bytes property.
    /// </summary>
    /// <value>The image bytes property.</value>
    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(NotificationDetailPopup), null, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the model header text property.
    /// </summary>
    /// <value>The model header text property.</value>
    public static readonly BindableProperty ModalHeaderTextProperty = BindableProperty.Create(nameof(ModalHeaderText), typeof(string), typeof(NotificationDetailPopup), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the model header date time property.
    /// </summary>
    /// <value>The model header date time property.</value>
    public static readonly BindableProperty ModalHeaderDateTimeProperty = BindableProperty.Create(nameof(ModalHeaderDateTime), typeof(string), typeof(NotificationDetailPopup), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the model header image property.
    /// </summary>
    /// <value>The modal header image property.</value>
    public static readonly BindableProperty ModalHeaderImageProperty = BindableProperty.Create(nameof(ModalHeaderImage), typeof(ImageSource), typeof(NotificationDetailPopup), null, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the model tabular data property.
    /// </summary>
    /// <value>The model tabular data property.</value>
    public static readonly BindableProperty ModalTabularDataProperty = BindableProperty.Create(nameof(ModalTabularData), typeof(BFDictionary<string, string>), typeof(NotificationDetailPopup), null, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the is star property.
    /// </summary>
    /// <value>The is star property.</value>
    public static readonly BindableProperty IsStarProperty = BindableProperty.Create(nameof(IsStarImage), typeof(bool), typeof(NotificationDetailPopup), false, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the is upload image in button property.
    /// </summary>
    /// <value>The is upload image in button property.</value>
    public static readonly BindableProperty IsUploadImageInButtonProperty = BindableProperty.Create(nameof(IsUploadImageInButton), typeof(bool), typeof(NotificationDetailPopup), false, BindingMode.OneWay);

    /// <summary>
    /// Gets the amount color property.
    /// </summary>
    /// <value>The amount color property.</value>
    public static readonly BindableProperty AmountColorProperty = BindableProperty.Create(nameof(AmountColor), typeof(Color), typeof(NotificationDetailPopup), Colors.Black, BindingMode.OneWay);

    /// <summary>
    /// Gets or sets the model instruction type property.
    /// </summary>
    /// <value>The model instruction type property.</value>
    public static readonly BindableProperty InstructionTypeProperty = BindableProperty.Create(nameof(InstructionType), typeof(string), typeof(NotificationDetailPopup), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Blocks the back button while the popup is shown.
    /// </summary>
    /// <returns>The bool.</returns>
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press, so the page cannot be dismissed that
        // way.
        return true;
    }

    /// <summary>
    /// Notification detail popup.
    /// </summary>
    /// <param name="vm">Vm.</param>
    public NotificationDetailPopup(BankFlexModalPopupViewModel vm)
	{
		this.InitializeComponent();
        this._vm = vm;
        // The view model removes the safe-area inset for this page, so the dimmed backdrop can
        // cover the full screen.
        this._vm.RemoveSafeAreaInset(this);
        this._vm.ContentPage = this;

        // The view model is the binding context. The header bindings in XAML instead use
        // x:Reference to the page's own bindable properties.
        this.BindingContext = this._vm;
	}

    /// <summary>
    /// Applies the query attributes using the specified query.
    /// </summary>
    /// <param name="query">Query.</param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Shell can apply query attributes more than once. The flag on the shared view model keeps
        // the header and table from being filled twice.
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                if (query.ContainsKey("70") && query["70"] is string)
                {
                    this.ModalHeaderText = (string)query["70"];
                }

                if (query.ContainsKey("71") && query!["71"] is string)
                {
                    this.ModalHeaderDateTime = (string)query["71"];
                }

                // The image name is read from key "74" once that key is present as a string.
                if (query.ContainsKey("74") && query["74"] is string)
                {
                    string imageName = (string)query["74"];
                    // An empty or null name maps to GetIconPath(string.Empty), which gives a null
                    // source, so no header icon is shown.
                    this.ModalHeaderImage = string.IsNullOrEmpty(imageName) ? this.GetIconPath(string.Empty) : this.GetIconPath(imageName);
                }

                // If this key is missing or holds another type, ModalTabularData stays null, and
                // InitializeUIElement then throws when it enumerates it.
                if (query.ContainsKey("67") && query["67"] is BFDictionary<string, string>)
                {
                    this.ModalTabularData = query["67"] as BFDictionary<string, string>;
                }
            }

            this.InitializeUIElement();

            this._vm.IsLoadedFirstTime = true;
        }
    }

    public void InitializeUIElement()
    {
        // One recognizer is shared by every shortened value label. The handler therefore uses the
        // sender to work out which label was tapped.
        _tgr = new TapGestureRecognizer();
        _tgr.Tapped += DynamicLabelValueTapGestureRecognizer_Tapped;

        RowDefinition rowDefinition = null;
        GridLength gridLength = new Microsoft.Maui.GridLength(25, GridUnitType.Absolute);

        // Only entries with a non-empty value get a row. This count must match the filter in the
        // loop below, or labels land in rows that have no fixed 25-unit height.
        int iCount = ModalTabularData.Where(x => !string.IsNullOrEmpty(x.Value)).Count() ;

        // Rows are added on top of the one Auto row declared in XAML. Calling this again would add
        // another set of rows, which ApplyQueryAttributes prevents through IsLoadedFirstTime.
        for (var i = 0; i < iCount; i++)
        {
            rowDefinition = new RowDefinition();
            rowDefinition.Height = gridLength;
            TabularData.RowDefinitions.Add(rowDefinition);
        }

        iCount = 0;

        foreach (var item in ModalTabularData.Where(x => !string.IsNullOrEmpty(x.Value)))
        {
            var tabularDataKey = new Microsoft.Maui.Controls.Label
            {
                Style = AppUtility.MergedDictionaries["Styles"]["model_data_key_label"] as Microsoft.Maui.Controls.Style,
                Text = item.Key,
            };
            Grid.SetRow(tabularDataKey, iCount);
            Grid.SetColumn(tabularDataKey, 0);

            var tabularDataValue = new Microsoft.Maui.Controls.Label
            {
                Style = AppUtility.MergedDictionaries["Styles"]["subtitle_label"] as Microsoft.Maui.Controls.Style,
                Text = item.Key == BankFlexResx.label_accounts ? Regex.Replace(item.Value, @"(\d{3})(\d{3})(\d{3})(\d{4})", "$1 $2 $3 $4") : item.Value
            };
            Grid.SetRow(tabularDataValue, iCount);
            Grid.SetColumn(tabularDataValue, 1);

            // Values longer than 35 characters are cut to their first 35 plus "...", and only
            // those labels get the shared tap recognizer that shows the full text. For example, a
            // 50-character value shows as 38 characters.
            if (!string.IsNullOrEmpty(tabularDataValue.Text) && tabularDataValue.Text.Length > 35)
            {
                if (_lblEllipsisTextMap == null)
                {
                    _lblEllipsisTextMap = new Dictionary<string, string>();
                }

                // Maps the shortened text back to the full value. The tap handler looks up the
                // full text by the label's current text, so two values sharing their first 35
                // characters end up with one entry, and the later one wins.
                _lblEllipsisTextMap[tabularDataValue.Text.Substring(0, 35) + "..."] = tabularDataValue.Text;
                tabularDataValue.Text = tabularDataValue.Text.Substring(0, 35) + "...";
                tabularDataValue.GestureRecognizers.Add(_tgr);
            }

            if (!string.IsNullOrEmpty(item.Value))
            {
                TabularData.Children.Add(tabularDataKey);
                TabularData.Children.Add(tabularDataValue);
            }

            // Row indexes start at 0 and advance once per shown entry. The first entry therefore
            // shares row 0 with the Auto row from XAML.
            iCount += 1;
        }
    }

    /// <summary>
    /// Shows the full text for a shortened label in an alert. It relies on _lblEllipsisTextMap
    /// holding the label's current text, which is only true for labels that were given the
    /// recognizer.
    /// </summary>
    private void DynamicLabelValueTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var lblValue = sender as Microsoft.Maui.Controls.Label;

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The null-conditional can make the awaited task null when BankflexUtilityImpl is
            // null, and awaiting a null task throws.
            await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("main_application_label_name"), _lblEllipsisTextMap[lblValue.Text], BankFlexResx.label_okay);
        });
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        var color = string.Empty;

        // For these three header texts no colour is taken. For every other header the BGColor hex
        // string is computed, which requires ModalHeaderText to be non-null.
        if (ModalHeaderText.Equals(BankFlexResx.label_online_Purchase) || ModalHeaderText.Equals(BankFlexResx.label_deposit) || ModalHeaderText.Equals(BankFlexResx.label_atm_withdrawal))
        {
        }
        else
        {
            color = this.BGColor.ToHex();
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether blur image.
    /// </summary>
    /// <value>True if blur image; otherwise, false.</value>
    public bool BlurImage
    {
        get { return (bool)GetValue(BlurImageProperty); }
        set { SetValue(BlurImageProperty, value); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether navigation back.
    /// </summary>
    /// <value>True if navigation back; otherwise, false.</value>
    public bool NavigationBack
    {
        get { return (bool)GetValue(NavigationBackProperty); }
        set { SetValue(NavigationBackProperty, value); }
    }

    /// <summary>
    /// Gets or sets the background color.
    /// </summary>
    /// <value>The background color.</value>
    public Color BGColor
    {
        get { return (Color)GetValue(BGColorProperty); }

        set { SetValue(BGColorProperty, value); }
    }

    /// <summary>
    /// Gets or sets the image bytes.
    /// </summary>
    /// <value>The image bytes.</value>
    public byte[] ImgBAr
    {
        get { return (byte[])GetValue(ImgBArProperty); }

        set { SetValue(ImgBArProperty, value); }
    }

    /// <summary>
    /// Gets or sets the modal header text.
    /// </summary>
    /// <value>The modal header text.</value>
    public string ModalHeaderText
    {
        get { return (string)GetValue(ModalHeaderTextProperty); }
        set { SetValue(ModalHeaderTextProperty, value); }
    }

    /// <summary>
    /// Gets or sets the modal header date time.
    /// </summary>
    /// <value>The modal header date time.</value>
    public string ModalHeaderDateTime
    {
        get { return (string)GetValue(ModalHeaderDateTimeProperty); }
        set { SetValue(ModalHeaderDateTimeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the image source.
    /// </summary>
    /// <value>The image source.</value>
    public ImageSource ModalHeaderImage
    {
        get { return (ImageSource)GetValue(ModalHeaderImageProperty); }
        set { SetValue(ModalHeaderImageProperty, value); }
    }

    public BFDictionary<string, string> ModalTabularData
    {
        get { return (BFDictionary<string, string>)GetValue(ModalTabularDataProperty); }
        set { SetValue(ModalTabularDataProperty, value); }
    }

    /// <summary>
    /// Gets the icon path using the specified image name.
    /// </summary>
    /// <param name="imageName">Image name.</param>
    /// <returns>The image source.</returns>
    public ImageSource GetIconPath(string imageName)
    {
        ImageSource imageSource = null;
        // Only the exact empty string is filtered here. A null name still goes on to
        // ImageSource.FromFile.
        if (imageName != "")
        {
            switch (AppUtility.CurrentDevicePlatform)
            {
                case "iOS":
                    imageSource = ImageSource.FromFile(imageName);
                    break;

                case "Android":
                    imageSource = ImageSource.FromFile(imageName);
                    break;

                case "Windows":
                    // On Windows, images are looked up under an "Images/" folder, while iOS and
                    // Android use the bare name. Any other platform gets no image.
                    imageSource = ImageSource.FromFile("Images/" + imageName);
                    break;

                default:
                    break;
            }
        }

        return imageSource;
    }

    public bool IsStarImage
    {
        get => (bool)GetValue(IsStarProperty);

        set => SetValue(IsStarProperty, value);
    }

    public bool IsUploadImageInButton
    {
        get => (bool)GetValue(IsUploadImageInButtonProperty);

        set => SetValue(IsUploadImageInButtonProperty, value);
    }

    public Color AmountColor
    {
        get { return (Color)GetValue(AmountColorProperty); }

        set { SetValue(AmountColorProperty, value); }
    }

    public string InstructionType
    {
        get { return (string)GetValue(InstructionTypeProperty); }
        set { SetValue(InstructionTypeProperty, value); }
    }

    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The tap is dropped while the debouncer bounces this layout's id. This keeps repeated
        // taps from popping the page more than once.
        if (!EventDebouncer.ShouldBounce(((AbsoluteLayout)sender).Id.ToString()))
        {
            return;
        }

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The backdrop only closes the page when NavigationBack is set. The default is false,
            // so the popup otherwise stays until another route closes it.
            if (NavigationBack)
            {
                await Navigation.PopAsync();
            }
        });
    }

    /// <summary>
    /// An empty handler on the sheet's own frame takes taps on the sheet itself. This stops them
    /// from reaching the backdrop recognizer and closing the page.
    /// </summary>
    private void FrameTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

    }

    private async void ShareTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Captures the current screen and passes it on as Base64 under a fixed file name. The
        // null-conditional can leave a null task here, in the same way as in the alert call.
        var intent = await AppUtility.AppImpl?.CaptureScreenAsync(false);
        AppUtility.DownloadAndShareFile("to_share.png", Convert.ToBase64String(intent));
    }

    private void TapGestureRecognizer_Home(object sender, EventArgs e)
    {
    }
}
