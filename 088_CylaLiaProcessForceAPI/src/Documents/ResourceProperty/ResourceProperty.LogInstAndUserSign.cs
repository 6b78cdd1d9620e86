/*
 * Holds three document fields, LogInst, UserSign and Transfered, each behind a property that
 * stores a new value and then notifies subscribers of its change event. Notification happens only
 * when the value actually differs and the base RaiseEvents flag is on, so setting values with
 * RaiseEvents off updates state silently.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Attributes;

using CylaLia.AppEngine.DataAnnotations;

namespace CylaLia.ProcessForce.API.Documents.ResourceProperty
{
    internal partial class ResourceProperty : UDOBean, IResourceProperty {
        private EventHandler deletedHandler;
        private EventHandler transferedHandler;
        private EventHandler userSignHandler;
        public event EventHandler LogInstChanged
        {
            add { deletedHandler += value; }
            remove { deletedHandler -= value; }
        }
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Comparing first stops repeated assignments from firing the event; setting 5 when
                // the field already holds 5 does nothing.
                if (_logInst != value)
                {
                    _logInst = value;
                    if (deletedHandler != null && RaiseEvents)
                    {
                        deletedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add { userSignHandler += value; }
            remove { userSignHandler -= value; }
        }
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    // The handler runs after the field is written, so subscribers reading UserSign
                    // see the new value.
                    if (userSignHandler != null && RaiseEvents)
                    {
                        userSignHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add { transferedHandler += value; }
            remove { transferedHandler -= value; }
        }
        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String != compares content, so an equal string counts as unchanged, while going
                // from null to any string, even empty, fires the event.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedHandler != null && RaiseEvents)
                    {
                        transferedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
