/*
 * Builds an overseas transfer form page in code: a notice, a relationship entry, a source-of-fund
 * dropdown with its popup, a three-column grid of uploaded images, an upload link and a continue
 * button. Their bindings are string paths resolved against the TranferOverseas03ViewModel set as
 * BindingContext. The first appearance resets the shared transfer record and gives the view model
 * this page's image collection, which the upload link also passes to the image popup. Tapping a
 * stored image opens it full screen, and continue moves on only when Submit reports success.
 */
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Layouts;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferOversea03 : ContentPage, IQueryAttributable
{
    private string singleFilePath = "";
    ObservableCollection<ImageUploadModel> imageCollection = new ObservableCollection<ImageUploadModel>();
    TranferOverseas03ViewModel _viewModel;
    string picFilePath;
    /// <summary>
    /// Set on the first appearance, so later appearances keep the record and images already
    /// entered.
    /// </summary>
    private bool isRecordInitialized;

    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;
    private EntryItemText txtRelwithReceiver;
    private EntryItemDropdown ddlSourceFund;
    private CollectionView uploadCollectionView;
    private PopupDropDown SourceFundPopup;

    public TransferOversea03()
	{
		InitializeComponent();
		_viewModel = new TranferOverseas03ViewModel();
		BindingContext = _viewModel;
    }

    /// <summary>
    /// Binding paths here resolve only after the constructor assigns the view model as
    /// BindingContext.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = Application.Current.Resources;

        Shell.SetNavBarIsVisible(this, false);
        NavigationPage.SetHasNavigationBar(this, false);

        statusBar = new StatusBarBehavior
        {
            StatusBarColor = (Color)resources["lipstick"],
            StatusBarStyle = StatusBarStyle.DarkContent
        };
        Behaviors.Add(statusBar);

        AbsoluteMainLayout = new AbsoluteLayout();
        AbsoluteMainLayout.SetDynamicResource(VisualElement.StyleProperty, "MainAbsoluteContainer");
        AbsoluteMainLayout.IgnoreSafeArea = true;
        AbsoluteMainLayout.BackgroundColor = (Color)resources["bodycolor"];

        var mainStack = new StackLayout();
        AbsoluteLayout.SetLayoutBounds(mainStack, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(mainStack, AbsoluteLayoutFlags.All);

        controlTemplate = new TemplatedView
        {
            ControlTemplate = (ControlTemplate)resources["JustBack"],
            VerticalOptions = LayoutOptions.Start
        };
        mainStack.Children.Add(controlTemplate);

        var contentLayout = new AbsoluteLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        contentLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "bodycolor");
        var contentTap = new TapGestureRecognizer();
        contentTap.Tapped += TapGestureRecognizer_Tapped_1;
        contentLayout.GestureRecognizers.Add(contentTap);

        var curveBackground = new CurveBackground();
        AbsoluteLayout.SetLayoutBounds(curveBackground, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(curveBackground, AbsoluteLayoutFlags.All);
        contentLayout.Children.Add(curveBackground);

        var scrollHost = new StackLayout
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            BackgroundColor = Colors.Transparent
        };
        AbsoluteLayout.SetLayoutBounds(scrollHost, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(scrollHost, AbsoluteLayoutFlags.All);

        var scrollView = new ScrollView
        {
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };

        var formStack = new StackLayout
        {
            Padding = new Thickness(14, 0, 14, 16)
        };

        var noticeFrame = new Frame
        {
            CornerRadius = 4,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.Start,
            BackgroundColor = Colors.White,
            HeightRequest = (double)resources["Size40"]
        };
        var noticeLabel = new Label
        {
            Text = BankFlexResx.msg_transfer_eq_over
        };
        noticeLabel.SetDynamicResource(VisualElement.StyleProperty, "ZALVONOR/Caption/C1");
        noticeLabel.SetDynamicResource(Label.FontSizeProperty, "Size14");
        noticeLabel.LineHeight = 1.3;
        noticeLabel.TextColor = (Color)resources["greyishBrown"];
        noticeFrame.Content = noticeLabel;
        formStack.Children.Add(noticeFrame);

        txtRelwithReceiver = new EntryItemText();
        txtRelwithReceiver.SetValue(EntryItemText.LabelTextProperty, BankFlexResx.label_relationship_receiver_colon);
        txtRelwithReceiver.SetBinding(EntryItemText.InputTextProperty, "RelWithReceiver.Value");
        txtRelwithReceiver.SetBinding(EntryItemText.InputIsNotValidProperty, "RelWithReceiver.IsNotValid");
        txtRelwithReceiver.SetBinding(EntryItemText.ValidationMessgeToShowProperty, "RelWithReceiver.IsNotValid");
        txtRelwithReceiver.SetBinding(EntryItemText.ErrorMessgeToShowProperty, "RelWithReceiver.ValidationMessage");
        txtRelwithReceiver.Margin = (Thickness)resources["TB10"];
        txtRelwithReceiver.SetValue(EntryItemText.InputMaxcharProperty, "50");
        var relWithReceiverTap = new TapGestureRecognizer
        {
            CommandParameter = "txtRelwithReceiver"
        };
        relWithReceiverTap.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        txtRelwithReceiver.GestureRecognizers.Add(relWithReceiverTap);
        formStack.Children.Add(txtRelwithReceiver);

        ddlSourceFund = new EntryItemDropdown();
        ddlSourceFund.SetValue(EntryItemDropdown.LabelTextProperty, BankFlexResx.label_ben_source_fund);
        ddlSourceFund.SetBinding(EntryItemDropdown.InputTextProperty, "SourceFund.Value");
        ddlSourceFund.SetBinding(EntryItemDropdown.InputIsNotValidProperty, "SourceFund.IsNotValid");
        ddlSourceFund.SetBinding(EntryItemDropdown.ValidationMessgeToShowProperty, "SourceFund.IsNotValid");
        ddlSourceFund.SetBinding(EntryItemDropdown.ErrorMessgeToShowProperty, "SourceFund.ValidationMessage");
        ddlSourceFund.Margin = (Thickness)resources["TB10"];
        var sourceFundTap = new TapGestureRecognizer
        {
            CommandParameter = "ddlSourceFund"
        };
        sourceFundTap.SetBinding(TapGestureRecognizer.CommandProperty, "EntryTappedCommand");
        ddlSourceFund.GestureRecognizers.Add(sourceFundTap);
        formStack.Children.Add(ddlSourceFund);

        uploadCollectionView = new CollectionView();
        uploadCollectionView.SetBinding(ItemsView.ItemsSourceProperty, "imageCollection");
        uploadCollectionView.SelectionChanged += uploadCollectionView_SelectionChanged;
        uploadCollectionView.ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
        {
            Span = 3,
            VerticalItemSpacing = 0,
            HorizontalItemSpacing = 0
        };
        var uploadItemTemplate = new wc();
        uploadItemTemplate.root = this;
        uploadCollectionView.ItemTemplate = new DataTemplate(uploadItemTemplate.LoadDataTemplate);
        formStack.Children.Add(uploadCollectionView);

        scrollView.Content = formStack;
        scrollHost.Children.Add(scrollView);
        contentLayout.Children.Add(scrollHost);

        var uploadLinkStack = new StackLayout
        {
            Orientation = StackOrientation.Vertical,
            Spacing = 4,
            VerticalOptions = LayoutOptions.End,
            HorizontalOptions = LayoutOptions.Center,
            WidthRequest = 200
        };
        AbsoluteLayout.SetLayoutBounds(uploadLinkStack, new Rect(0.5, 0.865, -1, -1));
        AbsoluteLayout.SetLayoutFlags(uploadLinkStack, AbsoluteLayoutFlags.PositionProportional);

        var uploadLinkLabel = new Label
        {
            Text = BankFlexResx.overseas_uploaded_link,
            HorizontalTextAlignment = TextAlignment.Center,
            TextColor = Colors.Black
        };
        var uploadLinkTap = new TapGestureRecognizer();
        uploadLinkTap.Tapped += TapGestureRecognizer_Tapped;
        uploadLinkLabel.GestureRecognizers.Add(uploadLinkTap);
        uploadLinkStack.Children.Add(uploadLinkLabel);

        var uploadLinkUnderline = new BoxView
        {
            Color = Colors.Black,
            HeightRequest = 1,
            WidthRequest = 160,
            HorizontalOptions = LayoutOptions.Center
        };
        uploadLinkStack.Children.Add(uploadLinkUnderline);
        contentLayout.Children.Add(uploadLinkStack);

        var btnContinue = new Button
        {
            Text = BankFlexResx.button_continue
        };
        AbsoluteLayout.SetLayoutBounds(btnContinue, new Rect(0, 1, 1, -1));
        AbsoluteLayout.SetLayoutFlags(btnContinue, AbsoluteLayoutFlags.PositionProportional | AbsoluteLayoutFlags.WidthProportional);
        btnContinue.SetBinding(VisualElement.IsEnabledProperty, "IsButtonEnable", BindingMode.TwoWay);
        btnContinue.SetDynamicResource(VisualElement.StyleProperty, "button_style");
        btnContinue.VerticalOptions = LayoutOptions.End;
        btnContinue.SetBinding(VisualElement.BackgroundColorProperty, "ButtonColor");
        btnContinue.SetBinding(Button.TextColorProperty, "ButtonTextColor");
        btnContinue.Clicked += btnContinue_ClickedAsync;
        contentLayout.Children.Add(btnContinue);

        SourceFundPopup = new PopupDropDown();
        SourceFundPopup.SetValue(PopupDropDown.PopupHeaderTextProperty, BankFlexResx.label_ben_source_fund);
        SourceFundPopup.SetBinding(PopupDropDown.PopupItemsSourceProperty, "SourceFundItemsSource", BindingMode.TwoWay);
        SourceFundPopup.SetBinding(PopupDropDown.PopupSelectedItemProperty, "SourceFundItemSelected", BindingMode.TwoWay);
        SourceFundPopup.SetBinding(PopupDropDown.IsPopupVisibleVisibleProperty, "IsPopUpDropDownOpen", BindingMode.TwoWay);
        SourceFundPopup.SetBinding(PopupDropDown.PopupHeightProperty, "SourceFundPopupHeight", BindingMode.TwoWay);
        AbsoluteLayout.SetLayoutBounds(SourceFundPopup, new Rect(0, 0, 1, 1));
        AbsoluteLayout.SetLayoutFlags(SourceFundPopup, AbsoluteLayoutFlags.All);
        SourceFundPopup.SetValue(PopupDropDown.BlurImageProperty, true);
        contentLayout.Children.Add(SourceFundPopup);

        mainStack.Children.Add(contentLayout);
        AbsoluteMainLayout.Children.Add(mainStack);
        Content = AbsoluteMainLayout;
    }

    protected async override void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, before the first-time check below.
        _viewModel.IsBusy = false;
        if (isRecordInitialized)
            return;
        isRecordInitialized = true;
        // The first appearance starts a fresh overseas transfer record, discarding anything entered
        // before.
        OnwardCommon.TransferOversea = new Models.Transfer.TransferOverseas();

        _viewModel.imageCollection.Clear();
        GC.Collect();
        _viewModel.imageCollection = this.imageCollection;
    }

	private async void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {

        await OnwardCommon.ImagePopup(picFilePath, imageCollection, uploadCollectionView);

    }

    private void uploadCollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (e.CurrentSelection != null && e.CurrentSelection.Count > 0)
            {
                // Get the selected item
                var selectedItem = e.CurrentSelection[0] as ImageUploadModel;

                // A null item or an add entry yields no match here, so neither opens the full
                // view.
                if (selectedItem?.IsFromAdd == false)
                {
                    Navigation.PushModalAsync(new FullView(selectedItem));

                }

            }
        }
        catch (Exception ex)
        {
            DisplayAlert(Constant.Alert, ex.Message.ToString(), Constant.btnOK);
        }
        ((CollectionView)sender).SelectedItem = null;
    }

    public async void btnContinue_ClickedAsync(object s, EventArgs e)
    {
        string result = _viewModel.Submit();
        // Any other result leaves the user on this page.
        if (result == "Success")
        {
            await OnwardCommon.PopPageAsync("//TransferOverseaAddBeneficiary04");
        }
    }
}
