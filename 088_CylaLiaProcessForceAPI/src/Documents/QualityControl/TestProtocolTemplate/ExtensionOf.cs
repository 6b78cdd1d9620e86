using System;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocolTemplate
{
    /// <summary>
    /// The interface a child bean class implements for its UDO.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class ExtensionOf : Attribute
    {
        public ExtensionOf(Type extendedType)
        {
            ExtendedType = extendedType;
        }

        public Type ExtendedType { get; }
    }
}
