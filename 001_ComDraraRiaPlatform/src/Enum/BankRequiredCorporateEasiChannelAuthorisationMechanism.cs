/*
 * Single authorisation mechanism DS = 2, the same value as
 * DrarariaSupportedAuthorisationMechanism.DS.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BankRequiredCorporateEasiChannelAuthorisationMechanism
    {
        DS = 2
    }
}
