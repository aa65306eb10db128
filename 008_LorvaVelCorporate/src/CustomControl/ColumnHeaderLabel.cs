/*
 * Label that sets its own font on creation: Typeface reads the current device platform, and
 * Android and every other platform get the same SourceSansProRegular font.
 */
using LorvaVel.Shared;
using ImageSource = Microsoft.Maui.Controls.ImageSource;
using Label = Microsoft.Maui.Controls.Label;
namespace LorvaVel.Corporate.CustomControl
{
    public class ColumnHeaderLabel: Label
    {
        public static string Typeface
        {
            get
            {
                string os = AppUtility.CurrentDevicePlatform;

                if (os == "Android")
                {
                    return "SourceSansProRegular";
                }

                return "SourceSansProRegular";
            }
        }

        public ColumnHeaderLabel()
        {
            FontFamily = Typeface;
        }
    }
}
