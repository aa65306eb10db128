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
    }
}
