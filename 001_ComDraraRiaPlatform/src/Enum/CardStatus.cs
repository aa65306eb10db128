/*
 * Card states; Blocked is 0, so a default CardStatus reads as blocked.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CardStatus
    {
        Active = 1,
        Blocked = 0
    }
}
