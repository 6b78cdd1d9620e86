/*
 * Holds the remarks, base entry and base type values as properties, each paired with a change
 * event. Each setter stores a new value only when it differs from the current one, and then
 * notifies subscribers only if at least one handler is attached and RaiseEvents is true. All three
 * properties follow the same pattern, so a change to one can be copied to the others.
 */
using CylaLia.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    partial class OperationTimeRecordingAdjustment : CylaLia.ProcessForce.API.Core.UDOBean, CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment.IOperationTimeRecordingAdjustment
    {
        /// <summary>
        /// Custom accessors only add or remove subscribers on the delegate field, so raising the
        /// event happens solely in the setter.
        /// </summary>
        public event EventHandler U_RemarksChanged
        {
            add
            {
                remarksChangedHandler += value;
            }
            remove
            {
                remarksChangedHandler -= value;
            }
        }
        public string U_Remarks
        {
            get
            {
                return _u_Remarks;
            }
            set
            {
                // Strings are compared by value, so assigning identical text raises no event,
                // while null and an empty string count as different.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    // The field is updated first, so handlers read the new value, and with
                    // RaiseEvents false the value still changes silently.
                    if (this.remarksChangedHandler != null && this.RaiseEvents) remarksChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_BaseEntryChanged
        {
            add
            {
                baseEntryChangedHandler += value;
            }
            remove
            {
                baseEntryChangedHandler -= value;
            }
        }
        public int U_BaseEntry
        {
            get
            {
                return _u_BaseEntry;
            }
            set
            {
                // Reassigning the same number, such as 5 over 5, leaves the value alone and raises
                // nothing.
                if (_u_BaseEntry != value)
                {
                    _u_BaseEntry = value;
                    if (this.baseEntryChangedHandler != null && this.RaiseEvents) baseEntryChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_BaseTypeChanged
        {
            add
            {
                baseTypeChangedHandler += value;
            }
            remove
            {
                baseTypeChangedHandler -= value;
            }
        }
        public string U_BaseType
        {
            get
            {
                return _u_BaseType;
            }
            set
            {
                if (_u_BaseType != value)
                {
                    _u_BaseType = value;
                    // The same check as for remarks applies, so only a real change of text reaches
                    // subscribers.
                    if (this.baseTypeChangedHandler != null && this.RaiseEvents) baseTypeChangedHandler(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
