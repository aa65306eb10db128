/*
 * Reference kinds for activation; Phone is 0 and thus the default.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ActivationReferenceType 
    {
        Phone = 0,
        CIF = 1,
    }
}
