/*
 * Card brands; Unknown is 0 and so the default value.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CardType
    {
        Unknown = 0,
        Visa = 1,
        MasterCard = 2,
        Union_Pay = 3,
        ATM=4,        
    }

}
