/*
 * Holds one exchange-rate row: currency, buy and sell as text, trend and first-row flags, and an
 * ordering number.
 */
using System.Net.Http.Json;
using Bank_SeldaVel;
using Bank_SeldaVel.Common;

namespace LorvaVel.Corporate.Views.Rates;

public partial class ExchangeRate : ContentPage, IQueryAttributable
{
}

public class ExchangeRates
{
    public string Buy { get; set; }
    public string Currency { get; set; }
    public string Sell { get; set; }
    public bool IsFirstRow { get; set; }
    /// <summary>
    /// Independent flags; nothing here keeps Decreasing and Incresing from both being true.
    /// </summary>
    public bool Decreasing { get; set; }
    public bool Incresing { get; set; }
    public int order { get; set; }
}
