/*
 * Shows the outcome of a completed transfer as a page, taking its display values and the raw
 * response from navigation query parameters and letting the user return to accounts, share a
 * screenshot or fetch a PDF of the transaction. ApplyQueryAttributes fills the bindable properties
 * and the view model's Response once, guarded by the view model's IsLoadedFirstTime flag, and then
 * derives the icon colour. The tap handlers read that Response later. The home and outside-area
 * handlers set the ACCOUNT_FROM_COMPLETION app property before calling the account service. The
 * PDF path calls the web service and passes its result to
 * NativeMBGetAccountTransactionDownloadCompleted, which hands the file to the share helper.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.WesternUnionTransactionEnquiry;
using System.Collections.ObjectModel;
using System.Dynamic;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using static LorvaVel.Shared.AppUtility;
using DownloadType = Com.DraraRia.Platform.Enums.DownloadFormat;

namespace LorvaVel.Corporate.UserControls;

public partial class WesternUnionCompletionPopup : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shared with the XAML through BindingContext; it also carries the first-load flag and the
    /// Response dictionary that the tap handlers read.
    /// </summary>
    private WesternUnionCompletionModelPopUpViewModel westernUnionCompletionModelPopUpViewModel;

    /// <summary>
    /// Each bindable property below binds one way and defaults to an empty string, a transparent
    /// colour or false until ApplyQueryAttributes sets it.
    /// </summary>
    public static readonly BindableProperty TransferStatusIconProperty =
                   BindableProperty.Create(nameof(TransferStatusIcon), typeof(string), typeof(WesternUnionCompletionPopup), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty TransferStatusIconColorProperty =
        BindableProperty.Create(nameof(TransferStatusIconColor), typeof(Color), typeof(WesternUnionCompletionPopup), Colors.Transparent, BindingMode.OneWay);

    public static readonly BindableProperty MTCNProperty =
                   BindableProperty.Create(nameof(MTCN), typeof(string), typeof(WesternUnionCompletionPopup), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty IsMTCNVisibleProperty =
               BindableProperty.Create(nameof(IsMTCNVisible), typeof(bool), typeof(WesternUnionCompletionPopup), default(bool), BindingMode.OneWay);

    public static readonly BindableProperty TransactionMessageProperty =
        BindableProperty.Create(nameof(TransactionMessage), typeof(string), typeof(WesternUnionCompletionPopup), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty TransactionMessageFooterProperty =
        BindableProperty.Create(nameof(TransactionMessageFooter), typeof(string), typeof(WesternUnionCompletionPopup), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Hold the name and base64 content of the last file passed to the share helper.
    /// </summary>
    private string _shareFileName = string.Empty;
    private string _shareFileContent = string.Empty;
    public WesternUnionCompletionPopup(WesternUnionCompletionModelPopUpViewModel _vm)
    {
        InitializeComponent();
        westernUnionCompletionModelPopUpViewModel = _vm;
        // Gives the view model a back reference to this page, then makes it the binding source for
        // the XAML.
        westernUnionCompletionModelPopUpViewModel.ContentPage = this;
        this.BindingContext = westernUnionCompletionModelPopUpViewModel;

    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Query attributes can arrive more than once, so this flag keeps a later navigation from
        // overwriting the values shown on first load.
        if (!westernUnionCompletionModelPopUpViewModel.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Keys are the integer values of PAGE_PARAMS written as strings, for example "3"
                // rather than "STATUS". A value of the wrong type is skipped and the property
                // keeps its default. MTCN is taken from the value under the STATUS key.
                if (query.ContainsKey($"{(int)PAGE_PARAMS.STATUS}") && query[$"{(int)PAGE_PARAMS.STATUS}"] is string)
                {
                    MTCN = (string)query[$"{(int)PAGE_PARAMS.STATUS}"];
                }
                if (query.ContainsKey($"{(int)PAGE_PARAMS.IsMTCNVisible}") && query[$"{(int)PAGE_PARAMS.IsMTCNVisible}"] is bool)
                {
                    IsMTCNVisible = (bool)query[$"{(int)PAGE_PARAMS.IsMTCNVisible}"];
                }
                if (query.ContainsKey($"{(int)PAGE_PARAMS.TransactionMessage}") && query[$"{(int)PAGE_PARAMS.TransactionMessage}"] is string)
                {
                    TransactionMessage = (string)query[$"{(int)PAGE_PARAMS.TransactionMessage}"];
                }
                if (query.ContainsKey($"{(int)PAGE_PARAMS.TransactionMessageFooter}") && query[$"{(int)PAGE_PARAMS.TransactionMessageFooter}"] is string)
                {
                    TransactionMessageFooter = (string)query[$"{(int)PAGE_PARAMS.TransactionMessageFooter}"];
                }
                if (query.ContainsKey($"{(int)PAGE_PARAMS.TransferStatusIcon}") && query[$"{(int)PAGE_PARAMS.TransferStatusIcon}"] is string)
                {
                    TransferStatusIcon = (string)query[$"{(int)PAGE_PARAMS.TransferStatusIcon}"];
                }
                if (query.ContainsKey($"{(int)PAGE_PARAMS.BFD}") && query[$"{(int)PAGE_PARAMS.BFD}"] is BFDictionary<string, string>)
                {
                    westernUnionCompletionModelPopUpViewModel.Response = query[$"{(int)PAGE_PARAMS.BFD}"] as BFDictionary<string, string>;
                }
            }
            // Runs after the query values are read, so the colour reflects the IsMTCNVisible value
            // just set, or false if no such value was passed.
            InitializeUIElement();
            westernUnionCompletionModelPopUpViewModel.IsLoadedFirstTime = true;
        }
    }
    public void InitializeUIElement()
    {
        // When IsMTCNVisible is true the icon uses #5CA60A; otherwise it uses #DC4F4F, including
        // when no query was given.
        TransferStatusIconColor = IsMTCNVisible ? Color.FromArgb("#5CA60A") : Color.FromArgb("#DC4F4F");
    }
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press, so this page can only be left through
        // its own tap handlers.
        return true;
    }

    public string TransferStatusIcon
    {
        get { return (string)GetValue(TransferStatusIconProperty); }
        set { SetValue(TransferStatusIconProperty, value); }
    }

    public Color TransferStatusIconColor
    {
        get { return (Color)GetValue(TransferStatusIconColorProperty); }
        set { SetValue(TransferStatusIconColorProperty, value); }
    }

    public string MTCN
    {
        get { return (string)GetValue(MTCNProperty); }
        set { SetValue(MTCNProperty, value); }
    }
    public bool IsMTCNVisible
    {
        get { return (bool)GetValue(IsMTCNVisibleProperty); }
        set { SetValue(IsMTCNVisibleProperty, value); }
    }
    public string TransactionMessage
    {
        get { return (string)GetValue(TransactionMessageProperty); }
        set { SetValue(TransactionMessageProperty, value); }
    }
    public string TransactionMessageFooter
    {
        get { return (string)GetValue(TransactionMessageFooterProperty); }
        set { SetValue(TransactionMessageFooterProperty, value); }
    }


    #region //Event 

    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Continues only when the debouncer, keyed by this element's Id, returns true, so rapid
        // repeat taps on the same element are dropped.
        if (!EventDebouncer.ShouldBounce(((Element)sender).Id.ToString()))
            return;
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // Blocks the UI thread until the database task completes.
        LorvaVelDatabase db = GetDatabaseAsync("AbsoluteLayoutGrayTapGestureRecognizer_Tapped").Result;
        // Both branches leave ACCOUNT_FROM_COMPLETION set to "TRUE". An existing non-blank value
        // is removed first and then written again.
        if (!string.IsNullOrWhiteSpace(db.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION", "AbsoluteLayoutGrayTapGestureRecognizer_Tapped")))
        {
            db.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION", "AbsoluteLayoutGrayTapGestureRecognizer_Tapped");
            db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE", "AbsoluteLayoutGrayTapGestureRecognizer_Tapped");
        }
        else
        {
            db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE", "AbsoluteLayoutGrayTapGestureRecognizer_Tapped");
        }
        // The loader shown above is not hidden here, so it stays up while the account service
        // runs.
        ServiceImpl?.AccountCallAccountService();
    }

    private async void ShareTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Captures the screen and shares it as a base64-encoded PNG under the fixed name
        // to_share.png.
        var img = await AppUtility.AppImpl?.CaptureScreenAsync(false);
        AppUtility.DownloadAndShareFile($"to_share.png", Convert.ToBase64String(img));
    }

    private void DownloadDocumentShare(string fileName, string fileContent)
    {
        _shareFileName = fileName;
        _shareFileContent = fileContent;
        AppUtility.DownloadAndShareFile(_shareFileName, _shareFileContent);
    }

    /// <summary>
    /// Builds a single parameter set that requests the transaction document in PDF format, mapping
    /// response fields to request keys. FromAccount becomes BeneAccountNo, ApproxAmount becomes
    /// Amount, ReferenceNo becomes Tokens, and BeneName is the customer's first and last name
    /// joined by a space.
    /// </summary>
    private async void GetAccountTransactionDownload(BFDictionary<string, string> newvm)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> _params = new ObservableCollection<Dictionary<string, string>>();
        var _param = new Dictionary<string, string>
        {
            { $"{(int)IN_PARAMS.FileFormat}", $"{(int)DownloadType.PDF}" },
            { $"{(int)IN_PARAMS.BeneAccountNo}", newvm[$"{(int)IN_PARAMS.FromAccount}"] },
            { $"{(int)IN_PARAMS.Description}", newvm[$"{(int)IN_PARAMS.Description}"] },
            { $"{(int)IN_PARAMS.Amount}", newvm[$"{(int)IN_PARAMS.ApproxAmount}"] },
            { $"{(int)IN_PARAMS.Currency}", newvm[$"{(int)IN_PARAMS.Currency}"] },
            { $"{(int)IN_PARAMS.MTCN}", newvm[$"{(int)IN_PARAMS.MTCN}"] },
            { $"{(int)IN_PARAMS.Tokens}", newvm[$"{(int)IN_PARAMS.ReferenceNo}"] },
            { $"{(int)IN_PARAMS.BeneName}", $"{AppUtility.CustomerFirstName} {AppUtility.CustomerLastName}" }
        };
        _params.Add(_param);
        // The loader shown above is hidden in the completion method, whatever the result.
        NativeMBGetAccountTransactionDownloadCompleted(await AppUtility.WebServiceManager.NativeMBGetAccountTransactionDownloadAsync(_params));
    }

    public void NativeMBGetAccountTransactionDownloadCompleted(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> _rsList = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // Continues only when CheckForException returns true for this list, with the page passed
        // in as the context.
        if (Utility.CheckForException((IList<BFDictionary<string, string>>)_rsList, this))
        {
            // The file is carried in the entry whose STMEClass is "25". Single needs exactly one
            // such entry and throws if there are two. A list with no such entry ends quietly
            // without sharing.
            if (_rsList.Any(x => "25".Equals(x[$"{(int)RESPONSE_PARAMS.STMEClass}"])))
            {
                BFDictionary<string, string> response = _rsList.Single(x => "25".Equals(x[$"{(int)RESPONSE_PARAMS.STMEClass}"]));
                if (response != null)
                {
                    string fileContent = string.Empty;
                    string fileName = string.Empty;
                    // FILE_CONTENT is passed on as the base64 content for the share helper, the
                    // same form used by the screenshot path.
                    fileContent = response[$"{(int)RESPONSE_PARAMS.FILE_CONTENT}"];
                    fileName = response[$"{(int)RESPONSE_PARAMS.FILE_NAME}"];
                    DownloadDocumentShare(fileName, fileContent);
                }
            }
        }
    }

    private void TapGestureRecognizer_Home(object sender, EventArgs e)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // ACCOUNT_FROM_COMPLETION is set to "TRUE" only when Response has a Status of exactly
        // "Processed" or "InProcess". Any other status, or no Response, leaves the property as it
        // was.
        if (westernUnionCompletionModelPopUpViewModel.Response != null && westernUnionCompletionModelPopUpViewModel.Response.ContainsKey($"{(int)IN_PARAMS.Status}"))
        {
            if (westernUnionCompletionModelPopUpViewModel.Response[$"{(int)IN_PARAMS.Status}"].Equals("Processed") || westernUnionCompletionModelPopUpViewModel.Response[$"{(int)IN_PARAMS.Status}"].Equals("InProcess"))
            {
                LorvaVelDatabase db = GetDatabaseAsync("TapGestureRecognizer_Home").Result;
                if (!string.IsNullOrWhiteSpace(db.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION", "TapGestureRecognizer_Home")))
                {
                    db.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION", "TapGestureRecognizer_Home");
                    db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE", "TapGestureRecognizer_Home");
                }
                else
                {
                    db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE", "TapGestureRecognizer_Home");
                }
            }
        }
        // The account service is called on every path through this handler, with a null argument.
        AppUtility.ServiceImpl?.CallAccountService(null!);
    }

    private void PdfTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Sends the Response stored on first load, so the PDF reflects the transaction this page
        // was opened with.
        GetAccountTransactionDownload(westernUnionCompletionModelPopUpViewModel.Response);
    }


    #endregion
}
