using LorvaVel.Shared;

namespace LorvaVel.Corporate;

/// <summary>
/// The QR scanner page, pushed by the drawer with the banks' list (NativeCorpMBGetBankListUsingWebHook's
/// first row), which the scanned code's bank is looked up in.
/// </summary>
public partial class ScanQR : ContentPage
{
    public BFDictionary<string, string> BankListResponse { get; }

    public ScanQR(BFDictionary<string, string> bankListResponse)
    {
        InitializeComponent();
        BankListResponse = bankListResponse;
    }
}
