/*
 * Holds three values of a licence plate record, each behind a property whose setter stores the new
 * value and then notifies subscribers through a matching change event. Notification happens only
 * when the value actually differs and RaiseEvents is true, so a change can be written without
 * anything being told about it. Each event's add and remove simply combine or detach delegates on
 * the handler that the setter invokes.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.LicencePlate
{
    internal partial class LicencePlate : UDOBean, ILicencePlate
    {

        #region Properties

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Assigning the current value again does nothing, so handlers fire only on a real
                // change.
                if (_logInst !=value)
                {
                  _logInst = value;
                  // The null check is needed because invoking a handler with no subscribers would
                  // throw.
                  if (logInstChangedHandler != null && this.RaiseEvents)
                    {
                        logInstChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler LogInstChanged
        {
            // Subscribers join one multicast delegate and are called in the order they were added.
            add { logInstChangedHandler += value; }
            remove { logInstChangedHandler -= value; }
        }
       


        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign !=value)
                {
                  _userSign = value;
                  if (userSignChangedHandler != null && this.RaiseEvents)
                    {
                        userSignChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add { userSignChangedHandler += value; }
            remove { userSignChangedHandler -= value; }
        }
       

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String inequality here compares contents, so an equal but distinct string raises
                // nothing, while null to empty counts as a change.
                if (_transfered !=value)
                {
                  _transfered = value;
                  if (transferedChangedHandler != null && this.RaiseEvents)
                    {
                        transferedChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add { transferedChangedHandler += value; }
            remove { transferedChangedHandler -= value; }
        }
       

        #endregion

    }
}
