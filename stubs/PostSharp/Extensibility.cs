// Compile-only stand-in for PostSharp: PostSharp.Extensibility (multicast attribute base and its enums).
// There is no weaver here, so these attributes are carried in metadata only.
using System;

namespace PostSharp.Extensibility
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public abstract class MulticastAttribute : Attribute
    {
        /// <summary>
        /// Setting this has no effect in this stub, unlike PostSharp, where it removes the
        /// attribute from the matched targets.
        /// </summary>
        public bool AttributeExclude { get; set; }
        public int AttributePriority { get; set; }
        public bool AttributeReplace { get; set; }
        public MulticastInheritance AttributeInheritance { get; set; }
        public MulticastTargets AttributeTargetElements { get; set; }
        public MulticastAttributes AttributeTargetMemberAttributes { get; set; }
        public MulticastAttributes AttributeTargetTypeAttributes { get; set; }
        public string AttributeTargetMembers { get; set; }
        public string AttributeTargetTypes { get; set; }
    }

    [Flags]
    public enum MulticastAttributes
    {
        Private = 1 << 1,
        Protected = 1 << 2,
        Internal = 1 << 3,
        InternalAndProtected = 1 << 4,
        InternalOrProtected = 1 << 5,
        Public = 1 << 6,
        AnyVisibility = Private | Protected | Internal | InternalAndProtected | InternalOrProtected | Public,
        DefaultVisibility = AnyVisibility,
        Static = 1 << 7,
        Instance = 1 << 8,
        AnyScope = Static | Instance,
        NonAbstract = 1 << 10,
        Sealed = 1 << 11,
        Managed = 1 << 13,
        UserCode = 1 << 16,
        InstanceConstructor = 1 << 21,
        Constructor = InstanceConstructor,
        InstanceFinalizer = 1 << 22,
        Assembly = Internal,
    }

    [Flags]
    public enum MulticastTargets
    {
        Class = 1,
        Method = 64,
        InstanceConstructor = 128,
        StaticConstructor = 256,
        Constructor = InstanceConstructor | StaticConstructor,
        Property = 512,
    }

    public enum MulticastInheritance
    {
        None = 0,
        Multicast = 2,
    }
}
