/*
 * Adds change-notifying properties LogInst, UserSign and Transfered, each paired with an event
 * kept in a private delegate field. A setter stores only a differing value, then raises its event
 * when handlers exist and RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    internal partial class IngredientTemplate : UDOBean, IIngredientTemplate
    {
        /// <summary>
        /// Combined with += and -= by the event accessors below; null while nobody subscribes.
        /// </summary>
        private EventHandler logInstChangedHandler;
        /// <summary>
        /// Holds UserSignChanged subscribers; spareHandler6 holds TransferedChanged subscribers.
        /// </summary>
        private EventHandler spareHandler5;
        private EventHandler spareHandler6;
        #region PUBLIC PROPERTIES

        public event EventHandler LogInstChanged
        {
            add { logInstChangedHandler += value; }
            remove { logInstChangedHandler -= value; }
        }

        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Assigning the current value, such as 5 over 5, neither writes nor notifies.
                if (_logInst != value)
                {
                    _logInst = value;
                    // With RaiseEvents false the value still changes, silently.
                    if (logInstChangedHandler != null && RaiseEvents)
                        logInstChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UserSignChanged
        {
            add { spareHandler5 += value; }
            remove { spareHandler5 -= value; }
        }

        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (spareHandler5 != null && RaiseEvents)
                        spareHandler5(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler TransferedChanged
        {
            add { spareHandler6 += value; }
            remove { spareHandler6 -= value; }
        }

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // Strings compare by value, so an equal string fires nothing, while null to empty
                // counts as a change.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (spareHandler6 != null && RaiseEvents)
                        spareHandler6(this, EventArgs.Empty);
                }
            }
        }
        #endregion PUBLIC PROPERTIES
    }
}
