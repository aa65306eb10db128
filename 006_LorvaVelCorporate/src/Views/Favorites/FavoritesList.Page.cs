using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Views.Favorites;

/// <summary>
/// The two requests the FavoritesList pieces call and none of them holds: the wallets for a
/// wallet template (answered by FavoritesList.WalletAndTopUpChecks's NativeMBGetAllWalletResult) and the biller's
/// account and field details for a payment template (kept in billerDB; a tapped one goes on to
/// the bill payment).
/// </summary>
public partial class FavoritesList
{
    private async void GetAllWallet()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new Dictionary<string, string> { { "1017", "62" }, { "2112", "2112" } }
        };
        NativeMBGetAllWalletResult(await AppUtility.WebServiceManager.NativeMBGetAllWalletAsync(request));
    }

    private async void GetBillerData()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new Dictionary<string, string> { { "1017", "62" }, { "1578", MerchantCategoryId }, { "1126", Convert.ToString(MerchantId) }, { "1253", "PAYMENT" } }
        };
        var rows = await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(request);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(rows, this))
        {
            billerDB = rows;
            // A tapped bill favourite goes on to the bill payment, its biller and favourite handed on.
            if (IsTemplateTapped)
            {
                IsTemplateTapped = false;
                AppUtility.DrarariaUtilityImpl?.PushOpenBillPayment(rows, TemplateName, vm.FavoriteListDataSourceTransfer);
            }
        }
    }
}
