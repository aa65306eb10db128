using Microsoft.Maui.Controls;

namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// A promotional banner as the carousels (home, help, promotions) show it, built from a
    /// stored PromotionalBanner; BannerShownStatus marks the banners the carousel has stepped
    /// through.
    /// </summary>
    public class BannerModel
    {
        public string ID { get; set; }
        public string FrameID { get; set; }
        public string BannerName { get; set; }
        public ImageSource imageSource { get; set; }
        public string BannerDetailImage { get; set; }
        public string BannerDetailsButtonText { get; set; }
        public string BannerDetailsButtonUrl { get; set; }
        public string BannerDetailsHeaderText { get; set; }
        public Style BannerDetailsHeaderTextStyle { get; set; }
        public string BannerDetailsText { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public DateTime ExpiredOn { get; set; }
        public int order { get; set; }
        public bool BannerShownStatus { get; set; }
    }
}
