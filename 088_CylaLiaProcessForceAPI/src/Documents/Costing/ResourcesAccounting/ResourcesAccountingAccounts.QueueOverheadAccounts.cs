/*
 * Stores three string values of a child record in this partial class (U_QueueTFOA, U_QueueTVOA and
 * U_SetupTA), each with a change event backed by the delegate fields agei, agej and agek.
 * Subscribers are added and removed through a compare-and-swap loop. Each setter acts only when
 * the new value differs from the stored one. If RaiseEvents is true, a change sets NeedUpdate and
 * then notifies subscribers; if it is false, the value is still stored but neither the flag nor
 * the event is touched.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.Costing.ResourcesAccounting
{
    internal partial class ResourcesAccountingAccounts : ChildBeans, IResourcesAccountingAccounts, IUDOChildBean, IEnumerable<IResourcesAccountingAccounts>, IEnumerable
    {
        public event EventHandler U_QueueTFOAChanged
        {
            add
            {
                EventHandler a;
                EventHandler b;
                EventHandler c;
                // Combining and storing are separate steps, so CompareExchange writes c only if
                // agei still equals the snapshot b. This keeps a subscription made by another
                // thread in the meantime from being overwritten.
                do
                {
                    a = agei;
                    b = a;
                    c = (EventHandler)Delegate.Combine(b, value);
                    // CompareExchange returns what agei held; if that differs from b, another
                    // change landed first and the loop re-reads and combines again.
                    a = System.Threading.Interlocked.CompareExchange(ref agei, c, b);
                }
                while ((object)a != b);
            }

            // Delegate.Remove yields null once the last handler is gone, and the setter's null
            // check then skips invocation. Removing a handler that was never added leaves the list
            // unchanged.
            remove
            {
                EventHandler a;
                EventHandler b;
                EventHandler c;
                do
                {
                    a = agei;
                    b = a;
                    c = (EventHandler)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref agei, c, b);
                }
                while ((object)a != b);
            }
        }

        public string U_QueueTFOA
        {
            get
            {
                return _u_QueueTFOA;
            }

            set
            {
                // The != comparison on strings is by value, so assigning "A" over "A" does nothing
                // at all, while null to "" counts as a change.
                if (_u_QueueTFOA != value)
                {
                    _u_QueueTFOA = value;
                    // NeedUpdate is set before subscribers run, so a handler already sees the
                    // record marked as changed.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (agei != null && RaiseEvents)
                    {
                        // The sender is this record and EventArgs.Empty carries no old or new
                        // value, so handlers must read the property to see what changed.
                        agei((object)this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap subscription pattern as U_QueueTFOAChanged, but on agej.
        /// </summary>
        public event EventHandler U_QueueTVOAChanged
        {
            add
            {
                EventHandler a;
                EventHandler b;
                EventHandler c;
                do
                {
                    a = agej;
                    b = a;
                    c = (EventHandler)Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref agej, c, b);
                }
                while ((object)a != b);
            }

            remove
            {
                EventHandler a;
                EventHandler b;
                EventHandler c;
                do
                {
                    a = agej;
                    b = a;
                    c = (EventHandler)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref agej, c, b);
                }
                while ((object)a != b);
            }
        }
        public string U_QueueTVOA
        {
            get
            {
                return _u_QueueTVOA;
            }

            set
            {
                // Follows the same rules as U_QueueTFOA: no action on an equal value, and both the
                // flag and agej depend on RaiseEvents.
                if (_u_QueueTVOA != value)
                {
                    _u_QueueTVOA = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (agej != null && RaiseEvents)
                    {
                        agej((object)this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same compare-and-swap subscription pattern, here on agek, which only the
        /// U_SetupTA setter invokes.
        /// </summary>
        public event EventHandler U_SetupTAChanged
        {
            add
            {
                EventHandler a;
                EventHandler b;
                EventHandler c;
                do
                {
                    a = agek;
                    b = a;
                    c = (EventHandler)Delegate.Combine(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref agek, c, b);
                }
                while ((object)a != b);
            }

            remove
            {
                EventHandler a;
                EventHandler b;
                EventHandler c;
                do
                {
                    a = agek;
                    b = a;
                    c = (EventHandler)Delegate.Remove(b, value);
                    a = System.Threading.Interlocked.CompareExchange(ref agek, c, b);
                }
                while ((object)a != b);
            }
        }

        public string U_SetupTA
        {
            get
            {
                return _u_SetupTA;
            }

            set
            {
                // Follows the same rules: an equal value is ignored, and with RaiseEvents false
                // the field changes silently.
                if (_u_SetupTA != value)
                {
                    _u_SetupTA = value;
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (agek != null && RaiseEvents)
                    {
                        agek((object)this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
