using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.ViewModel
{
    /// <summary>
    /// The plain change-notifying base of view models that don't take ViewModelBase's navigation-bar
    /// state (FingerPrintUnlockViewModel).
    /// </summary>
    public class ViewModelCommon : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
