// Stand-in for BarcodeScanner.Mobile.Maui: a namespace that app files import without using any
// member. A namespace exists only through a type, so it holds an empty one.
namespace BarcodeScanner.Mobile.Maui { internal static class NamespaceMarker; }
