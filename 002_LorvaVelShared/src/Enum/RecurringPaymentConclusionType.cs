/*
 * Ways a recurring payment concludes, numbered 1 to 3; 0 matches no member.
 */
namespace LorvaVel.Shared.Enum;

public enum RecurringPaymentConclusionType
{
    UntilDate = 1,
    UntilNoOfPayments,
    UntilNotice
}
