namespace LorvaVel.Corporate.Views.Cards;

/// <summary>
/// The back button image PhysicalCardSettings sets from code.
/// </summary>
public static class ReusableButtonClass
{
    public static ImageSource GetButtonImageFile() => ImageSource.FromFile("back.png");
}
