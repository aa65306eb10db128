/*
 * Image subclass adding a nullable, non-bindable text string, null until set.
 */
namespace LorvaVel.Corporate.Renderer
{
    public class DraraRiaImage : Image
    {
        public string? AssociatedText { get; set; }
    }
}
