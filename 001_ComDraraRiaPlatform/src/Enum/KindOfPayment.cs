/*
 * Payment kinds numbered 1 to 10 without gaps, from Instruction to IssueNewCard; a default 0
 * matches no member.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum KindOfPayment
    {
        Instruction = 1,

        Recurring = 2,

        Transaction = 3,

        NonAuthorisable = 4,

        Template = 5,

        StandingTransaction = 6,

        Facebook = 7,

        OpenTimeDeposit = 8,

        DirectDebit = 9,

        IssueNewCard = 10
    }
}
