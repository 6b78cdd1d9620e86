/*
 * Keeps three batch template values, the log instance, user signature and transfer flag, and
 * raises a change event when a setter stores a new value while RaiseEvents is true; each event's
 * add and remove go to the delegate its property's setter invokes.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using PostSharp;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Documents.BatchTemplate
{
    partial class BatchTemplate : UDOBean, IBatchTemplate
    {
        /// <summary>
        /// Reassigning the current value does nothing, and no handler runs if none is subscribed.
        /// </summary>
        public int LogInst { get { return _logInst; } set { if (_logInst != value) { _logInst = value; if (generateChangedHandlers != null && RaiseEvents) generateChangedHandlers(this, EventArgs.Empty); } } }

        public int UserSign { get { return _userSign; } set { if (_userSign != value) { _userSign = value; if (counterChangedHandlers != null && RaiseEvents) counterChangedHandlers(this, EventArgs.Empty); } } }

        /// <summary>
        /// Strings compare by value here, so an equal string raises nothing.
        /// </summary>
        public string Transfered { get { return _transfered; } set { if (_transfered != value) { _transfered = value; if (suppCounterChangedHandlers != null && RaiseEvents) suppCounterChangedHandlers(this, EventArgs.Empty); } } }

        /// <summary>
        /// Handlers go into generateChangedHandlers, the delegate that LogInst's setter invokes.
        /// </summary>
        public event EventHandler LogInstChanged { add { generateChangedHandlers += value; } remove { generateChangedHandlers -= value; } }

        public event EventHandler UserSignChanged { add { counterChangedHandlers += value; } remove { counterChangedHandlers -= value; } }

        public event EventHandler TransferedChanged { add { suppCounterChangedHandlers += value; } remove { suppCounterChangedHandlers -= value; } }
        
    }
}
