/*
 * Holds an operation record as a licence-gated UDOBean whose Code and Name properties announce
 * their changes. Each setter stores a new value and, when the RaiseEvents flag allows it, calls
 * the delegate behind the matching public event. The private EventHandler fields are the backing
 * stores for those events, so a setter can invoke its subscribers directly.
 */
using System;
using System.Collections.Generic;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.DistributionRules;
using DateTime = System.DateTime;

namespace CylaLia.ProcessForce.API.Documents.Operation
{
    [RequireLicence(RequiredLicenceType.SAPDiAPI)]
    internal partial class Operation : UDOBean, IOperation
    {
        /// <summary>
        /// Backing delegate for CodeChanged; it combines every subscriber added through that event
        /// and is invoked by the Code setter.
        /// </summary>
        private EventHandler codeChanged;
        private EventHandler nameChanged;
        private int _docEntry;
        private EventHandler docEntryChangedHandler;
        private EventHandler canceledChangedHandler;
        private EventHandler objectChangedHandler;
        private int _logInst;
        private EventHandler logInstChangedHandlers;
        private int _userSign;
        private EventHandler userSignChangedHandlers;
        private EventHandler transferedChangedHandlers;
        private EventHandler createDateChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler updateDateChangedHandler;
        private EventHandler updateTimeSubscribers;
        private EventHandler dataSourceSubscribers;
        private EventHandler uOprCodeSubscribers;
        private EventHandler fieldChangedHandler1;
        private EventHandler fieldChangedHandler2;
        private EventHandler fieldChangedHandler3;
        private EventHandler fieldChangedHandler4;
        private EventHandler fieldChangedHandler5;
        private EventHandler fieldChangedHandler6;
        private EventHandler fieldChangedHandler7;
        private EventHandler ignoreYieldChangedHandler;
        private Dictionary<string, IDimensions> dimensionsParams;
        private bool withoutComboboxes;

        /// <summary>
        /// Explicit add and remove accessors keep subscribers in the private field, which the Code
        /// setter invokes with EventArgs.Empty.
        /// </summary>
        public event EventHandler CodeChanged
        {
            add { codeChanged += value; }
            remove { codeChanged -= value; }
        }

        public string Code
        {
            get => _code;
            set
            {
                // String equality compares by value, so assigning the same text, or null over
                // null, stores nothing and raises no event.
                if (_code == value) return;
                _code = value;
                // When RaiseEvents is false the new value is still stored, but subscribers are not
                // told of the change and are not notified later.
                if (RaiseEvents)
                    codeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler NameChanged
        {
            add { nameChanged += value; }
            remove { nameChanged -= value; }
        }

        public string Name
        {
            get => _name;
            set
            {
                // Same rule as Code: an equal value is ignored, and a new one is stored before
                // NameChanged is raised.
                if (_name == value) return;
                _name = value;
                if (RaiseEvents)
                    nameChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
