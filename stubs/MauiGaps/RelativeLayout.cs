// Stand-in for Microsoft.Maui.Controls.Compatibility.RelativeLayout, mending one MAUI 10 gap:
// there `relativeLayout.Children.Add(view)` no longer compiles (two Add overloads whose
// constraints all default to null are equally good). This class is the real RelativeLayout
// (reached through the MauiControls alias of Microsoft.Maui.Controls.Core) with Children seen as
// a plain list, so Add(view) adds the view with no constraints, as it did before. It is internal
// and shadows the framework type for the parts' files only (warning CS0436 there).
extern alias MauiControls;

namespace Microsoft.Maui.Controls.Compatibility
{
    internal class RelativeLayout : MauiControls::Microsoft.Maui.Controls.Compatibility.RelativeLayout
    {
        public new IList<View> Children => base.Children;

        /// <summary>
        /// The real layout refuses to be made until the host has called UseMauiCompatibility(), which
        /// is in the Microsoft.Maui.Controls.Compatibility package the registry does not serve; its
        /// one effect, switching the compatibility check on, is done here before the first layout.
        /// </summary>
        static RelativeLayout()
        {
            const System.Reflection.BindingFlags Static = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            typeof(MauiControls::Microsoft.Maui.Controls.Application).Assembly.GetTypes()
                .Select(t => t.GetMethod("UseCompatibility", Static, Type.EmptyTypes))
                .FirstOrDefault(m => m != null && m.DeclaringType.GetMethod("CheckForCompatibility", Static) != null)
                ?.Invoke(null, null);
        }
    }
}
