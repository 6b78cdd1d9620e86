// Compile-only stand-in for PostSharp: declarations of the real PostSharp namespaces that the
// project's files import without using a type from them, so their using lines resolve. A namespace
// shows in a referenced assembly only when it holds a type, so each holds one internal marker class.
namespace PostSharp.Aspects { internal static class NamespaceMarker { } }
namespace PostSharp.Aspects.Advices { internal static class NamespaceMarker { } }
namespace PostSharp.Aspects.Dependencies { internal static class NamespaceMarker { } }
namespace PostSharp.Aspects.Internals { internal static class NamespaceMarker { } }
namespace PostSharp.Constraints { internal static class NamespaceMarker { } }
namespace PostSharp.Reflection { internal static class NamespaceMarker { } }
namespace PostSharp.Serialization { internal static class NamespaceMarker { } }
namespace PostSharp.Patterns.Model { internal static class NamespaceMarker { } }
namespace PostSharp.Patterns.Common { internal static class NamespaceMarker { } }
namespace PostSharp.Patterns.Threading { internal static class NamespaceMarker { } }
namespace PostSharp.Patterns.Diagnostics.Custom { internal static class NamespaceMarker { } }
namespace PostSharp.Patterns.Diagnostics.Contexts { internal static class NamespaceMarker { } }
namespace PostSharp.Patterns.Diagnostics.RecordBuilders { internal static class NamespaceMarker { } }
