using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.ComponentModel;
using CommunityToolkit.Maui.Core;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;
using Microsoft.Maui.Devices;
using Message = LorvaVel.Shared.BFDictionary<string, string>;
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using Microsoft.Maui.Media;
using LorvaVel.Corporate.Common;
#if ANDROID
using LorvaVel.Corporate.Platforms.Android;
#endif


namespace LorvaVel.Corporate.UserControls;

public partial class PhilippinesCompletionPopup : ContentPage, IQueryAttributable
{
    PhillipinesCompletionModalPopUpViewModel phillipinesCompletionModalPopUpViewModel;

    public PhilippinesCompletionPopup(PhillipinesCompletionModalPopUpViewModel _vm)
    {
        InitializeComponent();
        phillipinesCompletionModalPopUpViewModel = _vm;
        phillipinesCompletionModalPopUpViewModel.ContentPage = this;
        this.BindingContext = phillipinesCompletionModalPopUpViewModel;
    }

    #region To track back state of query paramter
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (phillipinesCompletionModalPopUpViewModel.IsLoadedFirstTime == false)
        {
            if (query != null)
            {
                if (query.ContainsKey("188") && query["188"] is string)
                {
                    this.MTCN = (string)query["188"];
                }
                if (query.ContainsKey("165") && query["165"] is bool)
                {
                    this.IsMTCNVisible = (bool)query["165"];
                }
                if (query.ContainsKey("166") && query["166"] is string)
                {
                    this.TransactionMessage = (string)query["166"];
                }
                if (query.ContainsKey("167") && query["167"] is string)
                {
                    this.TransactionMessageFooter = (string)query["167"];
                }
                if (query.ContainsKey("168") && query["168"] is string)
                {
                    this.TransferStatusIcon = (string)query["168"];
                }
                if (query.ContainsKey("34") && query["34"] is Message)
                {
                    phillipinesCompletionModalPopUpViewModel.Response = query["34"] as Message;
                }
            }

            this.InitializeUIElement();
            phillipinesCompletionModalPopUpViewModel.IsLoadedFirstTime = true;
        }
    }

    public void InitializeUIElement()
    {
        TransferStatusIconColor = this.IsMTCNVisible ? Color.FromArgb("#5CA60A") : Color.FromArgb("#DC4F4F");
    }
    #endregion

    #region Disable BACK button and custom BACK button provided in PopUp
    protected override bool OnBackButtonPressed()
    {
        return true;
    }
    #endregion
   
    #region Bindable Properites are added to bind Original Modal Popup
    public static readonly BindableProperty TransferStatusIconProperty =
        BindableProperty.Create(propertyName: "TransferStatusIcon",
            returnType: typeof(string),
            declaringType: typeof(WesternUnionCompletionPopup),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.OneWay);

    public string TransferStatusIcon
    {
        get { return (string)GetValue(TransferStatusIconProperty); }
        set { SetValue(TransferStatusIconProperty, value); }
    }

    public static readonly BindableProperty TransferStatusIconColorProperty =
       BindableProperty.Create(propertyName: "TransferStatusIconColor",
           returnType: typeof(Color),
           declaringType: typeof(WesternUnionCompletionPopup),
           defaultValue: Colors.Transparent,
           defaultBindingMode: BindingMode.OneWay);

    public Color TransferStatusIconColor
    {
        get { return (Color)GetValue(TransferStatusIconColorProperty); }
        set { SetValue(TransferStatusIconColorProperty, value); }
    }

    public static readonly BindableProperty MTCNProperty =
       BindableProperty.Create(propertyName: "MTCN",
           returnType: typeof(string),
           declaringType: typeof(WesternUnionCompletionPopup),
           defaultValue: string.Empty,
           defaultBindingMode: BindingMode.OneWay);

    public string MTCN
    {
        get { return (string)GetValue(MTCNProperty); }
        set { SetValue(MTCNProperty, value); }
    }

    public static readonly BindableProperty IsMTCNVisibleProperty =
       BindableProperty.Create(propertyName: "IsMTCNVisible",
           returnType: typeof(bool),
           declaringType: typeof(WesternUnionCompletionPopup),
           defaultValue: false,
           defaultBindingMode: BindingMode.OneWay);

    public bool IsMTCNVisible
    {
        get { return (bool)GetValue(IsMTCNVisibleProperty); }
        set { SetValue(IsMTCNVisibleProperty, value); }
    }

    public static readonly BindableProperty TransactionMessageProperty =
       BindableProperty.Create(propertyName: "TransactionMessage",
           returnType: typeof(string),
           declaringType: typeof(WesternUnionCompletionPopup),
           defaultValue: string.Empty,
           defaultBindingMode: BindingMode.OneWay);

    public string TransactionMessage
    {
        get { return (string)GetValue(TransactionMessageProperty); }
        set { SetValue(TransactionMessageProperty, value); }
    }

    public static readonly BindableProperty TransactionMessageFooterProperty =
       BindableProperty.Create(propertyName: "TransactionMessageFooter",
           returnType: typeof(string),
           declaringType: typeof(WesternUnionCompletionPopup),
           defaultValue: string.Empty,
           defaultBindingMode: BindingMode.OneWay);

    public string TransactionMessageFooter
    {
        get { return (string)GetValue(TransactionMessageFooterProperty); }
        set { SetValue(TransactionMessageFooterProperty, value); }
    }
    #endregion

    #region tapGestureRecognizer_Tapped  to stop clicking modal close to navigatate to root 
    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (sender is Button)
        {
            var btn = sender as Button;
            if (!EventDebouncer.ShouldBounce(btn.Id.ToString())) return;
        }
        if (sender is AbsoluteLayout)
        {
            var absoluteLayout = sender as AbsoluteLayout;
            if (!EventDebouncer.ShouldBounce(absoluteLayout.Id.ToString())) return;
        }
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var db = AppUtility.GetDatabaseAsync().Result;
        var actionname = db.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION");
        if (!string.IsNullOrWhiteSpace(actionname))
        {
            db.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION");
            db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
        }
        else
        {
            db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
        }
        AppUtility.ServiceImpl?.AccountCallAccountService();
    }
    #endregion
    private async void ShareTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        byte[] pdf2 = await AppUtility.AppImpl?.CaptureScreenAsync(false);
        AppUtility.DownloadAndShareFile("to_share.png", System.Convert.ToBase64String(pdf2));
    }
    private void TapGestureRecognizer_Home(object sender, EventArgs e)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
       
        if (phillipinesCompletionModalPopUpViewModel.Response != null && phillipinesCompletionModalPopUpViewModel.Response.ContainsKey("1473"))
        {
            if (phillipinesCompletionModalPopUpViewModel.Response["1473"].Equals("Processed") || phillipinesCompletionModalPopUpViewModel.Response["1473"].Equals("InProcess"))
            {
                var db = AppUtility.GetDatabaseAsync().Result;
                var actionname = db.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION");
                if (!string.IsNullOrWhiteSpace(actionname))
                {
                    db.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION");
                    db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
                }
                else
                {
                    db.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
                }
            }

        }
        AppUtility.ServiceImpl?.CallAccountService(null, true);
    }
}
