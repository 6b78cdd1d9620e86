/*
 * Stores the machine code and the default flag as string properties and notifies subscribers only
 * when a value actually changes and RaiseEvents is true. A registered BeforeMachineCodeChanged
 * handler can veto a machine code change before it is stored, while a change to the default flag
 * also sets NeedUpdate.
 */
using CylaLia.ProcessForce.API.Core;
using System;
using System.Dynamic;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class OperationResources : ChildBeans, IOperationResources
    {
        private ChildBeans.BeforeFieldChangedDelegate beforeFieldChangedDelegate;
        /// <summary>
        /// Holds the U_MachineCodeChanged subscribers, and queueTimeUpdatedHandler holds the
        /// U_IsDefaultChanged subscribers; neither is called when RaiseEvents is false.
        /// </summary>
        private EventHandler queueTimeChangedHandler;
        private EventHandler queueTimeUpdatedHandler;
        public event ChildBeans.BeforeFieldChangedDelegate BeforeMachineCodeChanged
        {
            add { beforeFieldChangedDelegate += value; }
            remove { beforeFieldChangedDelegate -= value; }
        }

        public event EventHandler U_MachineCodeChanged
        {
            add { queueTimeChangedHandler += value; }
            remove { queueTimeChangedHandler -= value; }
        }

        public string U_MachineCode
        {
            get
            {
                return
                    _u_MachineCode;
            }
            set
            {
                if (_u_MachineCode != value)
                {
                    if (beforeFieldChangedDelegate != null && RaiseEvents)
                    {
                        bool isSet;
                        // The handler sees the new value before it is stored; if it sets isSet to
                        // true, the setter returns without storing the value or raising
                        // U_MachineCodeChanged.
                        beforeFieldChangedDelegate(value, out isSet);
                        if (isSet)
                            return;
                    }
                    _u_MachineCode = value;
                    if (queueTimeChangedHandler != null && RaiseEvents)
                        queueTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_IsDefaultChanged
        {
            add { queueTimeUpdatedHandler += value; }
            remove { queueTimeUpdatedHandler -= value; }
        }

        public string U_IsDefault
        {
            get
            {
                return
                    _u_IsDefault;
            }
            set
            {
                if (_u_IsDefault != value)
                {
                    _u_IsDefault = value;
                    // Unlike U_MachineCode, this marks the object for update; with RaiseEvents
                    // false the value still changes, but NeedUpdate is left as it was.
                    if (RaiseEvents)
                        NeedUpdate = true;
                    if (queueTimeUpdatedHandler != null && RaiseEvents)
                        queueTimeUpdatedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
