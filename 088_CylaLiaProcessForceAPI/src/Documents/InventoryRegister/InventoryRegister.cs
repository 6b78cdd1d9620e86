/*
 * Holds three change-notifying properties on an inventory register: a log instance number, a user
 * sign number and a transfer string. Each setter stores a new value only when it differs from the
 * current one. It then notifies that property's own event, but only while RaiseEvents is true, so
 * change notifications can be switched off without blocking the assignment.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;

namespace CylaLia.ProcessForce.API.Documents.InventoryRegister
{
    internal partial class InventoryRegister : UDOBean, IInventoryRegister
    {
        #region Properties

        /// <summary>
        /// Subscribers are added to and removed from a private delegate that the LogInst setter
        /// invokes.
        /// </summary>
        public event EventHandler LogInstChanged
        {
            add { logInstChangedHandler += value; }
            remove { logInstChangedHandler -= value; }
        }
        /// <summary>
        /// Reference to a log instance in a system, eg. Transfer to storage systems (eg. LT)
        /// </summary>
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // An unchanged value returns early, so setting LogInst from 5 to 5 raises no
                // event.
                if (_logInst != value)
                {
                    _logInst = value;
                    // Stored before notifying, so handlers reading LogInst see the new value.
                    if (logInstChangedHandler != null && RaiseEvents) logInstChangedHandler(this, EventArgs.Empty);

                }
            }
        }
        public event EventHandler UserSignChanged
        {
            add { userSignChangedHandler += value; }
            remove { userSignChangedHandler -= value; }
        }
        /// <summary>
        /// System UserSing
        /// </summary>
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (userSignChangedHandler != null && RaiseEvents) userSignChangedHandler(this, EventArgs.Empty);

                }
            }
        }
        public event EventHandler TransferedChanged
        {
            add { transferedChangedHandler += value; }
            remove { transferedChangedHandler -= value; }
        }
        /// <summary>
        /// Logging Transfer Between ProcessForce environments
        /// </summary>
        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String != compares contents, so assigning an equal but separate string raises
                // nothing; null to null also raises nothing.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedChangedHandler != null && RaiseEvents) transferedChangedHandler(this, EventArgs.Empty);

                }
            }
        }
        #endregion
    }
}
