/*
 * Builds the e-wallet review page from navigation query data. The layout is created only once a
 * query carrying an OBJ_ARRAY entry arrives, and that entry's view model becomes the binding
 * context, set up for the e-wallet lock operation and its titles.
 */
using Bank_FlexApp.Base;
using Bank_FlexApp.Base.Request;
using Bank_FlexApp.Business;
using Bank_FlexApp.Business.BackgroundService.EWallet;
using Bank_FlexApp.Business.Model.Account;
using Bank_FlexApp.Business.UseCase.EWallet;
using LorvaVel.Corporate.ViewModel.EWallet;
using LorvaVel.Corporate.Common.ActionSearch;
using LorvaVel.Corporate.Common.Function;
using LorvaVel.Corporate.Common.Model;
using LorvaVel.Corporate.Common.View;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.EWallet;

[Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class EWalletReview : ContentPage , IQueryAttributable
{
	/// <summary>
	/// Nothing is set up here, so the page has no content until a query containing OBJ_ARRAY is
	/// applied.
	/// </summary>
	public EWalletReview()
	{
    }
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("OBJ_ARRAY", out var eBody))
        {
            (Microsoft.Maui.Controls.ImageSource img, bool applyData) = eBody == null ? (null, false) : (((EWalletReviewViewModel)eBody).ScreenShot, true);

            InitializeComponent();

            EWalletReviewViewModel b = (EWalletReviewViewModel)eBody;
            // A null entry falls back to a fresh view model so bindings still resolve.
            this.BindingContext = (object)b ?? new EWalletReviewViewModel();

            if (applyData)
            {
                b.ScreenShot = img;
                // With the operation set to lock, the lock branch below is taken and fills in the
                // page and result titles.
                b.OPERATE_METHOD = Bank_FlexApp.Business.BusinessConstants.EWALLET.OP_METHOD_EWALLET_LOCK;
                if (b.OPERATE_METHOD == Bank_FlexApp.Business.BusinessConstants.EWALLET.OP_METHOD_EWALLET_LOCK)
                {
                    b.Title = TitleCannotChange.View.T00068_EWALLET_LOCK;
                    b.TITLE_RESULT = TitleCannotChange.View.T00068_EWALLET_LOCK;
                    b.TITLE_RESULT_SUBMIT = Bank_FlexApp.Business.Localizations._29_function.lock_ewallet.T00025_accepted_request_ewallet_lock;
                }
            }

        }
    }
}
