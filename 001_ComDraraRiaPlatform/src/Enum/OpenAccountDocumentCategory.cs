/*
 * Account-opening document categories: identity proof 0, address proof 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum OpenAccountDocumentCategory
    {
        ProofOfIdentity = 0,
        ProofOfAddress = 1
    }
}
