// Stand-in for UnityEngine namespaces the game imports but uses nothing from (no Unity here): one internal marker each, since another assembly sees only namespaces that hold a type.
namespace UnityEngine.Rendering { internal static class NamespaceMarker { } }
namespace UnityEngine.UI.Extensions { internal static class NamespaceMarker { } }
namespace UnityEngine.Serialization { internal static class NamespaceMarker { } }
