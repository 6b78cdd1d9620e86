/*
 * Holds three properties, Object, LogInst and U_Remarks, each storing a new value only when it
 * differs from the current one. When RaiseEvents is true, a change also sets NeedUpdate and raises
 * that property's change event. Each event keeps its subscribers in its own delegate field, which
 * CombineHandler and RemoveHandler update with a compare-and-swap loop so that concurrent
 * subscribe and unsubscribe calls don't overwrite each other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class OperationResources : Core.ChildBeans, IOperationResources, Core.IUDOChildBean, IEnumerable<IOperationResources>, IEnumerable
    {
        /// <summary>
        /// Subscribers of ObjectChanged; null while nobody is subscribed.
        /// </summary>
        private EventHandler logInstChangedHandler;
        /// <summary>
        /// Subscribers of LogInstChanged.
        /// </summary>
        private EventHandler logInstChangedHandler2;
        /// <summary>
        /// Subscribers of U_RemarksChanged.
        /// </summary>
        private EventHandler oprRscCodeBeforeHandler;
        /// <summary>
        /// Builds the combined delegate from a snapshot and stores it only if the field still holds
        /// that snapshot; otherwise CompareExchange returns the newer value and the loop retries.
        /// For example, if two threads add A and B to an empty field, one stores A, and the other
        /// sees A and retries, which yields A+B.
        /// </summary>
        private static void CombineHandler(ref EventHandler field, EventHandler value)
        {
            EventHandler current = field;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Works like CombineHandler; Delegate.Remove gives null once the last subscriber is gone.
        /// </summary>
        private static void RemoveHandler(ref EventHandler field, EventHandler value)
        {
            EventHandler current = field;
            EventHandler previous;
            do
            {
                previous = current;
                EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            }
            while (current != previous);
        }

        public event EventHandler ObjectChanged
        {
            add { CombineHandler(ref logInstChangedHandler, value); }
            remove { RemoveHandler(ref logInstChangedHandler, value); }
        }
        public string Object
        {
            get { return _object; }
            set
            {
                // String equality is used, so assigning an equal string changes nothing and raises
                // nothing.
                if (_object != value)
                {
                    _object = value;
                    // With RaiseEvents false the value still changes, but NeedUpdate is not set
                    // and no event fires.
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((logInstChangedHandler != null) && RaiseEvents)
                    {
                        logInstChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler LogInstChanged
        {
            add { CombineHandler(ref logInstChangedHandler2, value); }
            remove { RemoveHandler(ref logInstChangedHandler2, value); }
        }
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Assigning the same number is ignored, as in the other setters.
                if (_logInst != value)
                {
                    _logInst = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((logInstChangedHandler2 != null) && RaiseEvents)
                    {
                        logInstChangedHandler2(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler U_RemarksChanged
        {
            add { CombineHandler(ref oprRscCodeBeforeHandler, value); }
            remove { RemoveHandler(ref oprRscCodeBeforeHandler, value); }
        }
        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (RaiseEvents)
                    {
                        NeedUpdate = true;
                    }
                    if ((oprRscCodeBeforeHandler != null) && RaiseEvents)
                    {
                        oprRscCodeBeforeHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
