/*
 * Event data naming a changed property and its FieldRepresentation; both values are set once in
 * the constructor and are read-only afterwards.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    [Log]
    internal class PropertyChangedEventArgs : EventArgs
    {
        internal PropertyChangedEventArgs(String propName, FieldRepresentation field)            
        {
            PropertyName = propName;
            Field = field;
        }

        public string PropertyName { get; private set; }

        public FieldRepresentation Field { get; private set; }

    }
}
