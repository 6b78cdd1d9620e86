/*
 * Holds three string fields of the help configuration record: PF version, PF database version and
 * form type. Each field is paired with a change event. Each setter stores only a value that
 * differs from the current one, then notifies that field's subscribers unless RaiseEvents is
 * false.
 */
using System;
using System.Data.Common;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.HelpConfig
{
    internal partial class HelpConfig: UDOBean, IHelpConfig
    {
        /// <summary>
        /// Handlers are combined directly into the delegate field that the U_PFVersion setter
        /// invokes.
        /// </summary>
        public event EventHandler U_PFVersionChanged
        {
            add { handlerSlot13 += value; }
            remove { handlerSlot13 -= value; }
        }
        public string U_PFVersion
        {
            get { return _u_PFVersion; }
            // Assigning an equal value, null included, does nothing. With RaiseEvents false the
            // value is still stored and only the notification is skipped.
            set { if (_u_PFVersion != value) { _u_PFVersion = value; if (handlerSlot13 != null && RaiseEvents) handlerSlot13(this, EventArgs.Empty); } }
        }
        public event EventHandler U_PFDBVersionChanged
        {
            add { handlerSlot14 += value; }
            remove { handlerSlot14 -= value; }
        }
        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }
            set { if (_u_PFDBVersion != value) { _u_PFDBVersion = value; if (handlerSlot14 != null && RaiseEvents) handlerSlot14(this, EventArgs.Empty); } }
        }
        public event EventHandler U_FormTypeChanged
        {
            add { formTypeChangedHandlers += value; }
            remove { formTypeChangedHandlers -= value; }
        }
        public string U_FormType
        {
            get { return _u_FormType; }
            // Subscribers run synchronously after the new value is stored, so they read the
            // updated U_FormType.
            set { if (_u_FormType != value) { _u_FormType = value; if (formTypeChangedHandlers != null && RaiseEvents) formTypeChangedHandlers(this, EventArgs.Empty); } }
        }

    }
}
