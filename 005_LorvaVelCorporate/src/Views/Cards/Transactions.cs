namespace LorvaVel.Corporate.Views.Cards;

/// <summary>
/// One card transaction row of PhysicalCard's lists (the rows the page fills and its item
/// template binds).
/// </summary>
public class Transactions
{
    public string type { get; set; }
    public string date { get; set; }
    public string amount { get; set; }
    public string currency { get; set; }
}
