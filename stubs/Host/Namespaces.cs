// Stand-in for the host's Beltara.Diagnostics namespace: imported by the plot library, nothing taken from it.
// A namespace reaches another assembly only through a type, hence the internal marker class.
namespace Beltara.Diagnostics { internal static class NamespaceMarker { } }
