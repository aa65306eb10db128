/*
 * Category origins, bank defined (1) or customer defined (2); 0 has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CategoryReferenceType
    {
        BankDefined = 1,
        CustomerDefined = 2
    }
}
