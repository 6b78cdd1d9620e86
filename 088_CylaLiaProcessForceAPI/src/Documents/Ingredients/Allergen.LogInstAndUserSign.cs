/*
 * Holds three allergen values, LogInst, UserSign and Transfered, each with its own change event. A
 * setter stores the value and raises that event only when the value differs and RaiseEvents is
 * true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
	internal partial class Allergen : UDOBean, IAllergen, IUDOBean, IDisposable
	{
        /// <summary>
        /// Backing delegate for UserSignChanged: its add and remove accessors combine handlers
        /// here, and the UserSign setter invokes it.
        /// </summary>
        private EventHandler unusedHandler5;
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
        public Int32 LogInst
        {
            get
            {
                return _logInst;

            }
            set
            {
                // Assigning the current value again does nothing, so no event fires; setting 5
                // while LogInst is already 5 leaves subscribers silent.
                if (_logInst != value)
                {
                    _logInst = value;
                    // While RaiseEvents is false the new value is still stored, but no event is
                    // raised.
                    if (logInstChangedHandler != null && RaiseEvents) 
                        logInstChangedHandler(this, EventArgs.Empty); 
                }
            }
        }
        
        public event EventHandler UserSignChanged
        {
            add
            {
                unusedHandler5 += value;
            }
            remove
            {
                unusedHandler5 -= value;
            }
        }
        public Int32 UserSign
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
                    if (unusedHandler5 != null && RaiseEvents) 
                        unusedHandler5(this, EventArgs.Empty); 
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
        public String Transfered
        {
            get
            {
                return _transfered;

            }
            set
            {
                // Strings are compared by value, so a change between null and an empty string
                // still counts and raises the event.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedChangedHandler != null && RaiseEvents) 
                        transferedChangedHandler(this, EventArgs.Empty); 
                }
            }
        }
	}
}
