// Stand-in for CommunityToolkit.Maui: the namespaces that the parts import but use nothing from
// (about 170 files carry these usings). A using directive needs its namespace to exist, so each
// holds one empty internal marker; none of them stands for a toolkit type. The XAML namespace
// URL maps to the namespaces with the toolkit's XAML types. (CommunityToolkit.Maui.Markup is its
// own package, also not served; three files import it and use nothing from it.)
using Microsoft.Maui.Controls;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Converters")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Views")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Core")]

namespace CommunityToolkit.Maui { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.ApplicationModel { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Core.Extensions { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Core.Primitives { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Core.Views { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Extensions { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Layouts { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Markup { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Media { internal static class NamespaceMarker { } }
namespace CommunityToolkit.Maui.Storage { internal static class NamespaceMarker { } }
