/*
 * Event data naming a changed property and carrying the FieldRepresentation linked to it.
 */
using System;
using CylaLia.Core2.Beans;

namespace CylaLia.Core2.Beans.Structures
{
    public class PropertyChangedEventArgs : EventArgs
    {
        public string PropertyName { get; private set; }
        public FieldRepresentation Field { get; private set; }
        /// <summary>
        /// Internal, so only this assembly creates these; both arguments are stored without checks.
        /// </summary>
        internal PropertyChangedEventArgs(string propName, FieldRepresentation field)
        {
            PropertyName = propName;
            Field = field;
        }
    }
}
