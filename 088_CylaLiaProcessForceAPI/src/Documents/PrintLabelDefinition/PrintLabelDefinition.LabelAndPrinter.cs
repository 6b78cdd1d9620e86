/*
 * Holds a print label definition's label code, printer code and quantity as properties that notify
 * subscribers of each one's own event when the stored value actually changes. The events' add and
 * remove accessors forward to backing delegate fields, which the setters invoke only while
 * RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;



namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    partial class PrintLabelDefinition:UDOBean,IPrintLabelDefinition
    {
        public event System.EventHandler U_LblCodeChanged
        {
            add { changeHandler6 += value; }
            remove { changeHandler6 -= value; }
        }

        public string U_LblCode
        {
            get => _u_LblCode;
            set
            {
                // String != compares by value, so rewriting the same text, or null over null,
                // stores nothing and raises no event.
                if (_u_LblCode != value)
                {
                    _u_LblCode = value;
                    // With RaiseEvents false the new code is still stored, just silently.
                    if (changeHandler6 != null && RaiseEvents)
                        changeHandler6(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_PrtCodeChanged
        {
            add { changeHandler7 += value; }
            remove { changeHandler7 -= value; }
        }

        public string U_PrtCode
        {
            get => _u_PrtCode;
            set
            {
                if (_u_PrtCode != value)
                {
                    _u_PrtCode = value;
                    if (changeHandler7 != null && RaiseEvents)
                        changeHandler7(this, System.EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler U_QuantityChanged
        {
            add { quantityChanged += value; }
            remove { quantityChanged -= value; }
        }

        public int U_Quantity
        {
            get => _u_Quantity;
            set
            {
                // Example: setting 5 over 5 does nothing; setting 6 stores it and fires
                // U_QuantityChanged.
                if (_u_Quantity != value)
                {
                    _u_Quantity = value;
                    if (quantityChanged != null && RaiseEvents)
                        quantityChanged(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
