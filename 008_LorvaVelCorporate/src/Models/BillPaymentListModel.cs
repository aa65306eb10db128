/*
 * Plain data holder for one bill payment category entry, with an integer category ID, several
 * string attributes, a non-biller flag and an image.
 */
namespace LorvaVel.Corporate.Models
{
    public class BillPaymentListModel
    {
        public int MerchantCategoryId
        {
            get;
            set;
        }

        public string MerchantCategoryName
        {
            get;
            set;
        }

        public string Status
        {
            get;
            set;
        }

        public string GroupPayment
        {
            get;
            set;
        }

        public string SchedulePayment
        {
            get;
            set;
        }

        public bool IsNoneBiller
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a string, unlike the integer MerchantCategoryId, so the two cannot be compared
        /// without parsing.
        /// </summary>
        public string NoneBillerCategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Holds an ImageSource directly, so a bound view can show it without conversion.
        /// </summary>
        public Microsoft.Maui.Controls.ImageSource MerchantImage
        {
            get;
            set;
        }

    }
}
