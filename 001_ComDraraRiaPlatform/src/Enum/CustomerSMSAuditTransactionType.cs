/*
 * SMS audit transaction kinds numbered 1 to 4, Others being 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CustomerSMSAuditTransactionType
    {
        Others = 1,
        Enquiry = 2,
        Txn = 3,
        Alert = 4
    }

}
