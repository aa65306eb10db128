/*
 * PFM fields: ContraParty 1 and TransactionDescription 2; zero is unnamed.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum PfmField
    {
        ContraParty = 1,

        TransactionDescription = 2
    }
}
