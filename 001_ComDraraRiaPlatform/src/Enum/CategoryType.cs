/*
 * Category kinds, Income (1) and Expense (2); 0 has no name.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum CategoryType
    {
        Income = 1,
        Expense = 2
    }
}
