/*
 * Exposes three values, LogInst, UserSign and Transfered, as properties that each pair with a
 * change event. Every setter compares the new value with the stored one and stores it only when it
 * differs. It then calls that property's handler, but only if someone has subscribed and
 * RaiseEvents is on. Explicit add/remove accessors keep subscribers in private delegate fields
 * that the setters read.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    internal partial class Team : UDOBean, ITeam
    {
        /// <summary>
        /// Each field is null until a first subscriber is added, which is why every setter checks
        /// for null before invoking it.
        /// </summary>
        private EventHandler logInstHandler;
        private EventHandler transferedHandler;
        private EventHandler userSignHandler;
        public event EventHandler LogInstChanged
        {
            add
            {
                logInstHandler += value;
            }
            remove
            {
                logInstHandler -= value;
            }
        }
        public int LogInst
        {
            get
            {
                return this._logInst;
            }
            set
            {
                // Assigning the value already held is a no-op: nothing is stored and no event
                // fires.
                if (this._logInst != value)
                {
                    this._logInst = value;
                    // With RaiseEvents off, the field still changes but subscribers are not told,
                    // and this setter does not notify them later.
                    if (logInstHandler != null && RaiseEvents)
                        logInstHandler(this, new EventArgs());
                }
            }
        }
        public event EventHandler UserSignChanged
        {
            add
            {
                userSignHandler += value;
            }
            remove
            {
                userSignHandler -= value;
            }
        }
        public int UserSign
        {
            get
            {
                return this._userSign;
            }
            set
            {
                if (this._userSign != value)
                {
                    this._userSign = value;
                    if (userSignHandler != null && RaiseEvents)
                        userSignHandler(this, new EventArgs());
                }
            }
        }
        public event EventHandler TransferedChanged
        {
            add
            {
                transferedHandler += value;
            }
            remove
            {
                transferedHandler -= value;
            }
        }
        public string Transfered
        {
            get
            {
                return this._transfered;
            }
            set
            {
                // String != compares content, so an equal string in a new instance fires nothing,
                // while null to "" counts as a change.
                if (this._transfered != value)
                {
                    this._transfered = value;
                    if (transferedHandler != null && RaiseEvents)
                        transferedHandler(this, new EventArgs());
                }
            }
        }
    }
}
