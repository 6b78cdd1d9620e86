/*
 * Gives the print label definition three properties, DocEntry, Canceled and Object, each with an
 * event that fires when its value changes. Subscribers are kept in private delegate fields through
 * custom add and remove accessors. Each setter stores the value only when it differs, then invokes
 * that delegate if a handler is attached and RaiseEvents is true, so handlers see the new value.
 */
using System;
using CylaLia.ProcessForce.API;

using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    internal partial class PrintLabelDefinition : UDOBean, IPrintLabelDefinition
    {
        public event EventHandler DocEntryChanged
        {
            add { docEntryChanged += value; }
            remove { docEntryChanged -= value; }
        }

        public event EventHandler CanceledChanged
        {
            add { canceledChangedHandlers += value; }
            remove { canceledChangedHandlers -= value; }
        }

        /// <summary>
        /// Handlers added here go into docEntryValidated, the delegate the Object setter invokes,
        /// not the DocEntry setter.
        /// </summary>
        public event EventHandler ObjectChanged
        {
            add { docEntryValidated += value; }
            remove { docEntryValidated -= value; }
        }

        public int DocEntry
        {
            get { return _docEntry; }
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    if (docEntryChanged != null && this.RaiseEvents)
                    {
                        docEntryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public string Canceled
        {
            get { return _canceled; }
            set
            {
                // String != compares contents, so assigning an equal string, or null over null,
                // raises nothing; with RaiseEvents false the value still changes silently.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (canceledChangedHandlers != null && RaiseEvents)
                    {
                        canceledChangedHandlers(this, EventArgs.Empty);
                    }
                }
            }
        }

        public string Object
        {
            get { return _object; }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (docEntryValidated != null && RaiseEvents)
                    {
                        docEntryValidated(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
