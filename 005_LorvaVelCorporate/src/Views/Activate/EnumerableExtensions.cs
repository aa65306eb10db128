namespace LorvaVel.Corporate.Views.Activate;

/// <summary>
/// PrintEnumerable, which VerifyPhone calls on the rows of an answer: each item is printed with
/// the given action.
/// </summary>
internal static class EnumerableExtensions
{
    public static void PrintEnumerable<T>(this IEnumerable<T> items, Action<T> print)
    {
        foreach (var item in items)
        {
            print(item);
        }
    }
}
