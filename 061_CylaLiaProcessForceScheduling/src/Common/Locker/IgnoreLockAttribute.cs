using System;

namespace CylaLia.ProcessForce.Scheduling.Common.Locker
{
    /// <summary>
    /// Marks a member that takes no lock when the entity is read or changed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    internal sealed class IgnoreLockAttribute : Attribute
    {
    }
}
