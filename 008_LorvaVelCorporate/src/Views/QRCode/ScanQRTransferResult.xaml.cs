using LorvaVel.Corporate.ViewModel.QRCode;

namespace LorvaVel.Corporate.Views.QRCode;

/// <summary>
/// The page after a scan: ScanQRTransferResultViewModel is made with this page, whose named
/// controls it opens and focuses. <paramref name="qrCode"/> "1" is a transfer, anything else a
/// payment.
/// </summary>
public partial class ScanQRTransferResult : ContentPage
{
    public ScanQRTransferResultViewModel ViewModel { get; }

    public ScanQRTransferResult(string qrCode)
    {
        InitializeComponent();
        ViewModel = new ScanQRTransferResultViewModel(Navigation, this, qrCode);
        BindingContext = ViewModel;
    }
}
