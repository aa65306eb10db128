using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.Shared.StaticFunctions; // namespace not in this program

namespace LorvaVel.Corporate.Authorization;
public partial class InstructionAuthorisationHistory : ContentPage, IQueryAttributable
{
    public InstructionAuthorisationHistory(IQueryAttributable attributable)
    {
        InitializeComponent();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Each navigation here binds a fresh view model, so list state never carries over; query
        // values are not read.
        BindingContext = new InstructionAuthorisationHistoryViewModel();
    }

}
