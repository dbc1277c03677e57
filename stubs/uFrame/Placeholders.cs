// Stand-in for uFrame's inspector attributes, its collection-change enum shim and the uFrame namespaces the game imports but does not use.
using System;

public class UFGroup : Attribute { public UFGroup(string name) { Name = name; } public string Name { get; } }
public class UFToggleGroup : Attribute { public UFToggleGroup(string name) { Name = name; } public string Name { get; } }

namespace System.Collections.ObjectModel
{
    public enum NotifyCollectionChangedAction { Add, Remove, Replace, Move, Reset }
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
namespace uFrame.Kernel.Serialization { public static class UFrameKernelSerializationPlaceholder { } }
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
