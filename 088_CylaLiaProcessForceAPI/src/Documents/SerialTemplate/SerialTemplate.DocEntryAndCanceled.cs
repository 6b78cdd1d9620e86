/*
 * Exposes the document entry, canceled flag and object type of a serial template, each with its
 * own change event. A setter stores a new value and raises that property's event only when the
 * value actually differs and RaiseEvents is true. Assigning an equal value, or setting while
 * RaiseEvents is false, updates nothing observable to subscribers.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        /// <summary>
        /// These delegates collect subscribers added through the custom event accessors below and
        /// remain null until a handler is added.
        /// </summary>
        private System.EventHandler canceledChangedHandler;
        private System.EventHandler changeHandler1;
        private System.EventHandler changeHandler3;
        public event System.EventHandler DocEntryChanged
        {
            add { changeHandler1 += value; }
            remove { changeHandler1 -= value; }
        }

        public int DocEntry
        {
            get =>  _docEntry;  
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (changeHandler1 != null && RaiseEvents) changeHandler1(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler CanceledChanged
        {
            add { canceledChangedHandler += value; }
            remove { canceledChangedHandler -= value; }
        }

        public string Canceled
        {
            get =>  _canceled;  
            set
            {
                // String inequality compares content, so assigning equal text from another string
                // instance fires no event.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChangedHandler != null && RaiseEvents) canceledChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
        public event System.EventHandler ObjectChanged
        {
            add { changeHandler3 += value; }
            remove { changeHandler3 -= value; }
        }

        public string Object
        {
            get =>  _object;  
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (changeHandler3 != null && RaiseEvents) changeHandler3(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
