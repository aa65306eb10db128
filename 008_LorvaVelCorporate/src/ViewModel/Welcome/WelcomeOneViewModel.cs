using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Welcome
{
    /// <summary>The welcome page's view model (absent from the tree, only registered): its header.</summary>
    public class WelcomeOneViewModel : ViewModelBase
    {
        public WelcomeOneViewModel()
        {
            HeaderText = DraraRiaResx.label_welcome;
        }
    }
}
