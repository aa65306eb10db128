using LorvaVel.Corporate.ViewModel.ServiceRequest.ChequeBook;

namespace LorvaVel.Corporate.ServiceRequest.ChequeBook;

/// <summary>The members ChequeBookRequest.xaml.cs names and the tree lacks: the query and the Continue handler.</summary>
public partial class ChequeBookRequest
{
    /// <summary>Nothing hands this page a query (ServiceRequest opens it by route alone).</summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query) { }

    /// <summary>Continue: every field of the request is required; an empty one is marked not valid (the bank has no cheque-book request call for a complete form to go to).</summary>
    private void btnContinue_Clicked(object sender, EventArgs e)
    {
        var vm = (VMChequeBookRequest)BindingContext;
        vm.IsFormValid = true;
        foreach (var field in new[] { vm.AccountNo, vm.RequestType, vm.PickUpBranch, vm.NoOfBook, vm.txtRequestdate, vm.txtRequestTime })
        {
            field.IsNotValid = string.IsNullOrWhiteSpace(field.Value);
            vm.IsFormValid &= !field.IsNotValid;
        }
    }
}
