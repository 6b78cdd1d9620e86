/*
 * Event data for a pending property change, carrying the property name, its FieldRepresentation
 * and the proposed new value.
 */
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Core.Structures
{
    [Log]
    internal class PropertyChangingEventArgs : EventArgs
    {
        internal PropertyChangingEventArgs(String propName, FieldRepresentation field, object value) 
        {
            // NewValue is typed as object, so handlers must cast it themselves.
            NewValue = value;
            PropertyName = propName;
            Field = field;
        }

        public string PropertyName { get; private set; }

        public FieldRepresentation Field { get; private set; }

        public object NewValue { get; private set; }
    }
}
