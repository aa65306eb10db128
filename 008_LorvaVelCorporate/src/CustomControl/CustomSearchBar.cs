namespace LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls;

/// <summary>
/// CustomSearchBar
/// </summary>
public class CustomSearchBar : SearchBar
{
}
