/*
 * Plain data for one row of the new deposit list; its properties raise no change notification, so
 * edits made after binding are not shown.
 */
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit
{
    public class NewFixedDepositList
    {
        public ImageSource FDIcon { set; get; }
        public string GlyphText { set; get; }
        public string GlyphColor { set; get; }
        public string HeadlineText { set; get; }
        public string subText { set; get; }
        public string classID { set; get; }
    }
}
