/*
 * Adds three change-notifying properties to the partial Operation class: two integers and a
 * string. Each setter stores a new value only when it differs from the current one. It then
 * invokes that property's handlers with empty event args, but only if handlers are attached and
 * RaiseEvents is true. The explicit event accessors add to and remove from the same handler fields
 * the setters invoke.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    using CylaLia.Core.DI.Attributes;

    internal partial class Operation : UDOBean, IUIOperation
    {
        #region LogInst

        public event EventHandler LogInstChanged
        {
            add { logInstChangedHandlers += value; }
            remove { logInstChangedHandlers -= value; }
        }

        public int LogInst
        {
            get => _logInst;
            set
            {
                // Equal assignments return early, so handlers see only real changes: with events
                // on, setting 5 twice notifies once.
                if (_logInst == value) return;

                _logInst = value;
                if (logInstChangedHandlers != null && RaiseEvents)
                    logInstChangedHandlers.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion LogInst

        #region UserSign

        public event EventHandler UserSignChanged
        {
            add { userSignChangedHandlers += value; }
            remove { userSignChangedHandlers -= value; }
        }

        public int UserSign
        {
            get => _userSign;
            set
            {
                if (_userSign == value) return;

                _userSign = value;
                if (userSignChangedHandlers != null && RaiseEvents)
                    userSignChangedHandlers.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion UserSign

        #region Transfered

        public event EventHandler TransferedChanged
        {
            add { transferedChangedHandlers += value; }
            remove { transferedChangedHandlers -= value; }
        }

        public string Transfered
        {
            get => _transfered;
            set
            {
                // String == compares contents, so assigning an equal string from another source
                // raises no event, and null equals only null.
                if (_transfered == value) return;

                _transfered = value;
                if (transferedChangedHandlers != null && RaiseEvents)
                    transferedChangedHandlers.Invoke(this, EventArgs.Empty);
            }
        }

        #endregion Transfered
    }
}
