/*
 * Empty AbsoluteLayout subclass with no added state or behavior.
 */
namespace LorvaVel.Corporate.CustomControl;

public class KeyBoardView : AbsoluteLayout
{
    public KeyBoardView()
    {
    }
}
