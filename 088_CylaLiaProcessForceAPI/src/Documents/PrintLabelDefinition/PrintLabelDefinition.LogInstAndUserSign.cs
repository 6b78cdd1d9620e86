/*
 * Holds three change-notifying values of a print label definition: two integers and one string,
 * each paired with its own event. A setter stores a new value only when it differs from the
 * current one. It then fires the matching event with empty arguments only if a handler is attached
 * and RaiseEvents is true, so assigning an equal value notifies nobody.
 */
using System;
using CylaLia.ProcessForce.API.Core;

using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
	internal partial class PrintLabelDefinition : UDOBean, IPrintLabelDefinition 
	{

        /// <summary>
        /// Custom accessors forward subscriptions to a private delegate field, which the setter
        /// invokes directly.
        /// </summary>
        public event EventHandler LogInstChanged
        {
            add
            {
                logInstChanged += value;
            }
            remove
            {
                logInstChanged -= value;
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
                if (_logInst != value)
                {
                    _logInst = value;
                    // The null check skips invoking an event with no subscribers; the new value
                    // stays stored even when no event fires.
                    if (null != this.logInstChanged && RaiseEvents)
                    {
                        logInstChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add
            {
                userSignChanged += value;
            }
            remove
            {
                userSignChanged -= value;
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
                if (_userSign != value)
                {
                    _userSign = value;
                    if (null != this.userSignChanged && RaiseEvents)
                    {
                        userSignChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add
            {
                transferedChangedHandler += value;
            }
            remove
            {
                transferedChangedHandler -= value;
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
                // String inequality compares contents, so setting "Y" twice raises once, while
                // switching between null and any text counts as a change.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (null != this.transferedChangedHandler && RaiseEvents)
                    {
                        transferedChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }


    }
}
