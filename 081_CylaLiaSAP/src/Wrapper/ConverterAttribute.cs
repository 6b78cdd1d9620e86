using System;

namespace CylaLia.SAP.Wrapper
{
    /// <summary>
    /// Marks a wrapper member that hands a value across between the DI API object and the product's
    /// own interface; ReturnValue marks a method whose result is handed back that way.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, Inherited = false)]
    internal sealed class ConverterAttribute : Attribute
    {
        public bool ReturnValue { get; set; }
    }
}
