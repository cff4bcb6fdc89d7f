// Stand-in for CommunityToolkit.Maui: namespaces that app files import without using any member.
// A namespace exists only through a type, so each holds an empty one.
namespace CommunityToolkit.Maui.Alerts { internal static class NamespaceMarker; }
namespace CommunityToolkit.Maui.Core.Extensions { internal static class NamespaceMarker; }
namespace CommunityToolkit.Maui.Core.Primitives { internal static class NamespaceMarker; }
namespace CommunityToolkit.Maui.Layouts { internal static class NamespaceMarker; }
