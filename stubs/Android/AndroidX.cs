// Stand-in for the AndroidX libraries (Xamarin.AndroidX.AppCompat, .Activity, .Core): the
// activity base classes under MauiAppCompatActivity and the AppCompat widgets the renderers create.
using Android.Content;

namespace AndroidX.Activity
{
    public class ComponentActivity : Android.App.Activity { }
}

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : AndroidX.Activity.ComponentActivity { }
}

namespace AndroidX.AppCompat.Widget
{
    public class AppCompatEditText : Android.Widget.EditText
    {
        public AppCompatEditText(Context context) : base(context) { }
    }

    public class SearchView : Android.Views.ViewGroup
    {
        public SearchView(Context context) : base(context) { }
    }
}

namespace AndroidX.Core.Content
{
    /// <summary>Context helpers (the namespace is named in a using only).</summary>
    public static class ContextCompat { }
}
