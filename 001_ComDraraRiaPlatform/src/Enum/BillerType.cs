/*
 * Biller categories numbered 1 to 13 in declaration order; no member is 0, so the default value
 * has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BillerType
    {
        Utility = 1, 
        Phone = 2,
        InternetOrTV = 3,
        Education = 4,
        Wallet = 5,
        PublicService = 6,
        TradingDistribution = 7,
        CharityDonation = 8,
        RealEstate = 9,
        Insurance = 10,
        Entertainment = 11,
        TravelTours = 12,
        MembershipSubscription = 13
    }
}
