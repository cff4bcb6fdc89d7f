// Stand-in for AndroidX: namespaces that MainActivity imports without using any member. A
// namespace exists only through a type, so each holds an empty one.
namespace AndroidX.AppCompat.Widget { internal static class NamespaceMarker; }
namespace AndroidX.Core.View { internal static class NamespaceMarker; }
