using Microsoft.Maui.Controls;

namespace LorvaVel.Shared
{
    /// <summary>A banner of the home/help carousel; BannerShownStatus marks the ones shown.</summary>
    public class HomeBannerAds
    {
        public ImageSource BannerImage { get; set; }
        public bool BannerShownStatus { get; set; }
    }
}
