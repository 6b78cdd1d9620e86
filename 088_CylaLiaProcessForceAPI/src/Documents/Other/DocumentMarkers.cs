using System;

namespace CylaLia.ProcessForce.API.Core
{
    // Markers that documents put on their classes, properties and methods. Nothing reads them at
    // run time; they say how a member is meant to be used.

    /// <summary>
    /// A child bean that is not offered to the clients of the API on its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class NonClientAccessible : Attribute
    {
    }

    /// <summary>
    /// A bean that the generated code tests leave out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class NotCodeTest : Attribute
    {
    }

    /// <summary>
    /// A property stored as a plain value, with no lookup or formula behind it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    internal sealed class Simple : Attribute
    {
    }

    /// <summary>
    /// A member offered to reports under Name, on the object type TypeBase.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    internal sealed class Report : Attribute
    {
        public string Name { get; set; }
        public Type TypeBase { get; set; }
        public string Description { get; set; }
    }
}
