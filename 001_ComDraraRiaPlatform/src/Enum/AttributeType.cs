/*
 * Attribute categories; None is 0, the default, and 1 to 10 each name one account, card, customer
 * or channel attribute.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AttributeType
    {
        None = 0,
        AccountType = 1,
        SubProductCode = 2,
        CardCategory = 3,
        PreferredAuthentication = 4,
        AccountIndicator = 5,
        ChannelStatus = 6,
        CustomerStatus = 7,
        PasswordDeliveryMethod = 8,
        ProductType = 9,
        PreferredAuthorisation = 10
    }

}
