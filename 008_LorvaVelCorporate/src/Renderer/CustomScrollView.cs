/*
 * ScrollView subclass that adds no members and so behaves like its base.
 */
namespace LorvaVel.Corporate.Renderer
{
    public class CustomScrollView : ScrollView
    {
    }
}
