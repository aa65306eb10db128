using LorvaVel.Corporate.ViewModel.ServiceRequest.ChequeBook;

namespace LorvaVel.Corporate.ServiceRequest.ChequeBook;

/// <summary>The members ChequeBookRequest.xaml.cs names and the tree lacks: the query and the Continue handler.</summary>
public partial class ChequeBookRequest
{
    /// <summary>The names the view model looks its fields and popups up by (FindByName), as XAML's x:Name would register them.</summary>
    private void RegisterNames()
    {
        Microsoft.Maui.Controls.Internals.INameScope scope = new Microsoft.Maui.Controls.Internals.NameScope();
        Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(this, scope);
        foreach (var (name, element) in new (string, object)[] { ("ddlAccountNumber", ddlAccountNumber), ("ddlTypeOfRequest", ddlTypeOfRequest), ("ddlBookNo", ddlBookNo),
                     ("ddlPickupBranch", ddlPickupBranch), ("RequestDate", RequestDate), ("RequestTime", RequestTime), ("AccountNoPopUp", AccountNoPopUp),
                     ("RequestTypePopup", RequestTypePopup), ("PushUpBranchPopup", PushUpBranchPopup), ("NoOfBookPopUp", NoOfBookPopUp) })
            scope.RegisterName(name, element);
    }

    /// <summary>Nothing hands this page a query (ServiceRequest opens it by route alone).</summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query) { }

    /// <summary>Continue (enabled with IsButtonEnable, which nothing in the tree sets): every field is required; an empty one
    /// is marked not valid. The tree has no back-end call for a complete request to go to.</summary>
    private void btnContinue_Clicked(object sender, EventArgs e)
    {
        var vm = (VMChequeBookRequest)BindingContext;
        foreach (var field in new[] { vm.AccountNo, vm.RequestType, vm.PickUpBranch, vm.NoOfBook, vm.txtRequestdate, vm.txtRequestTime })
            field.IsNotValid = string.IsNullOrWhiteSpace(field.Value);
    }
}
