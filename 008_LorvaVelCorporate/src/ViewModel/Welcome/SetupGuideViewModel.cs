
/*
 * Keeps a web address, initially empty, and clears the inherited header text on construction.
 */
namespace LorvaVel.Corporate.ViewModel.Welcome
{
    public  class SetupGuideViewModel : ViewModelBase
    {
        public string WebURL = string.Empty;
        public SetupGuideViewModel()
        {
            
            HeaderText = string.Empty;
        }
    }
}
