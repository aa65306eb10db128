/*
 * StackLayout exposing a public OnDrawing delegate field that takes a byte-array callback.
 */
namespace LorvaVel.Corporate.CustomControl
{
    public class MyView : StackLayout
    {
        public delegate void DrawImageHandler(Action<byte[]> action);

        /// <summary>
        /// A public field rather than an event, so any holder can replace or invoke it.
        /// </summary>
        public DrawImageHandler OnDrawing;
    }
}
