// Stand-in for namespaces the game's files import but never use (uFrame designer/editor, Zenject, ModestTree,
// RSG promises, Unity UI Extensions): one empty type each so that the using directives resolve (Invert.Core
// exists through its sub-namespaces).
namespace Invert.Common { public static class InvertCommonPlaceholder { } }
namespace Invert.Core.GraphDesigner { public static class InvertGraphDesignerPlaceholder { } }
namespace Invert.Core.GraphicDesigner { public static class InvertGraphicDesignerPlaceholder { } }
namespace Invert.Data { public static class InvertDataPlaceholder { } }
namespace Invert.Json { public static class InvertJsonPlaceholder { } }
namespace Invert.StateMachine { public static class InvertStateMachinePlaceholder { } }
namespace Invert.Attributes { public static class InvertAttributesPlaceholder { } }
namespace Invert.uFrame.Code { public static class InvertUFrameCodePlaceholder { } }
namespace ModestTree { public static class ModestTreePlaceholder { } }
namespace Zenject { public static class ZenjectPlaceholder { } }
namespace RSG { public static class RSGPromisePlaceholder { } }
namespace UnityEngine.UI.Extensions { public static class UIExtensionsPlaceholder { } }
