using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.ViewModel.Activate;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Activate
{
    /// <summary>
    /// Absent from the tree: the notice VerifyPhone.ShowBlockPopUp shows over the verification page
    /// (nothing calls it): too many attempts, the account is blocked; OK closes it.
    /// </summary>
    public class BlockYourCardAndAccountPopupView : Popup
    {
        public BlockYourCardAndAccountPopupView()
        {
            var ok = new Button { Text = BankFlexResx.btnOk };
            ok.Clicked += async (sender, e) => await CloseAsync();
            Content = new VerticalStackLayout
            {
                Children =
                {
                    new Label { Text = BankFlexResx.label_account_blocked },
                    new Label { Text = BankFlexResx.msg_too_many_attempts },
                    ok,
                }
            };
        }

        /// <summary>Shows the notice over the view model's page until the user closes it.</summary>
        public Task ShowPopup(VerifyPhoneNumberViewModel vm)
        {
            return vm.ContentPage.ShowPopupAsync(this);
        }
    }
}
