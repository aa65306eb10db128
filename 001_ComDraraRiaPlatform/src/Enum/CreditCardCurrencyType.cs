/*
 * Credit card currencies EUR, MDL and USD, numbered 0 to 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CreditCardCurrencyType
    {
        EUR = 0,
        MDL = 1,
        USD = 2
    }
}
