/*
 * Adds two integer properties and one string property to the item phrase bean, each with its own
 * change event. Each setter stores a differing value and then invokes the delegate field that the
 * matching event's add and remove accessors update.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Documents.ItemPhrase
{
    internal partial class ItemPhrase : UDOBean, IItemPhrase
    {
        public Int32 LogInst
        {
            get { return  this._logInst; }
            set
            {
                 // Writing the current value again does nothing: nothing is stored and no handler
                 // runs, so repeated identical writes send no notifications.
                 if (_logInst != value)
                 {
                     _logInst = value;
                     // Handlers run only while RaiseEvents is true. When it is false, the value
                     // still changes but no handler is invoked.
                     if (dateChangedHandler != null && RaiseEvents)
                     {
                         dateChangedHandler(this, EventArgs.Empty);
                     }
                 }
            }
        }
        public event EventHandler LogInstChanged
        {
            add { dateChangedHandler += value; }
            remove { dateChangedHandler -= value; }
        }

        public Int32 UserSign
        {
            get { return  this._userSign; }
            set
            {
                 if (_userSign != value)
                 {
                     _userSign = value;
                     if (remarksChangedHandler != null && RaiseEvents)
                     {
                         remarksChangedHandler(this, EventArgs.Empty);
                     }
                 }
            }
        }
        public event EventHandler UserSignChanged
        {
            add { remarksChangedHandler += value; }
            remove { remarksChangedHandler -= value; }
        }

        public String Transfered
        {
            get { return  this._transfered; }
            set
            {
                 // String != compares contents, so setting an equal string does nothing, while
                 // changing null to an empty string counts as a change.
                 if (_transfered != value)
                 {
                     _transfered = value;
                     if (flagChangedHandler != null && RaiseEvents)
                     {
                         flagChangedHandler(this, EventArgs.Empty);
                     }
                 }
            }
        }
        public event EventHandler TransferedChanged
        {
            add { flagChangedHandler += value; }
            remove { flagChangedHandler -= value; }
        }


    }
}
