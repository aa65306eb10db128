/*
 * Copies Shell navigation query values into the payment view model: a template id switches entry
 * taps to template handling, while the bookmark flag or its absence decides the rest.
 */
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Payment : IQueryAttributable
{
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Nothing is applied unless the binding context is already this view model type.
        if (BindingContext is TransferToCABAccPaymentViewModel vm)
        {
            if (query.ContainsKey("templateId"))
            {
                vm.TemplateId = (string)query["templateId"];
                vm.EntryTappedCommand = vm.TransferToSeltelixAccPaymentTemplateSelectedCommand;
                // Returning here skips the bookmark check, so templateId takes precedence.
                return;
            }
            // When FromBookmark is present, EntryTappedCommand is left unchanged, and only the
            // exact value "Yes" sets the flag.
            if (query.ContainsKey("FromBookmark"))
            {
                string fromBookmark = (string)query["FromBookmark"];
                if (!string.IsNullOrEmpty(fromBookmark) && fromBookmark.Equals("Yes"))
                {
                    vm.FromBookmark = "Yes";
                }
            }
            else
            {
                vm.EntryTappedCommand = vm.TransferToSeltelixAccPaymentSelectFromAccountCommand;
            }
        }
    }
}
