namespace LorvaVel.Corporate.Models
{
    /// <summary>
    /// The data an account summary option menu (AccSummMenu.MenuData) is given. Nothing reads a
    /// member of it yet.
    /// </summary>
    public class MenuDataModel
    {
    }
}
