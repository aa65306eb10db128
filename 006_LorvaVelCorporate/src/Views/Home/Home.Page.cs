namespace LorvaVel.Corporate.Views.Home;

/// <summary>
/// What Home's pieces call and none of them holds: the menu grid's item template (Home.Layout names
/// it, Home.MenuItemTemplate's kc builds it for the page it is given as root).
/// </summary>
public partial class Home
{
    private object CreatePrivilegeItemTemplate() => new kc { root = this }.LoadDataTemplate();

    private sealed partial class kc
    {
        internal Home root;
    }
}
