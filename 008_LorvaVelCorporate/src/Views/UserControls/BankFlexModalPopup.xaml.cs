/*
 * Shows a transaction result page: navigation query values are copied into the view model and this
 * page's bindable properties, and the non-empty entries of the tabular data are drawn as a
 * two-column key/value grid. Setup runs once per page instance, because ApplyQueryAttributes does
 * its work only while the view model's IsLoadedFirstTime flag is false, and OnNavigatedTo sets
 * that flag to true. InitializeUIElement then picks the status icon, builds the grid and truncates
 * long values, which can be opened in full with a tap. The remaining handlers share a screenshot,
 * download a PDF of the stored transaction, add a favourite or ask for an account refresh, mostly
 * through AppUtility services.
 */
using CommunityToolkit.Maui.Core;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Data;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using System.Text.RegularExpressions;
using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.ViewModel.BankFlexModalPopup;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BankFlexModalPopup : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shared with the XAML as BindingContext, and holds the values that ApplyQueryAttributes
    /// copies from the query.
    /// </summary>
    private BankFlexModalPopupViewModel _vm;
    IList<BFDictionary<string, string>> ewalletResponse;
    private PropertyBase EwalletID { get; set; } = new PropertyBase();

    /// <summary>
    /// A single recognizer is created in InitializeUIElement and attached to every truncated value
    /// label, so one handler serves all of them.
    /// </summary>
    private TapGestureRecognizer _tgr;
    /// <summary>
    /// Maps a truncated label text (first 45 characters plus "...") to the full value, so a tap can
    /// show the whole text. It is created on first use, and stays null if no value is longer than
    /// 45 characters.
    /// </summary>
    private IDictionary<string, string> _lblEllipsisTextMap;

    IList<BFDictionary<string, string>> applicableAccountDB;
    IList<BFDictionary<string, string>> billerDB;
    IList<BFDictionary<string, string>> billerFieldDB;
    IList<BFDictionary<string, string>> billerValidationDB;
    IList<BFDictionary<string, string>> serviceLimitDB;
    IList<BFDictionary<string, string>> dailyLimitDB;
    List<BFDictionary<string, string>> equivalentUSDDB;

    BFDictionary<string, string> priviledgeDB;
    BFDictionary<string, string> billerCategoryDB;

    /// <summary>
    /// Kept from InitializeUIElement so the PDF tap handler can pass the same transaction to the
    /// download.
    /// </summary>
    private transactionModel transModal;
    private String statusBarColor;   

    /// <summary>
    /// Defaults to true, and is replaced only when the query carries a Boolean under key "84".
    /// </summary>
    public bool InvokeAccountBalanceRetrieval { get; set; } = true;

    /// <summary>
    /// The view model is injected. Its safe-area handling is applied to this page before it becomes
    /// the BindingContext.
    /// </summary>
    public BankFlexModalPopup(BankFlexModalPopupViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        vm.RemoveSafeAreaInset(this);
        BindingContext = _vm;
    }


    /// <summary>
    /// Each query entry is applied only if its key is present and its runtime type matches;
    /// otherwise the current value stays. After a navigation the flag is true, so later calls
    /// change nothing.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                if (query.ContainsKey("67"))
                {
                    if (query["67"] is BFDictionary<string, string>)
                    {
                        _vm.ModalTabularData = query["67"] as BFDictionary<string, string>;
                    }
                }

                if (query.ContainsKey("34"))
                {
                    if (query["34"] is BFDictionary<string, string>)
                    {
                        _vm.InstructionData = query["34"] as BFDictionary<string, string>;
                    }
                }

                if (query.ContainsKey("68"))
                {
                    if (query["68"] is transactionModel)
                    {
                        _vm.TModal = query["68"] as transactionModel;
                    }
                }

                if (query.ContainsKey("69"))
                {
                    if (query["69"] is Boolean)
                    {
                        _vm.FromTemplate = Convert.ToBoolean(query["69"]);
                    }
                }

                if (query.ContainsKey("65"))
                {
                    if (query["65"] is Boolean)
                    {
                        _vm.IsBlankValuesToBeShown = Convert.ToBoolean(query["65"]);
                    }
                }

                if (query.ContainsKey("70"))
                {
                    if (query["70"] is string)
                    {
                        _vm.ModalHeaderText = query["70"] as string;
                    }
                }
                // Checked after key "70", so when both keys hold strings, the value under "48"
                // becomes the header text.
                if (query.ContainsKey("48"))
                {
                    if (query["48"] is string)
                    {
                        _vm.ModalHeaderText = query["48"] as string;
                    }
                }

                if (query.ContainsKey("71"))
                {
                    if (query["71"] is string)
                    {
                        _vm.ModalHeaderDateTime = query["71"] as string;
                    }
                }

                if (query.ContainsKey("72"))
                {
                    if (query["72"] is string)
                    {
                        _vm.ModalAmount = query["72"] as string;
                    }
                }

                if (query.ContainsKey("73"))
                {
                    if (query["73"] is string)
                    {
                        _vm.ModalStatus = query["73"] as string;
                    }
                }

                if (query.ContainsKey("74"))
                {
                    if (query["74"] is string)
                    {
                        _vm.ModalHeaderImageName = query["74"] as string;
                    }
                }

                if (query.ContainsKey("33"))
                {
                    if (query["33"] is string)
                    {
                        _vm.InstructionType = query["33"] as string;
                    }
                }

                if (query.ContainsKey("75"))
                {
                    if (query["75"] is string)
                    {
                        _vm.CongMsg = query["75"] as string;
                    }
                }

                if (query.ContainsKey("76"))
                {
                    if (query["76"] is string)
                    {
                        _vm.StatusBarColor = query["76"] as string;
                    }
                }

                // Keys from "77" onward set this page's own properties rather than the view
                // model's.
                if (query.ContainsKey("77"))
                {
                    if (query["77"] is Color)
                    {
                        BGColor = query["77"] as Color;
                    }
                }

                if (query.ContainsKey("78"))
                {
                    if (query["78"] is byte[])
                    {
                        ImgBAr = query["78"] as byte[];
                    }
                }

                if (query.ContainsKey("79"))
                {
                    if (query["79"] is Boolean)
                    {
                        BlurImage = Convert.ToBoolean(query["79"]);
                    }
                }

                if (query.ContainsKey("80"))
                {
                    if (query["80"] is Boolean)
                    {
                        IsSuccess = Convert.ToBoolean(query["80"]);
                    }
                }

                // Key "81" is applied before key "82" on purpose. The IsReturnRepeat setter reads
                // IsStarImage, so this order lets it see the value passed in.
                if (query.ContainsKey("81"))
                {
                    if (query["81"] is Boolean)
                    {
                        IsStarImage = Convert.ToBoolean(query["81"]);
                    }
                }

                if (query.ContainsKey("82"))
                {
                    if (query["82"] is Boolean)
                    {
                        IsReturnRepeat = Convert.ToBoolean(query["82"]);
                    }
                }

                if (query.ContainsKey("83"))
                {
                    if (query["83"] is Boolean)
                    {
                        IsUploadImageInButton = Convert.ToBoolean(query["83"]);
                    }
                }

                if (query.ContainsKey("84"))
                {
                    if (query["84"] is Boolean)
                    {
                        InvokeAccountBalanceRetrieval = Convert.ToBoolean(query["84"]);
                    }
                }
                if (query.ContainsKey("102"))
                {
                    if (query["102"] is Color)
                    {
                        AmountColor = query["102"] as Color;
                    }
                }
            }
            // Passes the view model's values rather than the query's, so a key that is missing or
            // has the wrong type falls back to what the view model already held.
            InitializeUIElement(_vm.ModalTabularData, _vm.ModalHeaderText, _vm.ModalHeaderDateTime, _vm.ModalAmount,
                _vm.ModalStatus, _vm.ModalHeaderImageName, _vm.InstructionData, _vm.InstructionType, _vm.FromTemplate, _vm.CongMsg , _vm.TModal, _vm.StatusBarColor);
        }        
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // Setting the flag here stops ApplyQueryAttributes from rebuilding the page, and adding
        // duplicate grid rows, when it is called again later.
        if (!_vm.IsLoadedFirstTime)
        {
            _vm.IsLoadedFirstTime = true;

            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    /// <summary>
    /// Builds every dynamic part of the page from its arguments. Grid rows are added on each call
    /// and are not cleared, so it relies on the once-only guard in ApplyQueryAttributes.
    /// </summary>
    public void InitializeUIElement(BFDictionary<string, string> _ModalTabularData, string _ModalHeaderText,
                                            string _ModalHeaderDateTime, string _ModalAmount, string _ModalStatus,
                                            string _ModalHeaderImageName = default(string), BFDictionary<string, string>? instructionData = null
                                    , string instructionType = null, bool fromTemplate =  false , string congMsg = null, transactionModel tModal = null, String _statusBarColor ="")
    {
        setButtonStyle();

        statusBarColor = _statusBarColor;                
        ModalHeaderText = _ModalHeaderText;
        ModalHeaderDateTime = _ModalHeaderDateTime;
        ModalAmount = _ModalAmount;
        ModalStatus = _ModalStatus;
        transModal = tModal;
        // The prize message row is only ever switched on here; an empty congMsg leaves its
        // visibility as the XAML defines it.
        if (!String.IsNullOrEmpty(congMsg) )
        {
            slPrizeMsg.IsVisible = true;
            PrizeMsg = congMsg;
        }

        
        StatusSkLyt.IsVisible = !string.IsNullOrEmpty(_ModalStatus);
        ModalTabularData = _ModalTabularData;
        InstructionType = instructionType;

        // An empty or null image name becomes "", for which GetIconPath returns a null
        // ImageSource, so no header image is shown.
        ModalHeaderImage = string.IsNullOrEmpty(_ModalHeaderImageName) ? GetIconPath("") : GetIconPath(_ModalHeaderImageName);

        _tgr = new TapGestureRecognizer();
        _tgr.Tapped += DynamicLabelValueTapGestureRecognizer_Tapped;

        // Hides the navigation bar and its back button, so leaving the page depends on the page's
        // own buttons.
        NavigationPage.SetHasNavigationBar(this, false);
        NavigationPage.SetHasBackButton(this, false);

        Microsoft.Maui.Controls.RowDefinition rowDefinition = null;
        int rowCount = 0;

		// A template result always gets the "#008000"/"u" pair. Otherwise only the six listed
		// values under key "1473" get that pair. Any other value, missing instructionData or a
		// missing key gets "#eb2227"/"f".
		if (fromTemplate)
		{
			_vm.StatusIconBG = Color.FromArgb("#008000");
			_vm.StatusIcon   = "u";
		}
		else if (instructionData != null && instructionData.ContainsKey("1473"))
		{
			switch (instructionData["1473"])
			{
				case "Processed":
				case "InProcess":
				case "Waiting For Checker":
				case "In Authorisation":
				case "Waiting For Authorisation":
				case "Authorised":
					_vm.StatusIconBG = Color.FromArgb("#008000");
					_vm.StatusIcon   = "u";
					break;
				default:
					_vm.StatusIconBG = Color.FromArgb("#eb2227");
					_vm.StatusIcon   = "f";
					break;
			}
		}
		else
		{
			_vm.StatusIconBG = Color.FromArgb("#eb2227");
			_vm.StatusIcon   = "f";
		}

        _vm.Response = instructionData;
        // Counts only entries with non-empty values; the foreach below uses the same filter, so
        // there is exactly one Auto-height row per rendered pair.
        int n = ModalTabularData.Where(x => !string.IsNullOrEmpty(x.Value)).Count();

        for (int i = 0; i < n; i++)
        {
            rowDefinition = new Microsoft.Maui.Controls.RowDefinition();
            rowDefinition.Height = new GridLength(0, GridUnitType.Auto);
            TabularData.RowDefinitions.Add(rowDefinition);
        }

        // rowCount gives each pair its own grid row: the first pair goes to row 0, the second to
        // row 1, and so on, with the key in column 0 and the value in column 1.
        rowCount = 0;
        foreach (KeyValuePair<string, string> item in ModalTabularData.Where(x => !string.IsNullOrEmpty(x.Value)))
        {
            Label key_Label = new Label();
            key_Label.Style = AppUtility.MergedDictionaries["Styles"]["subtitle_label"] as Style;
            key_Label.SetValue(Microsoft.Maui.Controls.Grid.RowProperty, rowCount);
            key_Label.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 0);
            key_Label.Text = item.Key;
            key_Label.LineBreakMode = LineBreakMode.WordWrap;
            key_Label.HorizontalOptions = LayoutOptions.FillAndExpand;
            key_Label.VerticalOptions = LayoutOptions.FillAndExpand;
            key_Label.HorizontalTextAlignment = TextAlignment.Start;
            key_Label.VerticalTextAlignment = TextAlignment.Start;

            Label value_Label = new Label();
            value_Label.Style = AppUtility.MergedDictionaries["Styles"]["model_data_key_label"] as Style;
            value_Label.LineBreakMode = LineBreakMode.WordWrap;
            value_Label.SetValue(Microsoft.Maui.Controls.Grid.RowProperty, rowCount);
            value_Label.SetValue(Microsoft.Maui.Controls.Grid.ColumnProperty, 1);
            value_Label.HorizontalOptions = LayoutOptions.FillAndExpand;
            value_Label.VerticalOptions = LayoutOptions.FillAndExpand;
            value_Label.HorizontalTextAlignment = TextAlignment.Start;
            value_Label.VerticalTextAlignment = TextAlignment.Start;


            // Only the accounts row is reformatted, and a run of 13 digits is split 3-3-3-4, so
            // "1234567890123" becomes "123 456 789 0123". Values with no 13-digit run are left
            // unchanged.
            String strValue =  item.Key == BankFlexResx.label_accounts ? Regex.Replace(item.Value, "(\\d{3})(\\d{3})(\\d{3})(\\d{4})", "$1 $2 $3 $4") : item.Value;
            strValue = !String.IsNullOrEmpty(strValue) ? strValue.Trim() : strValue;

            value_Label.Text = strValue;
            
            // The length test runs on the trimmed text. A 60-character value shows its first 45
            // characters plus "..." (48 in all) and becomes tappable. Two values with the same
            // first 45 characters share one map key, and the later one replaces the earlier.
            if (!string.IsNullOrEmpty(strValue) && strValue.Length > 45)
            {
                if (_lblEllipsisTextMap == null)
                {
                    _lblEllipsisTextMap = new Dictionary<string, string>();
                }
                _lblEllipsisTextMap[strValue.Substring(0, 45) + "..."] = strValue;
                value_Label.Text = strValue.Substring(0, 45) + "...";
                value_Label.GestureRecognizers.Add(_tgr);
            }

            if (!String.IsNullOrEmpty(item.Value))
            {
                TabularData.Children.Add(key_Label);
                TabularData.Children.Add(value_Label);
            }
            rowCount++;
        }

        // Reset on each build, so the PDF tap handler does nothing until the property is set to
        // true again.
        IsUploadPDFInButton = false;

        // Only a response whose value under key "1444" is "TRANSFER_LOCAL_WALLET" triggers the
        // wallet account lookup.
        if (_vm.Response != null && _vm.Response["1444"].Equals("TRANSFER_LOCAL_WALLET"))
        {
            GetAllFromAccountForEWallet();
        }
    }

    /// <summary>
    /// Uses the tapped label's displayed (truncated) text as the key into the ellipsis map, and
    /// shows the full value in an alert on the main thread.
    /// </summary>
    private void DynamicLabelValueTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var lblValue = sender as Label;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("main_application_label_name"),
                _lblEllipsisTextMap[lblValue.Text],
                BankFlexResx.label_okay);
        });
    }

    /// <summary>
    /// Hides any loader left showing by the page that navigated here.
    /// </summary>
    protected override void OnAppearing()
    {
        uint animationDuration = 0;
        uint.TryParse(AppUtility.CompletionScreenAnimationDuration, out animationDuration);
        base.OnAppearing();

        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    
    /// <summary>
    /// Returning true consumes the hardware back button, so it never dismisses this page.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    public bool BlurImage
    {
        get => (bool)GetValue(BlurImageProperty);
        set => SetValue(BlurImageProperty, value);
    }

    public bool NavigationBack
    {
        get => (bool)GetValue(NavigationBackProperty);
        set => SetValue(NavigationBackProperty, value);
    }

    string _shareFileName = string.Empty;
    string _shareFileContent = string.Empty;
    /// <summary>
    /// Records the last file name and content in fields before handing both to the shared
    /// download-and-share helper.
    /// </summary>
    private void DownloadDocumentShare(string fileName,
												string fileContent)
        {
            _shareFileName = fileName;
            _shareFileContent = fileContent;
            AppUtility.DownloadAndShareFile(_shareFileName, _shareFileContent);
        }
    

    public Color BGColor
    {
        get => (Color)GetValue(BGColorProperty);
        set => SetValue(BGColorProperty, value);
    }

    public byte[] ImgBAr
    {
        get => (byte[])GetValue(ImgBArProperty);
        set => SetValue(ImgBArProperty, value);
    }

    public string ModalHeaderText
    {
        get => (string)GetValue(ModalHeaderTextProperty);
        set => SetValue(ModalHeaderTextProperty, value);
    }

    public string ModalHeaderDateTime
    {
        get => (string)GetValue(ModalHeaderDateTimeProperty);
        set => SetValue(ModalHeaderDateTimeProperty, value);
    }

    public ImageSource ModalHeaderImage
    {
        get
        {
            return (ImageSource)GetValue(ModalHeaderImageProperty);
        }
        set
        {
            SetValue(ModalHeaderImageProperty, value);
        }
    }

    public string ModalAmount
    {
        get => (string)GetValue(ModalAmoutProperty);
        set => SetValue(ModalAmoutProperty, value);
    }

    public string ModalStatus
    {
        get => (string)GetValue(ModalStatusProperty);
        set => SetValue(ModalStatusProperty, value);
    }

    public string PrizeMsg
    {
        get => (string)GetValue(PrizeMsgProperty);
        set => SetValue(PrizeMsgProperty, value);

    }

    public BFDictionary<string, string> ModalTabularData
    {
        get => (BFDictionary<string, string>)GetValue(ModalTabularDataProperty);
        set => SetValue(ModalTabularDataProperty, value);
    }



    /// <summary>
    /// Returns null for an empty name or for a platform other than iOS, Android or Windows. On
    /// Windows the name is looked up under "Images/"; the other two platforms use the bare file
    /// name.
    /// </summary>
    public ImageSource GetIconPath(String imageName)
    {
        ImageSource imageSource = default(ImageSource);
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

    public bool IsWon
    {
        get => (bool)GetValue(IsWonProperty);
        set => SetValue(IsWonProperty, value);
    }

    public bool IsBankFlexCredit
    {
        get => (bool)GetValue(IsBankFlexCreditProperty);
        // Setting true also switches the repeat label to the return text. Setting false stores the
        // value but leaves the label text as it was.
        set
        {
            if (value == true)
            {
                lblRepeat.Text = BankFlexResx.lbl_return;
            }
            SetValue(IsBankFlexCreditProperty, value);
        }
    }

    public bool IsReturnRepeat
    {
        get => (bool)GetValue(IsReturnRepeatProperty);
        // When neither repeat nor star is shown, the share frame narrows to 250 and is centred.
        // The share icons are placed at 85% of the width and the labels at the centre, and the -1
        // sizes let them size themselves. The test reads IsStarImage, so that property must be set
        // first.
        set
        {
            if (value == false && IsStarImage == false)
            {
                ShareFrame.WidthRequest = 250;
                ShareFrame.HorizontalOptions = LayoutOptions.CenterAndExpand;

                AbsoluteLayout.SetLayoutBounds(imgShare, new Microsoft.Maui.Graphics.Rect(0.85, 0.5, -1, -1));
                AbsoluteLayout.SetLayoutFlags(imgShare, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(lblShare, new Microsoft.Maui.Graphics.Rect(0.5, 0.5, -1, -1));
                AbsoluteLayout.SetLayoutFlags(lblShare, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);

                AbsoluteLayout.SetLayoutBounds(imgSharePDF, new Microsoft.Maui.Graphics.Rect(0.85, 0.5, -1, -1));
                AbsoluteLayout.SetLayoutFlags(imgSharePDF, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
                AbsoluteLayout.SetLayoutBounds(lblSharePDF, new Microsoft.Maui.Graphics.Rect(0.5, 0.5, -1, -1));
                AbsoluteLayout.SetLayoutFlags(lblSharePDF, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.PositionProportional);
            }
            SetValue(IsReturnRepeatProperty, value);
        }
    }

    public bool IsUploadPDFInButton
    {
        get => (bool)GetValue(IsUploadPDFInButtonProperty);
        set => SetValue(IsUploadPDFInButtonProperty, value);
    }

    public string URI { get; set; }
    public string Titles { get; set; }

    public bool IsUploadImageInButton
    {
        get => (bool)GetValue(IsUploadImageInButtonProperty);
        set => SetValue(IsUploadImageInButtonProperty, value);
    }

    public bool IsSuccess
    {
        get => (bool)GetValue(IsSuccessProperty);
        set => SetValue(IsSuccessProperty, value);
    }

    public Color AmountColor
    {
        get => (Color)GetValue(AmountColorProperty);
        set => SetValue(AmountColorProperty, value);
    }

    public string InstructionType
    {
        get => (string)GetValue(InstructionTypeProperty);
        set => SetValue(InstructionTypeProperty, value);
    }

    /// <summary>
    /// Shows the loader and then asks the service layer for account data; the loader is expected to
    /// be hidden by whatever handles that call.
    /// </summary>
    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        AppUtility.ServiceImpl?.CallAccountService(null, true);
    }

    // Favourite menu adding
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The tapped Frame's ClassId decides, through the view model, whether the favourite menu
        // is usable.
        var starImage = sender as Frame;
        if (starImage != null)
        {
            outerStarFrame.BackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lightYellow"];
            // A star already coloured sunYellow is skipped, so repeated taps add the favourite
            // only once per page. The outer frame is highlighted even when no favourite is added.
            if (_vm.IsMenuFunctional(starImage.ClassId) && !startImage.Color.Equals((Color)AppUtility.MergedDictionaries["Colors"]["sunYellow"]))
            {
                AppUtility.BankflexUtilityImpl?.PushOpenFavourite(ModalTabularData, ModalAmount, InstructionType, _vm.Response);
                startImage.Color = (Color)AppUtility.MergedDictionaries["Colors"]["sunYellow"];
            }
        }
    }

    private void FrameTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

    }

    private async void ShareTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Captures the current screen and shares it as a PNG named "to_share.png", passed to the
        // helper as Base64 text.
        byte[] fileContent = await AppUtility.AppImpl?.CaptureScreenAsync(false);
        AppUtility.DownloadAndShareFile("to_share.png", Convert.ToBase64String(fileContent));
    }
    private void Button_Clicked(object sender, EventArgs e)
    {
        // The click continues only when EventDebouncer.ShouldBounce returns true for this button's
        // Id; otherwise it returns before the loader is shown.
        if (!EventDebouncer.ShouldBounce((sender as Button).Id.ToString()))
        {
            return;
        }
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        // Blocks on .Result until the database is available, so this handler runs synchronously up
        // to the service call.
        LorvaVelDatabase _database = AppUtility.GetDatabaseAsync().Result;

        // Both branches leave ACCOUNT_FROM_COMPLETION set to "TRUE". An existing non-blank value
        // is removed first and then written again.
        if (!string.IsNullOrWhiteSpace(_database.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION")))
        {
            _database.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION");
            _database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
        }
        else
        {
            _database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
        }

        AppUtility.ServiceImpl?.AccountCallAccountService();
    }
    private async void ShareTapGestureRecognizerPDF_Tapped(object sender, EventArgs e)
    {
        // The download runs only while IsUploadPDFInButton is true, and it uses the transaction
        // stored by InitializeUIElement.
        if (IsUploadPDFInButton)
        {
            GetAccountTransactionDownload(transModal);  
        }     
    }
}
