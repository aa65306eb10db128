/*
 * Exposes the Android-generated resource identifiers under the app's own namespace.
 */
using Android.Runtime;


namespace LorvaVel.Corporate
{
	public class Resource:_Microsoft.Android.Resource.Designer.Resource{ }
}
