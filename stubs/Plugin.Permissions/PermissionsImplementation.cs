// Stand-in for the Plugin.Permissions package (namespace Plugin.Permissions), which the package
// registry does not serve. The activity hands it the system's answers to a permission request;
// it keeps the last answer for each permission. Only the members the parts call are here.
namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        readonly Dictionary<string, object> results = [];

        public static PermissionsImplementation Current { get; } = new();

        /// <summary>The last answer given for <paramref name="permission"/>, or null when none came yet.</summary>
        public object ResultFor(string permission) => results.GetValueOrDefault(permission);

        /// <summary>Keeps grantResults[i] as the answer for permissions[i].</summary>
        public void OnRequestPermissionsResult<TResult>(int requestCode, string[] permissions, TResult[] grantResults)
        {
            for (var i = 0; i < Math.Min(permissions.Length, grantResults.Length); i++)
                results[permissions[i]] = grantResults[i];
        }
    }
}
