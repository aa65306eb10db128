using Com.DraraRia.Platform.Common;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.Views.Welcome;

/// <summary>
/// Absent from the tree: the online instant account's informational screen. The terms' Next for the
/// welcome guide's "open instant account" opens it with the OIAInformationalModel it builds ("139"),
/// which the page shows. The next step of the opening (the model's button) is in no file of the tree.
/// </summary>
public partial class OnlineAccountView : ContentPage, IQueryAttributable
{
    public OnlineAccountView()
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue(NavigationParamConstants.InstantAccountDataBundle, out var model) && model is OIAInformationalModel information)
            BindingContext = information;
    }
}
