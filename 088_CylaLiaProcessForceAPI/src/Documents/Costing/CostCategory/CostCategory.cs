/*
 * Holds a cost category's code, name, document entry, canceled value and object value. DocEntry,
 * Canceled and Object each store a new value only when it differs from the current one, then
 * invoke the matching delegate if it has subscribers and RaiseEvents is true. Code and Name set
 * their fields directly and raise no event. The event accessors at the end attach handlers to the
 * delegates those setters invoke.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Reflection;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    partial class CostCategory : UDOBean, ICostCategory
    {
        #region Properties

        public string Code
        {
            get { return _code; }
            // Unlike the evented properties, assigning here never notifies anyone.
            set { _code = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        #region Docentry
        public int DocEntry
        {
            get
            {
                return _docEntry;
            }
            set
            {
                // Assigning the current value again returns early, so no event fires.
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // When RaiseEvents is false the new value is still stored, but subscribers are
                    // not told.
                    if (docEntryChanged != null && this.RaiseEvents)
                    {
                        docEntryChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion

        #region Canceled
        public string Canceled
        {
            get
            {
                return _canceled;
            }
            set
            {
                // String != compares contents, so an equal string with different identity raises
                // nothing.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (agix != null && this.RaiseEvents)
                    {
                        agix(this, EventArgs.Empty);
                    }
                }
            }
        }

        #endregion

        #region Object
        public string Object
        {
            get
            {
                return _object;
            }
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (agiy != null && this.RaiseEvents)
                    {
                        agiy(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Events
        public event EventHandler DocEntryChanged
        {
            add { docEntryChanged += value; }
            remove { docEntryChanged -= value; }
        }
        public event EventHandler CanceledChanged
        {
            // CanceledChanged handlers are stored in agix, the delegate the Canceled setter
            // invokes.
            add { agix += value; }
            remove { agix -= value; }
        }
        public event EventHandler ObjectChanged
        {
            add { agiy += value; }
            remove { agiy -= value; }
        }
        #endregion
    }
}
