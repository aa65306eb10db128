/*
 * Supplies a view model for this screen in the SecurityTips namespace. Its only work of its own is
 * to set the header text from the localized label_LogOff resource when it is constructed; all
 * other behaviour comes from ViewModelBase.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel;
using System.Threading.Tasks;
using Microsoft.Maui.Media;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;
using static System.Collections.Specialized.BitVector32;
using Application = Microsoft.Maui.Controls.Application;
using Rectangle = Microsoft.Maui.Graphics.Rect;
using Task = System.Threading.Tasks.Task;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.SecurityTips
{
    public class LogOffViewModel : ViewModelBase
    {
        public LogOffViewModel()
        {
            HeaderText = BankFlexResx.label_LogOff;
        }
    }
}
