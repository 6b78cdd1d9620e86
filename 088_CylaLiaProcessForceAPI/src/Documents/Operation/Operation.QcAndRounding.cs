/*
 * Holds three change-notifying fields of Operation: a QC active flag and a rounding flag of yes/no
 * type, and a test protocol number string. Each setter stores the value and raises its own event
 * with empty arguments when RaiseEvents is true and a handler is attached. The two flags raise
 * only on an actual change.
 */
#pragma warning disable

using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    using CylaLia.ProcessForce.API.Core;
    using PostSharp.Patterns.Model;
    using PostSharp.Patterns.Diagnostics;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core.DI;
    using System;

    internal partial class Operation : UDOBean, IOperation
    {
        /// <summary>
        /// Delegate chain behind U_QCActiveChanged; it stays null until the first subscriber is
        /// added.
        /// </summary>
        private EventHandler qcActiveChangedHandler;
        private EventHandler roundingChangedHandler;
        private EventHandler testProtocolNoChangedHandler;

        #region U_QCActive

        /// <summary>
        /// Explicit accessors add and remove handlers on the private delegate field, so the setter
        /// can invoke that field directly.
        /// </summary>
        public event EventHandler U_QCActiveChanged
        {
            add { qcActiveChangedHandler += value; }
            remove { qcActiveChangedHandler -= value; }
        }
        /// <summary>
        /// Pairs the codes 1 and 2 with the strings "Y" and "N".
        /// </summary>
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_QCActive
        {
            get { return _u_qcActive; }
            set
            {
                // Assigning the current value again does nothing, so no event fires.
                if (_u_qcActive != value)
                {
                    _u_qcActive = value;
                    // With RaiseEvents false the value still changes, but subscribers are not
                    // notified.
                    if (qcActiveChangedHandler != null && RaiseEvents)
                        qcActiveChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_Rounding

        public event EventHandler U_RoundingChanged
        {
            add { roundingChangedHandler += value; }
            remove { roundingChangedHandler -= value; }
        }
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public CylaLia.ProcessForce.API.Enumerators.YesNoType U_Rounding
        {
            get { return _u_rounding; }
            set
            {
                if (_u_rounding != value)
                {
                    _u_rounding = value;
                    if (roundingChangedHandler != null && RaiseEvents)
                        roundingChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region U_TestProtocolNo

        public event EventHandler U_TestProtocolNoChanged
        {
            add { testProtocolNoChangedHandler += value; }
            remove { testProtocolNoChangedHandler -= value; }
        }
        public string U_TestProtocolNo
        {
            get { return _u_TestProtocolNo; }
            set
            {
                // There is no equality check here, so assigning the same string again, or null,
                // still raises the event.
                _u_TestProtocolNo = value;
                if (testProtocolNoChangedHandler != null && RaiseEvents)
                    testProtocolNoChangedHandler(this, EventArgs.Empty);
            }
        }

        #endregion

    }
}
