namespace LorvaVel.Corporate.CustomControl;

/// <summary>
/// Grid with no behaviour of its own. It exists as a named type for layouts and styles.
/// </summary>
class CustomView : Grid
{
  public CustomView()
  {
  }
}
