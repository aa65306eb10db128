
/*
 * Code-behind for the international bulk payment page, which loads a payment file into a view
 * model, validates it and shows its rows and errors in two data grids. The constructor creates the
 * view model and binds both grids, and the page events and public loaders then work on that shared
 * view model. Each loader reads the file content through a ControlsModalUrl, validates it through
 * the view model's Model and sets the button captions from the outcome. A loader rebinds the main
 * grid only when validation succeeds, and it always calls WaitClose at the end, whichever branch
 * ran.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui.Extensions;


namespace LorvaVel.Corporate.Views.Transfer.InternationalPaymentBulk;
public partial class InternationalPaymentBulkView : ContentPage, IQueryAttributable
{

    public InternationalPaymentBulkView()
    {
        InitializeComponent();


        BindingContext = new InternationalPaymentBulkViewModel(false);
        // The grids keep the collections they hold at construction. The loaders below replace
        // vm.fileContent with a new object, so they must assign ItemsSource again to show new
        // rows.
        dataGrid.ItemsSource = ((InternationalPaymentBulkViewModel)BindingContext).fileContent.BGMData;

        dataGridErrors.ItemsSource = ((InternationalPaymentBulkViewModel)BindingContext).fileContentErrors;
    }


    protected override void OnAppearing()
    {
        var motsClabe = ((LorvaVel.Corporate.ViewModels.Transfer.InternationalPayment.InternationalPaymentViewModel)BindingContext);
        motsClabe.LoadmotAutServicesCommand.Execute(new { });

        base.OnAppearing();
        // The transfer state is set after base.OnAppearing and before the model's initial
        // operation runs.
        MyProperties.ChangeState(MyProperties.TransferState.IntBulkPermitted);

        ((InternationalPaymentBulkViewModel)BindingContext).Model.OnInitialOperation();
        // Amount validation runs only for a positive amount, so an empty or zero amount raises no
        // validation when the page reappears.
        if (((InternationalPaymentBulkViewModel)BindingContext).Amount > 0)
        {
            ((InternationalPaymentBulkViewModel)BindingContext).Model.ValidateAmount();
        }

    }
    protected void OnFileNamePhotoClicked(object sender, EventArgs e)
    {
        ((InternationalPaymentBulkViewModel)this.BindingContext).SelectFile();

    }
    protected async void OnFrameTapped(object sender, TappedEventArgs e)
    {
        // Taps are ignored unless the main view model reports this page as current, so a tap that
        // arrives after navigating away does nothing.
        if (MainViewModel.GetInstance().CurrentPage != MyProperties.PageBankOperational.InternationalPaymentBulkPage.GetHashCode().ToString()) return;

        var vm = ((InternationalPaymentBulkViewModel)this.BindingContext);


        if (await vm.UploadFile())
        {
            // Runs only when UploadFile returns true. On false, the accepted file types are shown
            // in an alert instead.
            vm.SetFileName(5);
        }
        else
        {
            string message = vm.textFileType + System.Environment.NewLine + vm.getAcceptableFilesDescription;

            // The combined message is the alert's title, and its body is empty.
            await Application.Current.MainPage.DisplayAlert(message, "", "OK");
        }
    }

    public async void CargarBGM(ControlsModalUrl uf, string title, ControlsModalUrl ufErrores)
    {


        var vm = (InternationalPaymentBulkViewModel)this.BindingContext;

        vm.NameButtoneUrlError = title;
        // The error content is reset before loading, so errors from an earlier file are not kept.
        vm.fileContentErrors = new ValtaVik.Common.Models.ReceiveFile.FileContentBGM();
        this.controlModalUrlErrores.PathController = ufErrores;

        vm.fileContent = await uf.GetDataABA<ValtaVik.Common.Models.ReceiveFile.FileContentBGM>();


        if (vm.fileContent != null)
        {
            // ValidateABABGM may return null. The else branch then shows the account file
            // location, or the server error text when that location is empty.
            vm.fileContent = vm.Model.ValidateABABGM(vm.fileContent);

            var result = false;

            if (vm.fileContent != null)
            {
                result = await vm.Model.SetDataValidateABABGM(vm.fileContent.lstReceiveABABGM);
                if (!result)
                    vm.NameButtoneUrl = vm.textErrorBGM;
                else
                    vm.NameButtoneUrl = uf.Path;
            }
            else
            {
                vm.NameButtoneUrl = vm.AccFile.Location;

                if (string.IsNullOrEmpty(vm.AccFile.Location))
                    vm.NameButtoneUrl = vm.textErrorBGMServer;
            }



            // The main grid is rebound only when validation passed. On failure the grid keeps its
            // earlier rows, and the error caption stays as the title passed in.
            if (result)
            {
                // Setting null first makes the grid drop its old source before the new collection
                // is assigned.
                dataGrid.ItemsSource = null;
                dataGrid.ItemsSource = vm.fileContent.BGMData;
                vm.NameButtoneUrlError = vm.textErroresStructurBGM;

            }

        }
        else
        {
            vm.NameButtoneUrl = vm.textErrorBGMServer;
        }
        vm.WaitClose();


    }

    protected void SetFileScan()
    {
        var vm = (LorvaVel.Corporate.ViewModels.Transfer.InternationalPaymentBulk.InternationalPaymentBulkViewModel)this.BindingContext;
        vm.btnFileName = "Seleccionar Archivo";
        // The scan caption falls back to the file caption only when it is empty, and the scanned
        // file's name overrides both.
        if (string.IsNullOrEmpty(vm.btnScanName))
            vm.btnScanName = vm.btnFileName;



        if (!string.IsNullOrEmpty(vm.AccountFileScan.Name))
            vm.btnScanName = vm.AccountFileScan.Name;

    }

    /// <summary>
    /// Unlike CargarBGM, this skips the ValidateABABGM step and also handles a null AccFile. The
    /// error caption depends only on the final result, whichever path set it.
    /// </summary>
    public async void CargarPagoABA(ControlsModalUrl uf, string title)
    {
        var vm = ((InternationalPaymentBulkViewModel)this.BindingContext);
        vm.NameButtoneUrl = title;
        vm.NameButtoneUrlError = title;
        vm.fileContent = new ValtaVik.Common.Models.ReceiveFile.FileContentBGM();
        vm.fileContentErrors = new ValtaVik.Common.Models.ReceiveFile.FileContentBGM();

        vm.fileContent = await uf.GetDataABA<ValtaVik.Common.Models.ReceiveFile.FileContentBGM>();

        bool result = false;
        if (vm.fileContent != null)
        {


            result = await vm.Model.SetDataValidateABABGM(vm.fileContent.lstReceiveABABGM);

            if (result)
            {
                dataGrid.ItemsSource = null;
                dataGrid.ItemsSource = vm.fileContent.BGMData;
                dataGridErrors.ItemsSource = null;
                dataGridErrors.ItemsSource = null;
                if (!string.IsNullOrEmpty(uf.Path))
                    vm.NameButtoneUrl = this.controlModalUrl.titleUrl = uf.Path;
                else
                    vm.NameButtoneUrl = vm.AccFile.Location;

            }

        }
        else
        {
            // With no account file the generic error text is shown. Otherwise its location is
            // shown, unless that location is empty, in which case the server error text replaces
            // it.
            vm.NameButtoneUrl = vm.AccFile == null ? vm.textErrorBGM : vm.AccFile.Location;

            if (vm.AccFile != null && string.IsNullOrEmpty(vm.AccFile.Location))
                vm.NameButtoneUrl = vm.textErrorBGMServer;

        }
        if (!result)
            vm.NameButtoneUrlError = vm.textErrorBGM;
        else
            vm.NameButtoneUrlError = vm.textErroresStructurBGM;

        vm.WaitClose();

    }


    private async void btnBGMTemplates_Handler(System.Object sender, System.EventArgs e)
    {
        var x = sender as ImageButton;
        // The row's detail comes from the tapped button's binding context, and the handler returns
        // when that is not a BGMDetail.
        var bindingContext = x.BindingContext as BGMDetail;
        if (bindingContext == null) return;

        ModalModel modal = new ModalModel();
        modal.Title = "Detalle";
        modal.fileBGMTemplateViewModel = new LorvaVel.Corporate.ViewModels.Transfer.InternationalPaymentBulk.FileBGMTemplateViewModel(bindingContext);
        MainViewModel mainVM = MainViewModel.GetInstance();
        // The order matters here: the modal controller is prepared, then filled with the detail
        // modal, and only then shown.
        mainVM.SetModalController();
        await mainVM.SetModal(modal);
        mainVM.ShowModalController(true, false);

    }



    /// <summary>
    /// Method called when click on open pdc
    /// </summary>
    private async void OnOpenPdcClicked(object sender, EventArgs e)
    {
        var vm = (InternationalPaymentBulkViewModel)this.BindingContext;
        await vm.OpenPdcClicked(btnOpenPDC);
    }

    private void btnCreateAccount(object sender, EventArgs e)
    {
        // The account selector is hidden before the create-account event is raised. If MenuSwitch
        // has no handler, the event is not raised.
        stackSelectAccounts.IsVisible = false;
        MyProperties.MenuSwitch?.Invoke(MyProperties.Event.ShowCreateAccount);

    }

    public async void DownloadFormatBGM(ControlsModalUrl controlsModalUrl)
    {
        var vm = (InternationalPaymentBulkViewModel)this.BindingContext;
        vm.NameButtoneUrl = vm.AccFile == null ? vm.textErrorBGM : vm.AccFile.Location;

        if (vm.AccFile != null && string.IsNullOrEmpty(vm.AccFile.Location))
            vm.NameButtoneUrl = vm.textErrorBGMServer;
        else
        {


            if (!string.IsNullOrEmpty(controlsModalUrl.PathController.Path))
            {
                // All settings are copied onto the page's own control on its dispatcher before
                // InitializeController runs, so the control starts with the copied settings. This
                // step is skipped when the source path is empty.
                controlModalUrl.Dispatcher.Dispatch(delegate
                {

                    controlModalUrl.PathController = controlsModalUrl.PathController;
                    controlModalUrl.titleUrl = controlsModalUrl.titleUrl;
                    controlModalUrl.isModal = controlsModalUrl.isModal;

                    controlModalUrl.ProgressBarController = controlsModalUrl.ProgressBarController;
                    controlModalUrl.TransformsController = controlsModalUrl.TransformsController;

                    controlModalUrl.InitializeController();
                });
            }
        }
    }

}
