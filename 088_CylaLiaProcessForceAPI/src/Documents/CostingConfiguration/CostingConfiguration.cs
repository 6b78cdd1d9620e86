/*
 * Holds the code and name of a costing configuration object and notifies subscribers when either
 * changes. Each property setter compares the new value with the stored one, stores it only when
 * they differ, and then raises the matching event if a handler is attached and RaiseEvents is
 * true. Assigning the same value twice therefore fires nothing. The event accessors add and remove
 * delegates on private handler fields, and the setters read those same fields.
 */
using System;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.CostingConfiguration
{
    [RequireLicence(RequiredLicenceType.Light)]
    internal partial class CostingConfiguration : UDOBean, ICostingConfiguration
    {
        /// <summary>
        /// These are delegate chains backing the events. A null field means no subscribers, which
        /// the setters check before invoking.
        /// </summary>
        private EventHandler codeChangedHandler;
        private EventHandler nameChangedHandler;
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler objectChangedHandler;
        private int _logInst;
        private EventHandler logInstChanged;
        private int _userSign;
        private EventHandler spareHandlerFive;
        private EventHandler spareHandlerSix;
        private EventHandler createDateChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler spareHandlerNine;
        private EventHandler spareHandlerTen;
        private EventHandler dataSourceChangedHandlers;
        private EventHandler spareHandlerTwelve;
        private EventHandler spareHandlerThirteen;
        private EventHandler spareHandlerFourteen;
        private EventHandler spareHandlerFifteen;
        private EventHandler spareHandlerSixteen;
        private EventHandler spareHandlerSeventeen;
        private EventHandler spareHandlerEighteen;

        public event EventHandler CodeChanged
        {
            add { codeChangedHandler += value; }
            remove { codeChangedHandler -= value; }
        }

        public string Code
        {
            get => _code;
            set
            {
                // String != compares by value, so an equal string from another source fires no
                // event, and null replaced by null also counts as no change.
                if (_code != value) 
                {
                    _code = value;
                    // When RaiseEvents is false, the event is suppressed, but the new value is
                    // still stored.
                    if (codeChangedHandler != null && RaiseEvents)
                    {
                        codeChangedHandler.Invoke(this, EventArgs.Empty);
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
            get => _name;
            set
            {
                if (_name != value) 
                {
                    _name = value;
                    if (nameChangedHandler != null && RaiseEvents)
                    {
                        nameChangedHandler.Invoke(this, EventArgs.Empty);
                    }
                }
            }
        }
    }
}
