/*
 * The same six states and numbers as FixedDepositPromotionStatus; Deleted is 0.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum LoanPromotionStatus
    {
        Deleted = 0,

        Defined = 1,

        Active = 2,

        Expired = 3,

        Deactivated = 4,

        Suspended = 5
    }
}
