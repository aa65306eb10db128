/*
 * Empty content view that adds nothing to its MAUI base class.
 */
namespace LorvaVel.Corporate.CustomControl
{
    public class CaptureUI: Microsoft.Maui.Controls.ContentView
    {
        public CaptureUI()
        {

        }
    }
}
