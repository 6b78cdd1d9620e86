/*
 * Keeps three string values, each exposed as a property paired with a change event whose handlers
 * live in a numbered spareEventHandler field. Each setter stores the new value first and only then
 * notifies subscribers, so handlers that read the property see the updated value. Whether
 * notification happens also depends on the base class's RaiseEvents flag.
 */
using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI;


namespace CylaLia.ProcessForce.API.Documents.ItemClassification
{
    internal partial class ItemClassification : UDOBean, IItemClassification
    {
        /// <summary>
        /// Adding the same handler twice stores it twice, so it runs twice per change.
        /// </summary>
        public event System.EventHandler U_ClsNameChanged
        {
            add { this.spareEventHandler13 += value; }
            remove { this.spareEventHandler13 -= value; }
        }

        public string U_ClsName
        {
            get
            { return this._u_ClsName; }
            set
            {
                // String inequality is ordinal and case-sensitive: "A" to "a" counts as a change,
                // and null versus "" also differs, but reassigning an equal string does nothing.
                if (this._u_ClsName != value)
                {
                    this._u_ClsName = value;
                    // When RaiseEvents is false the value still changes, but no handler is told
                    // about it.
                    if (this.spareEventHandler13 != null && base.RaiseEvents)
                        this.spareEventHandler13(this, System.EventArgs.Empty);


                }
            }
        }

        public event System.EventHandler U_GrpCodeChanged
        {
            add { this.spareEventHandler14 += value; }
            remove { this.spareEventHandler14 -= value; }
        }

        /// <summary>
        /// Follows the same pattern as U_ClsName, notifying U_GrpCodeChanged subscribers through
        /// spareEventHandler14.
        /// </summary>
        public string U_GrpCode
        {
            get
            { return this._u_GrpCode; }
            set
            {
                if (this._u_GrpCode != value)
                {
                    this._u_GrpCode = value;
                    if (this.spareEventHandler14 != null && base.RaiseEvents)
                        this.spareEventHandler14(this, System.EventArgs.Empty);


                }
            }
        }

        public event System.EventHandler U_RemarksChanged
        {
            add { this.spareEventHandler15 += value; }
            remove { this.spareEventHandler15 -= value; }
        }

        /// <summary>
        /// Follows the same pattern again, notifying U_RemarksChanged subscribers through
        /// spareEventHandler15.
        /// </summary>
        public string U_Remarks
        {
            get
            { return this._u_Remarks; }
            set
            {
                if (this._u_Remarks != value)
                {
                    this._u_Remarks = value;
                    if (this.spareEventHandler15 != null && base.RaiseEvents)
                        this.spareEventHandler15(this, System.EventArgs.Empty);


                }
            }
        }

    }

}
