/*
 * Holds three work registration fields, LogInst, UserSign and Transfered, each behind a property
 * whose setter stores a new value and then notifies subscribers of a paired event. Each event has
 * custom add and remove accessors that keep handlers in a private delegate field. A setter invokes
 * that delegate only when the value actually changes and RaiseEvents is true.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using Sap.Data.Hana;
using System;

namespace CylaLia.ProcessForce.API.Documents.WorkRegistration
{
    internal partial class WorkRegistration : UDOBean, IWorkRegistration
    {
        #region PublicVariables
        /// <summary>
        /// Handlers are combined into logInstChangedHandler, the same delegate the LogInst setter
        /// invokes.
        /// </summary>
        public event EventHandler LogInstChanged
        {
            add
            {
                logInstChangedHandler += value;
            }

            remove
            {
                logInstChangedHandler -= value;
            }
        }

        public int LogInst
        {
            get
            {
                return _logInst;
            }

            set
            {
                // Assigning the current value does nothing, so setting 5 when LogInst is already 5
                // raises no event.
                if (this._logInst != value)
                {
                    this._logInst = value;
                    // The value is stored even while RaiseEvents is false, and only the
                    // notification is skipped; the null check covers the case of no subscribers.
                    if (logInstChangedHandler != null && RaiseEvents)
                    {
                        logInstChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add
            {
                startDateChangedHandler += value;
            }

            remove
            {
                startDateChangedHandler -= value;
            }
        }

        public int UserSign
        {
            get
            {
                return _userSign;
            }

            set
            {
                // Like LogInst, an unchanged value neither stores nor notifies.
                if (this._userSign != value)
                {
                    this._userSign = value;
                    if (startDateChangedHandler != null && RaiseEvents)
                    {
                        startDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add
            {
                endDateChangedHandler += value;
            }

            remove
            {
                endDateChangedHandler -= value;
            }
        }

        public string Transfered
        {
            get
            {
                return _transfered;
            }

            set
            {
                // String != compares contents, so changing null to "Y" counts as a change, while
                // assigning an equal string does not.
                if (this._transfered != value)
                {
                    this._transfered = value;
                    if (endDateChangedHandler != null && RaiseEvents)
                    {
                        endDateChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
        #endregion
    }
}
