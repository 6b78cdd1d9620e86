/*
 * Holds three properties on the ingredient classification type: LogInst, UserSign and Transfered,
 * each with a matching change event. The three setters follow the same pattern: they store the
 * value and raise the event only when the value differs, a handler is subscribed and RaiseEvents
 * is true.
 */
using System;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientClassificationType : UDOBean, IIngredientClassificationType
    {
        public event EventHandler LogInstChanged
        {
            // Forwards to a delegate field so the setter can check for subscribers and invoke them
            // directly.
            add { logInstChangedHandler += value; }
            remove { logInstChangedHandler -= value; }
        }

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Assigning the current value, such as 5 over 5, changes nothing and raises no
                // event.
                if (_logInst != value)
                {
                    _logInst = value;
                    // With RaiseEvents false the value is still stored but no event fires.
                    if (logInstChangedHandler != null && RaiseEvents)
                    {
                        logInstChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add { userSignChangedHandler += value; }
            remove { userSignChangedHandler -= value; }
        }

        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (userSignChangedHandler != null && RaiseEvents)
                    {
                        userSignChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add { transferedChangedHandler += value; }
            remove { transferedChangedHandler -= value; }
        }

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String inequality compares contents, so an equal string raises nothing, while
                // null to empty counts as a change.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedChangedHandler != null && RaiseEvents)
                    {
                        transferedChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
