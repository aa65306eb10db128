/*
 * Declares an empty part of the Home page and a plain card model, CardCarousel, whose properties
 * each read and write one backing field with no checks and no change notification. Each instance
 * also owns its own list of further CardCarousel items, so one card can carry a nested set of
 * cards.
 */
using LorvaVel.Corporate.Models;
using CommunityToolkit.Maui.Core.Primitives;
using CommunityToolkit.Maui.Views;
using Microsoft.Extensions.Logging;

namespace LorvaVel.Corporate.Views.Home;

public  partial class Home : ContentPage, IQueryAttributable
{
    
}



/// <summary>
/// Holds one card's display data; text fields start as empty strings rather than null, so readers
/// need no null check unless a caller assigns null.
/// </summary>
public class CardCarousel
{
    private bool _showcvvframe;
    private bool _showDebit;
    private bool _showCreateButton;
    /// <summary>
    /// A string is assigned to ImageSource through the implicit conversion that MAUI's ImageSource
    /// defines from string.
    /// </summary>
    private ImageSource _imgsource = string.Empty;
    private ImageSource _imgLogo = string.Empty;
    private string _cardNumber = string.Empty;
    private string _accNewNumber = string.Empty;
    private string _cardHolder = string.Empty;
    private string _cardHolderName = string.Empty;
    private string _valid = string.Empty;
    private string _expDate = string.Empty;
    private string _subtext = string.Empty;
    /// <summary>
    /// Created once per instance and never reassigned, so each card has a separate list.
    /// </summary>
    private List<CardCarousel> _CardCarouselList = new List<CardCarousel>();

    public ImageSource ImgSource
    {
        get => _imgsource;
        set => _imgsource = value;
    }
    public ImageSource ImgLogo
    {
        get => _imgLogo;
        set => _imgLogo = value;
    }
    public string CardNumber
    {
        get => _cardNumber;
        set => _cardNumber = value;
    }
    public string AccNewNumber
    {
        get => _accNewNumber;
        set => _accNewNumber = value;
    }
    public string CardHolder
    {
        get => _cardHolder;
        set => _cardHolder = value;
    }

    public string CardHolderName
    {
        get => _cardHolderName;
        set => _cardHolderName = value;
    }

    public string Valid
    {
        get => _valid;
        set => _valid = value;
    }
    public string ExpDate
    {
        get => _expDate;
        set => _expDate = value;
    }
    public bool showcvvFrame
    {
        get => _showcvvframe;
        set => _showcvvframe = value;
    }

    public bool ShowDebit
    {
        get => _showDebit;
        set => _showDebit = value;
    }

    public bool ShowCreateButton
    {
        get => _showCreateButton;
        set => _showCreateButton = value;
    }
    public string Subtext
    {
        get => _subtext;
        set => _subtext = value;
    }

    /// <summary>
    /// With no setter, callers fill or clear this list in place and cannot swap in another one.
    /// </summary>
    public List<CardCarousel> CardCarouselList => _CardCarouselList;
}
