/*
 * Code-behind for a transfer payment page. The constructor keeps the screen on and clears the
 * attached file streams, and the disappearing callback undoes both. Each navigation builds a new
 * view model, applies the quick-transfer and transfer-object query values, clears the fields and
 * then loads picker data from the transfer entity. The tap handlers open picker lists through one
 * shared counter that field focus resets, so only the first tap after a focus opens a list.
 */
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Shared.Models;
using CommunityToolkit.Maui.Core.Extensions;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

public partial class Payment : ContentPage, IQueryAttributable
{

    public Payment()
    {
        InitializeComponent();
        viewModel.SetupOnDisappearingMethod(BackgroundContentView, true);
        DeviceDisplay.Current.KeepScreenOn = true;
        // Undoes the constructor's setup by clearing attached file streams and letting the screen
        // turn off again.
        viewModel.OnDisappearing = () =>
        {
            FilePickerService.m_attachSandBoxFileStream.Clear();
            DeviceDisplay.Current.KeepScreenOn = false;
        };
        viewModel.ButtonColor = ViewModel.ViewModelBase.DefaultBrushColor;
        viewModel.ButtonTextColor = ViewModel.ViewModelBase.DefaultTextColor;
        VsStackBackgroundContentView.IsVisible = false;
        // Each page instance starts with an empty attachment collection.
        FilePickerService.m_attachSandBoxFileStream.Clear();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        this.Resources.Clear();
        // A fresh view model is created on every navigation, so state from earlier visits is not
        // reused.
        viewModel = new TransferToCABAccPaymentViewModel(this);
        BindingContext = viewModel;
        // Defaults to an empty entity, so the Load calls get one even when no GetTransferObject
        // value is passed.
        TransferEntity = new TransferEntity();
        viewModel.Navigation = this.Navigation;
        viewModel.IsUserDisableQuickTransferFavouriteButton = false;
        viewModel.IsButtonEnable = App.m_IsLoadingReady;
        if (query.ContainsKey("FromQuickTransfer"))
        {
            // A direct cast, so a non-bool value throws here.
            viewModel.IsFromQuickTransfer = (bool)query["FromQuickTransfer"];
            if (viewModel.IsFromQuickTransfer)
            {
                // A quick transfer disables the favourite button and gives it the disabled
                // colours.
                viewModel.IsUserDisableQuickTransferFavouriteButton = true;
                viewModel.ButtonColor = viewModel.DisableButtonColor;
                viewModel.ButtonTextColor = viewModel.DisableButtonTextColor;
            }

        }
        if (query.ContainsKey("GetTransferObject"))
        {
            // With as, a value of another type becomes null, and the next line then throws.
            TransferEntity = query["GetTransferObject"] as TransferEntity;
            viewModel.IsFromSubmitTop = TransferEntity.IsFromSubmitTop;
            viewModel.TransferInputTransparent = true;
        }
        // Fields are cleared before the Load calls below fill them from the entity.
        ClearField();
        viewModel.LoadCurrencyCodeData(TransferEntity);
        viewModel.LoadContractNumberCodeData(TransferEntity);
        viewModel.LoadPaymentCurrencyCodeData(TransferEntity);
        viewModel.LoadFrequencyData(TransferEntity);
        viewModel.LoadPaymentDetailsCodeData();
        viewModel.PopulateUploadedFile(TransferEntity);
    }

    #region UI BUG
    /// <summary>
    /// Shared by every tap handler below, and reset to 0 by any field focus.
    /// </summary>
    int m_TapCount;
    private void Field_Focused(object sender, FocusEventArgs e)
    {
        m_TapCount = 0;
    }

    async void OnTapped_Account(object sender, EventArgs e)
    {
        // Focus sets 0, the first tap makes 1 and opens the list, and a second tap makes 2 and
        // does nothing until focus resets it.
        m_TapCount++;
        if (m_TapCount == 1)
            await viewModel.ToggleListViewPopAccount(is_open: true, viewModel.IsFromTransfer || viewModel.IsFromTemplate);
    }

    async void OnTapped_Currency(object sender, EventArgs e)
    {
        m_TapCount++;
        if (m_TapCount == 1)
            await viewModel.ToggleListViewCurrency(is_open: true, viewModel.IsFromTransfer || viewModel.IsFromTemplate);
    }

    async void OnTapped_Frequency(object sender, EventArgs e)
    {
        m_TapCount++;
        if (m_TapCount == 1)
            await viewModel.ToggleListViewFrequency(is_open: true, viewModel.IsFromTransfer || viewModel.IsFromTemplate);
    }

    async void OnTapped_PaymentCurrency(object sender, EventArgs e)
    {
        m_TapCount++;
        if (m_TapCount == 1)
            await viewModel.ToggleListViewPaymentCurrency(is_open: true, viewModel.IsFromTransfer || viewModel.IsFromTemplate);
    }

    async void OnTapped_ContractNumber(object sender, EventArgs e)
    {
        m_TapCount++;
        if (m_TapCount == 1)
            await viewModel.ToggleListViewContractNumber(is_open: true, viewModel.IsFromTransfer || viewModel.IsFromTemplate);
    }
    /// <summary>
    /// Same first-tap-only rule, with the flag true when the page came from a transfer or a
    /// template.
    /// </summary>
    async void OnTapped_BeneficiaryFullName(object sender, EventArgs e)
    {
        m_TapCount++;
        if (m_TapCount == 1)
            await viewModel.ToggleListViewBeneficiaryFullName(is_open: true, viewModel.IsFromTransfer || viewModel.IsFromTemplate);
    }
    #endregion
}
