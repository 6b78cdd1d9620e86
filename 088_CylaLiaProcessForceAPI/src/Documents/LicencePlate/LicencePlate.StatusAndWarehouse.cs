/*
 * Exposes status, group code and warehouse code as string properties, each with its own change
 * event. Each event's accessors add or remove subscribers on a dedicated handler delegate. Each
 * setter stores a new value and invokes that delegate only on a real change while RaiseEvents is
 * true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    internal partial class LicencePlate : UDOBean, ILicencePlate
    {
        /// <summary>
        /// Subscribers go into reservedChangeHandler2, the delegate the U_Status setter invokes.
        /// </summary>
        public event EventHandler U_StatusChanged
        {
            add
            {
                reservedChangeHandler2 += value;
            }
            remove
            {
                reservedChangeHandler2 -= value;
            }
        }

        public string U_Status
        {
            get
            {
                return _u_Status;
            }
            set
            {
                // String inequality compares text, so assigning equal text, or null over null,
                // neither stores nor notifies.
                if (_u_Status != value)
                {
                    // Stored before notifying, so handlers that read U_Status see the new value.
                    _u_Status = value;
                    // With RaiseEvents false the value still changes, just silently.
                    if (reservedChangeHandler2 != null && RaiseEvents)
                        reservedChangeHandler2(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_LplGrpCodeChanged
        {
            add
            {
                reservedChangeHandler3 += value;
            }
            remove
            {
                reservedChangeHandler3 -= value;
            }
        }

        public string U_LplGrpCode
        {
            get
            {
                return _u_LplGrpCode;
            }
            set
            {
                if (_u_LplGrpCode != value)
                {
                    _u_LplGrpCode = value;
                    if (reservedChangeHandler3 != null && RaiseEvents)
                        reservedChangeHandler3(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_WhsCodeChanged
        {
            add
            {
                reservedChangeHandler4 += value;
            }
            remove
            {
                reservedChangeHandler4 -= value;
            }
        }

        public string U_WhsCode
        {
            get
            {
                return _u_WhsCode;
            }
            set
            {
                if (_u_WhsCode != value)
                {
                    _u_WhsCode = value;
                    // Same rule as U_Status, using the warehouse delegate.
                    if (reservedChangeHandler4 != null && RaiseEvents)
                        reservedChangeHandler4(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
