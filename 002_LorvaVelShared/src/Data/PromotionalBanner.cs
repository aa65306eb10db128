namespace LorvaVel.Shared.Data
{
    /// <summary>
    /// A promotional banner as the local database keeps it: the image as base64 text, the
    /// resource key of its header style, and its validity dates.
    /// </summary>
    public class PromotionalBanner
    {
        public string ID { get; set; }
        public string FrameID { get; set; }
        public string BannerName { get; set; }
        public string ImageSourceString { get; set; }
        public string BannerDetailImage { get; set; }
        public string BannerDetailsButtonText { get; set; }
        public string BannerDetailsButtonUrl { get; set; }
        public string BannerDetailsHeaderText { get; set; }
        public string BannerDetailsHeaderTextStyle { get; set; }
        public string BannerDetailsText { get; set; }
        public DateTime EffectiveFrom { get; set; }
        public DateTime ExpiredOn { get; set; }
    }
}
