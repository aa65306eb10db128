/*
 * Spending windows: last month is 0 and last year is 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum PaymentCategoryExpenditureType
    {
        SpentLastMonth,

        SpentLastYear
    }
}
