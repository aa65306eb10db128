using System.Collections.ObjectModel;
using Com.DraraRia.Common.Utils;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.TopUp;

/// <summary>
/// The phone top-up's first page, absent from the tree (More's tile 1961 and PushOpenTopUpList open it):
/// the user's own mobile numbers the bank answers (MobileNumberDetails); a tapped number's operator is the
/// TOPUP_OWN_MOBILE_PHONE row whose prefixes (1807, the first 2018 digits) and lengths (1806) fit it, with
/// its limits row (126), as FavoritesList and NewFavourite read the same answer, and TopUp01 opens with it.
/// </summary>
public partial class TopUpList : ContentPage
{
    private readonly VMTopUpList vm;
    private IList<BFDictionary<string, string>> numberDetails = new List<BFDictionary<string, string>>();

    public TopUpList(VMTopUpList _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        if (vm.IsLoadedFirstTime)
        {
            return;
        }
        vm.IsLoadedFirstTime = true;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>> { new() { { "1017", "62" }, { "1253", "TOPUP_OWN_MOBILE_PHONE" } } };
        numberDetails = await AppUtility.WebServiceManager.NativeMBMobileNumberDetailsAsync(request);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (vm.IsTransactionFacilityLockedIndicator(numberDetails) || !Utility.CheckForException(numberDetails, this))
        {
            return;
        }
        vm.PhoneNumberItemsSource = new ObservableCollection<PopupDropDownModel>(numberDetails
            .Where(x => DataBundleNameKeys.OWN_MOBILE_NUMBER_TOPUP_DETAILS.Equals(x["1017"]))
            .Select(x => new PopupDropDownModel(x["1241"], x["1241"])));
    }

    private void PhoneNumber_Tapped(object sender, TappedEventArgs e)
    {
        if ((sender as BindableObject)?.BindingContext is not PopupDropDownModel number)
        {
            return;
        }
        vm.PhoneNumberItemSelected = number;
        var phone = number.OptionValue.Replace(" ", "");
        vm.TopupNumber.Value = phone;
        var limits = numberDetails.Where(x => "126".Equals(x["1017"])).ToList();
        // The first operator whose prefix fits settles it, as the other readers of this answer do.
        var operatorRow = numberDetails.Where(x => "TOPUP_OWN_MOBILE_PHONE".Equals(x["1017"]))
            .FirstOrDefault(x => phone.Length >= Convert.ToInt32(x["2018"]) && x["1807"].Split(',').Contains(phone.Substring(0, Convert.ToInt32(x["2018"]))));
        var limit = operatorRow == null ? null : limits.FirstOrDefault(x => x["1126"].Equals(operatorRow["1126"]));
        vm.TopupNumber.IsNotValid = limit == null || !operatorRow["1806"].Split(',').Contains(phone.Length.ToString());
        if (vm.TopupNumber.IsNotValid)
        {
            return;
        }
        vm.MerchantName = operatorRow["1125"];
        vm.PredefinedAmount = operatorRow["1794"];
        vm.MerchantCategory = operatorRow["1578"];
        vm.MerchantID = operatorRow["1126"];
        vm.MinnimumAmount = limit["1849"];
        vm.MaximumAmount = limit["1850"];
        // TopUp01 reads the list by position: number, operator, category, amounts offered, operator id, minimum, maximum.
        AppUtility.BankflexUtilityImpl?.PushOpenTopUpScreen(new List<string> { phone, vm.MerchantName, vm.MerchantCategory, vm.PredefinedAmount,
            vm.MerchantID, vm.MinnimumAmount, vm.MaximumAmount }, "TOPUP_OWN_MOBILE_PHONE");
    }
}
