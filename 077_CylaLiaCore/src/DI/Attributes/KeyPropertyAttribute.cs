/*
 * Attribute that carries one header property name, set through its constructor.
 */
using System;

namespace CylaLia.Core.DI.Attributes
{
    public class KeyPropertyAttribute : Attribute
    {
        public string HeaderPropertyName { get; set; }
        public KeyPropertyAttribute(string headerPropertyName)
        {
            HeaderPropertyName = headerPropertyName;
        }
    }
}
