/*
 * Card holder roles, Primary (1) and Additional (2); 0 has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CardHolderType
    {
        Primary = 1,
        Additional = 2
    }

}
