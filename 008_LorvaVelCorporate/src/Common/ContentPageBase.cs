/*
 * Empty page base class deriving from ContentPage; it adds no state or behavior.
 */
namespace LorvaVel.Corporate.Common
{
    public class ContentPageBase : ContentPage
    {
        public ContentPageBase()
        {
        }
    }
}
