/*
 * Holds one row of rate data as plain strings plus two boolean flags, with no logic of its own.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Core.Extensions;
using Path = System.IO.Path;


namespace LorvaVel.Corporate.Views.Rates;

public class InterestRates
{
    public string Term { get; set; }
    public string Currency { get; set; }
    /// <summary>
    /// The rate is kept as text, so this class neither parses nor formats it.
    /// </summary>
    public string InterestRate { get; set; }

    public bool IsFirstRow { get; set; }

    public bool exchangeRates { get; set; }
        
}
