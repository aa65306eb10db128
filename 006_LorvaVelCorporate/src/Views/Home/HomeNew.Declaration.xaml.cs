namespace LorvaVel.Corporate.Views.Home;

public partial class HomeNew : ContentPage, IQueryAttributable
{
}
