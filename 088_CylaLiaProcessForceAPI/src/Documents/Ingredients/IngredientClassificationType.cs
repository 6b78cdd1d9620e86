/*
 * Holds a record's Code and Name as change-notifying properties, with subscribers attached through
 * custom event accessors that combine delegates into private handler fields. Each setter stores a
 * value only when it differs from the current one, then calls the matching handler with empty
 * arguments, but only when RaiseEvents is true.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    internal partial class IngredientClassificationType : UDOBean, IIngredientClassificationType
    {
        /// <summary>
        /// Each handler field holds the combined delegate list for one event and stays null until
        /// something subscribes.
        /// </summary>
        private EventHandler codeChangedHandler;
        private EventHandler nameChangedHandler;
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler objectChangedHandler;
        private int _logInst;
        private EventHandler logInstChangedHandler;
        private int _userSign;
        private EventHandler userSignChangedHandler;
        private EventHandler transferedChangedHandler;
        private EventHandler createDateChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler updateDateChangedHandler;
        private EventHandler updateTimeChangedHandler;
        private EventHandler dataSourceChangedHandler;
        private EventHandler uPFVersionChangedHandler;

        public event EventHandler CodeChanged
        {
            add { codeChangedHandler += value; }
            remove { codeChangedHandler -= value; }
        }

        public string Code
        {
            get { return _code; }
            set
            {
                // String inequality compares text, so assigning "A" when Code is already "A"
                // stores nothing and raises no event.
                if (this._code != value)
                {
                    _code = value;
                    // The null check skips the call when nobody subscribed; with RaiseEvents false
                    // the new value is still kept, only the notification is suppressed.
                    if (codeChangedHandler != null && RaiseEvents)
                    {
                        codeChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }

        public event EventHandler NameChanged
        {
            add { nameChangedHandler += value; }
            remove { nameChangedHandler -= value; }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // Same rule as Code: an unchanged Name raises nothing.
                if (this._name != value)
                {
                    _name = value;
                    if (nameChangedHandler != null && RaiseEvents)
                    {
                        nameChangedHandler(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
