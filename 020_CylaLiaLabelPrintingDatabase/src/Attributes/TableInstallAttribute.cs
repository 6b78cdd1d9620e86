using System;

namespace CylaLia.LabelPrinting.Database.Attributes
{
    /// <summary>Marks a service table definition for install, in the order of its priority.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TableInstallAttribute : Attribute
    {
        public int Priority { get; }

        public TableInstallAttribute(int priority)
        {
            Priority = priority;
        }
    }
}
