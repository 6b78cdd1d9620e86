/*
 * Carries a property change to event handlers: the property's name, its field representation and
 * the new value.
 */
using System;

namespace CylaLia.Core2.Beans.Structures
{
    public class PropertyChangingEventArgs : EventArgs
    {
        private string propertyName;
        private FieldRepresentation field;
        private object newValue;

        public string PropertyName
        {
            get => propertyName;
            private set => propertyName = value;
        }

        public FieldRepresentation Field
        {
            get => field;
            private set => field = value;
        }

        public object NewValue
        {
            get => newValue;
            private set => newValue = value;
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create these arguments.
        /// All three values are set once here and do not change afterward, because the setters are
        /// private.
        /// </summary>
        internal PropertyChangingEventArgs(string propName, FieldRepresentation field, object value)
        {
            this.NewValue = value;
            this.PropertyName = propName;
            this.Field = field;
        }
    }
}
