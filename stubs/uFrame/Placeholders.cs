// Stand-in for uFrame's inspector attributes (editor-only grouping hints), its collection-change enum shim, the types the
// game aliases but does not use, and the uFrame namespaces it imports but does not use (uFrame.Kernel.Serialization
// exists through FlatBuffer).
using System;

public class UFGroup : Attribute { public UFGroup(string name) { } }
public class UFToggleGroup : Attribute { public UFToggleGroup(string name) { } }

namespace System.Collections.ObjectModel
{
    public enum NotifyCollectionChangedAction { Add, Remove, Replace, Reset }
}

namespace uFrame.Kernel
{
    public class ServiceProvider { }
    public class StableObject { }
}

namespace uFrame.MVVM.ViewModels { public class AnimationType { } }

namespace uFrame.Attributes { public static class UFrameAttributesPlaceholder { } }
namespace uFrame.Conventions { public static class UFrameConventionsPlaceholder { } }
namespace uFrame.ECS { public static class UFrameEcsPlaceholder { } }
namespace uFrame.Kernel.Serialization.FlatBuffer { public static class UFrameFlatBufferPlaceholder { } }
namespace uFrame.Logging { public static class UFrameLoggingPlaceholder { } }
namespace uFrame.MVVM.Commands { public static class UFrameCommandsPlaceholder { } }
namespace uFrame.MVVM.Converters { public static class UFrameConvertersPlaceholder { } }
namespace uFrame.MVVM.Databinding { public static class UFrameDatabindingPlaceholder { } }
namespace uFrame.MVVM.Events { public static class UFrameEventsPlaceholder { } }
namespace uFrame.MVVM.Models { public static class UFrameModelsPlaceholder { } }
namespace uFrame.MVVM.Views { public static class UFrameViewsPlaceholder { } }
namespace uFrame.Serialization.Surrogates { public static class UFrameSurrogatesPlaceholder { } }
namespace uFrame.Threading { public static class UFrameThreadingPlaceholder { } }
namespace uFrame.UnityGUIExtensions { public static class UFrameGuiExtensionsPlaceholder { } }
