/*
 * Holds a print label definition's Code and Name and tells subscribers when either one changes.
 * Each setter compares the new value with the stored one and assigns it. It then raises the
 * matching event only if a handler is attached and RaiseEvents is true. Assigning the same value
 * again, or assigning while RaiseEvents is false, raises no event.
 */
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core.DI.Attributes;
using System;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Documents.PrintLabelDefinition
{
    [RequireLicence(RequiredLicenceType.Admin)]
    partial class PrintLabelDefinition : UDOBean, IPrintLabelDefinition
    {
        private int _docEntry;
        private EventHandler docEntryChanged;
        private EventHandler canceledChangedHandlers;
        private EventHandler docEntryValidated;
        private int _logInst;
        private EventHandler logInstChanged;
        private int _userSign;
        private EventHandler userSignChanged;
        private EventHandler transferedChangedHandler;
        private EventHandler createDateChangedHandler;
        private EventHandler changeHandler1;
        private EventHandler changeHandler2;
        private EventHandler changeHandler3;
        private EventHandler changeHandler4;
        private EventHandler changeHandler5;
        private EventHandler changeHandler6;
        private EventHandler changeHandler7;
        private int _u_Quantity;
        private EventHandler quantityChanged;
        private int _u_UsrQueryCategory;
        private EventHandler usrQueryCategoryChanged;
        private int _u_UsrQueryIntKey;
        private EventHandler usrQueryIntKeyChanged;
        private EventHandler usrQueryIntKeyChanging;
        private int _u_UsrQueryObjType;
        private EventHandler usrQueryObjTypeChanged;

        public const string ObjectCode = "CT_PF_PrintLblDef";
        public string Code
        {
            get => _code;
            set
            {
                // Strings are compared by value, so setting "A" again after "A" does nothing, and
                // null over null is skipped too.
                if (_code != value)
                {
                    _code = value;
                    // The null check means the event is not invoked when nothing is subscribed.
                    // The new value is already stored even when events are suppressed.
                    if (CodeChanged != null && RaiseEvents)
                    {
                        CodeChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public string Name
        {
            get => _name;
            set
            {
                // Same rule as Code: changing Name from "A" to "B" stores "B" and raises
                // NameChanged once, and setting "B" again raises nothing.
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null && RaiseEvents)
                    {
                        NameChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        public event EventHandler NameChanged;

        public event EventHandler CodeChanged;
    }
}
