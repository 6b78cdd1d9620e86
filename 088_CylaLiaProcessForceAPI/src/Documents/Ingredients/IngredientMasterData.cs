/*
 * Holds an ingredient master record as a UDOBean with change-notifying Code and Name properties.
 * Each setter stores a new value only when it differs from the current one, then raises its
 * matching event. While the inherited RaiseEvents flag is false, values still change but no
 * handler fires.
 */
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using System;

namespace CylaLia.ProcessForce.API.Documents.Ingredients
{
    [RequireLicence(RequiredLicenceType.ProcessForce)]
    partial class IngredientMasterData : UDOBean, IIngredientMasterData
    {
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler objectChangedHandler;
        private int _logInst;
        private EventHandler logInstChangedHandler;
        private int _userSign;
        private EventHandler reservedEventHandler5;
        private EventHandler reservedEventHandler6;
        private EventHandler createDateChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler reservedEventHandler9;
        private EventHandler reservedEventHandler10;
        private EventHandler dataSourceChangedHandlers;
        private EventHandler reservedEventHandler12;
        private EventHandler reservedEventHandler13;
        private EventHandler reservedEventHandler14;
        private EventHandler reservedEventHandler15;
        private EventHandler reservedEventHandler16;
        private EventHandler reservedEventHandler17;
        private EventHandler reservedEventHandler18;
        private EventHandler reservedEventHandler19;
        private IIngredientCategory _igdCategory;

        public string Code
        {
            get { return _code; }
            set
            {
                // String != compares text by value, so assigning "ABC" over "ABC", or null over
                // null, changes nothing and raises no event.
                if (_code != value)
                {
                    _code = value;
                    // The null check skips the call when no handler is subscribed. The event fires
                    // after the field is written, so handlers that read Code see the new value.
                    if (CodeChanged != null && RaiseEvents)
                        CodeChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler CodeChanged;
        public event EventHandler NameChanged;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    // As with Code, the field is written before NameChanged fires, and nothing
                    // happens when the value is unchanged.
                    _name = value;
                    if (NameChanged != null && RaiseEvents)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
