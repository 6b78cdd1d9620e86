/*
 * Stores three values (Object, LogInst, UserSign), each with a matching change event. Every setter
 * follows the same path: compare with the stored field, store the new value, then call the
 * matching handler. The handler is called only when the value actually changed, at least one
 * handler is subscribed and the shared RaiseEvents flag is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    internal partial class Wordbook : UDOBean, IWordbook
    {
        /// <summary>
        /// These delegate fields collect subscribers through the explicit add and remove accessors,
        /// and the setters invoke them directly.
        /// </summary>
        private EventHandler logInstChangedHandler;
        private EventHandler objectChangedHandler;
        private EventHandler userSignChangedHandler;
        public event EventHandler ObjectChanged
        {
            add
            {
                objectChangedHandler += value;
            }
            remove
            {
                objectChangedHandler -= value;
            }
        }

        public string Object
        {
            get
            {
                return _object;
            }
            set
            {
                // String inequality compares by value, so assigning an equal string is a no-op and
                // raises nothing.
                if (this._object != value)
                {
                    this._object = value;
                    // With RaiseEvents false, setting Object from "a" to "b" still stores "b" but
                    // notifies no one.
                    if (objectChangedHandler != null && this.RaiseEvents)
                        objectChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }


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
                // Assigning the current number again, such as 5 over 5, returns without touching
                // the field or firing LogInstChanged.
                if (this._logInst != value)
                {
                    this._logInst = value;
                    if (logInstChangedHandler != null && this.RaiseEvents)
                        logInstChangedHandler(this, EventArgs.Empty);
                }
            }
        }


        public event EventHandler UserSignChanged
        {
            add
            {
                userSignChangedHandler += value;
            }
            remove
            {
                userSignChangedHandler -= value;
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
                if (this._userSign != value)
                {
                    this._userSign = value;
                    // The null check avoids invoking an empty delegate when nobody has subscribed
                    // to UserSignChanged.
                    if (userSignChangedHandler != null && this.RaiseEvents)
                        userSignChangedHandler(this, EventArgs.Empty);
                }
            }
        }


    }
}
