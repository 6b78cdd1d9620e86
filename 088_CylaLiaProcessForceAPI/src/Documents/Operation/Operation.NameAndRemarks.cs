/*
 * Holds an operation's name, remarks and ignore-yield flag, each exposed as a property that
 * announces changes through its own event. Each setter stores a new value only when it differs
 * from the current one. It then invokes the matching handler, but only if a subscriber exists and
 * RaiseEvents is true. The events' add and remove accessors just combine into, or remove from, the
 * private delegate fields that those setters read.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    internal partial class Operation : UDOBean, IOperation, IUIOperation
    {
        /// <summary>
        /// Backing delegate for U_OprNameChanged. It stays null until a subscriber is added, which
        /// is why the setter checks it before invoking.
        /// </summary>
        private EventHandler oprNameChangedHandler;
        private EventHandler remarksChangedHandler;
        public event EventHandler U_OprNameChanged
        {
            add
            {
                this.oprNameChangedHandler += value;
            }
            remove
            {
                this.oprNameChangedHandler -= value;
            }
        }

        public string U_OprName
        {
            get
            {
                return this._u_OprName;
            }
            set
            {
                // Assigning an equal string (ordinal comparison) neither writes nor fires, so
                // repeated assignments of the same name stay silent.
                if (this._u_OprName != value)
                {
                    this._u_OprName = value;
                    // With RaiseEvents false the new value is still stored, but no subscriber is
                    // told.
                    if (this.oprNameChangedHandler != null && this.RaiseEvents)
                        this.oprNameChangedHandler((object)this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_RemarksChanged
        {
            add
            {
                this.remarksChangedHandler += value;
            }
            remove
            {
                this.remarksChangedHandler -= value;
            }
        }

        public string U_Remarks
        {
            get
            {
                return this._u_Remarks;
            }
            set
            {
                if (this._u_Remarks != value)
                {
                    this._u_Remarks = value;
                    // Same guard as the name setter: the new remarks are kept even when
                    // notification is switched off.
                    if (this.remarksChangedHandler != null && this.RaiseEvents)
                        this.remarksChangedHandler((object)this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_IgnoreYieldChanged
        {
            add
            {
                this.ignoreYieldChangedHandler += value;
            }
            remove
            {
                this.ignoreYieldChangedHandler -= value;
            }
        }

        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_IgnoreYield
        {
            get
            {
                return _u_ignoreYield;
            }
            set
            {
                // Compares enum values, so assigning the YesNoType member already held raises
                // nothing.
                if (_u_ignoreYield != value)
                {
                    _u_ignoreYield = value;
                    if (ignoreYieldChangedHandler != null && this.RaiseEvents)
                        this.ignoreYieldChangedHandler((object)this, EventArgs.Empty);
                }
            }
        }
    }
}
