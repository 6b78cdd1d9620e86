/*
 * Pairs three document properties with change events whose add and remove accessors forward
 * subscribers to backing delegates. Each setter stores a value only when it differs from the
 * current one, then invokes its delegate if RaiseEvents is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostsComparison
{
    internal partial class CostsComparison : UDOBean, ICostsComparison
    {
        public event EventHandler DocEntryChanged
        {
            add => ExtraEventHandler1 += value;
            remove => ExtraEventHandler1 -= value;
        }

        public int DocEntry
        {
            get => _docEntry;
            set
            {
                if (_docEntry != value)
                {
                    _docEntry = value;
                    // With no subscribers, or with RaiseEvents false, the new value is still
                    // stored but no notification is sent.
                    if (ExtraEventHandler1 != null && RaiseEvents)
                        ExtraEventHandler1(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CanceledChanged
        {
            add => aghk += value;
            remove => aghk -= value;
        }

        public string Canceled
        {
            get => _canceled;
            set
            {
                // For strings, != compares contents, so assigning an equal string held in a
                // different instance raises nothing.
                if (_canceled != value)
                {
                    _canceled = value;
                    if (aghk != null && RaiseEvents)
                        aghk(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ObjectChanged
        {
            add => aghl += value;
            remove => aghl -= value;
        }

        public string Object
        {
            get => _object;
            set
            {
                if (_object != value)
                {
                    _object = value;
                    if (aghl != null && RaiseEvents)
                        aghl(this, EventArgs.Empty);
                }
            }

        }


    }
}
