// PENDING: owned by base8 (008 Models); drop at merge if they wrote it
namespace LorvaVel.Corporate.Models;

/// <summary>The data an account-summary option menu is bound to (AccSummMenu.MenuData).</summary>
public class MenuDataModel
{
}
