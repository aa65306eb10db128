#pragma warning disable 1591

namespace LorvaVel.Corporate {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
    public class Resource : global::_Microsoft.Android.Resource.Designer.ResourceConstant {

        public Resource()
        {
        }
    }
}
#pragma warning restore 1591
