// Stand-in for libraries the game imports but uses nothing from: one placeholder type per namespace so the usings compile.
namespace I2.Loc { internal static class NamespaceAnchor { } }
namespace TMPro { internal static class NamespaceAnchor { } }
namespace MiniJSON { internal static class NamespaceAnchor { } }
namespace Cysharp.Threading.Tasks { internal static class NamespaceAnchor { } }
namespace SRF { internal static class NamespaceAnchor { } }
namespace SRDebugger.Internal { internal static class NamespaceAnchor { } }
namespace MyBox { internal static class NamespaceAnchor { } }
namespace QFramework { internal static class NamespaceAnchor { } }
namespace UnityEngine.UI.Extensions { internal static class NamespaceAnchor { } }
