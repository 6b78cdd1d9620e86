/*
 * Stores a nutrient's code and name, raising CodeChanged or NameChanged when a setter actually
 * changes the value and RaiseEvents allows it.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class Nutrient : CylaLia.ProcessForce.API.Core.UDOBean, INutrient
    {
        private int _docEntry;
        private int _logInst;
        private int _userSign;

        /// <inheritdoc/>
        public event EventHandler CodeChanged;

        /// <inheritdoc/>
        public string Code
        {
            get { return _code; }
            set
            {
                // Strings compare by value, so assigning an equal string stores nothing and raises
                // no event.
                if (_code != value)
                {
                    _code = value;
                    // The handler runs after the field is updated, so subscribers reading Code see
                    // the new value.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, new EventArgs());
                }
            }
        }

        /// <inheritdoc/>
        public event EventHandler NameChanged;

        /// <inheritdoc/>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    // As with Code, the event is skipped when RaiseEvents is false or nothing
                    // subscribes.
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, new EventArgs());
                }
            }
        }
    }
}
