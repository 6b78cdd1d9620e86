/*
 * Holds an allergen record's Code and Name as change-notifying properties on a UDOBean, and the
 * class requires a user licence. Each setter stores a new value only when it differs from the
 * current one; then, if RaiseEvents is set, it fires that property's own changed event, so
 * listeners hear only of real changes.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [RequireLicence(RequiredLicenceType.USER)]
    internal partial class Allergen : UDOBean, IAllergen
    {
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler objectChangedHandler;
        private int _logInst;
        private EventHandler logInstChangedHandler;
        private int _userSign;
        private EventHandler transferedChangedHandler;
        private EventHandler createDateHandlers;
        private EventHandler createTimeHandlers;
        private EventHandler dataSourceHandlers;
        private EventHandler uPFVersionHandlers;

        public event EventHandler CodeChanged;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // String equality compares contents, so assigning an equal string returns early
                // and raises no event.
                if (_code == value) return;
                _code = value;
                if (RaiseEvents)
                    CodeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler NameChanged;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name == value) return;
                _name = value;
                // With RaiseEvents off, the name is still stored but NameChanged stays silent.
                if (RaiseEvents)
                    NameChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
