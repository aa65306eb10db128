/*
 * Modes for activation by CID, account or card, numbered 1 to 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ActivationMode
    {
        ByCID = 1,
        ByAccount = 2,
        ByCard = 3
    }
}
