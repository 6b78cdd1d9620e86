/*
 * Exposes a serial template's lot-numbering settings and procedure settings as properties over
 * private backing fields. Each of the three lot properties fires its own change event from its
 * setter, but only when the value really changes and RaiseEvents is true. The two procedure
 * properties only store the new value and notify nobody.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        /// <summary>
        /// Each lot property has its own private delegate. The explicit event accessors below add
        /// and remove handlers on it, and it stays null until a handler is added.
        /// </summary>
        private EventHandler changeHandler19;
        private EventHandler changeHandler20;
        private EventHandler changeHandler21;
        public event EventHandler U_LotCntrChanged
        {
            add { changeHandler19 += value; }
            remove { changeHandler19 -= value; }
        }
        public int U_LotCntr
        {
            get { return lotCntr; }
            set
            {
                // The comparison means that assigning the current value again does nothing; for
                // example, setting 5 when the counter already holds 5 raises no event.
                if (lotCntr != value)
                {
                    lotCntr = value;
                    // Handlers run only when at least one is attached and RaiseEvents is true.
                    // Otherwise the value still changes, silently.
                    if (changeHandler19 != null && RaiseEvents)
                        changeHandler19(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_LotTemplChanged
        {
            add { changeHandler20 += value; }
            remove { changeHandler20 -= value; }
        }
        public string U_LotTempl
        {
            get { return _u_LotTempl; }
            set
            {
                // Strings compare by value, so an equal string raises nothing, while going from
                // null to any non-null string counts as a change.
                if (_u_LotTempl != value)
                {
                    _u_LotTempl = value;
                    if (changeHandler20 != null && RaiseEvents)
                        changeHandler20(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler U_LotDtFrmtChanged
        {
            add { changeHandler21 += value; }
            remove { changeHandler21 -= value; }
        }
        public string U_LotDtFrmt
        {
            get { return lotDtFrmt; }
            set
            {
                if (lotDtFrmt != value)
                {
                    lotDtFrmt = value;
                    if (changeHandler21 != null && RaiseEvents)
                        changeHandler21(this, EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Pairs each YesNoType value with the text Y or N; No is the default.
        /// </summary>
        [EnumType(new int[] { (int)YesNoType.Yes, (int)YesNoType.No }, new string[] { "Y", "N" }, (int)YesNoType.No)]
        public YesNoType U_UseProcedure
        {
            get { return _U_UseProcedure; }
            set
            {
                // Unlike the lot properties, this setter raises no change event.
                if (_U_UseProcedure != value)
                {
                    _U_UseProcedure = value;                    
                }
            }
        }
        public string U_ProcedureName
        {
            get { return _U_ProcedureName; }
            set
            {
                // This setter also raises no event, so a changed procedure name goes unannounced.
                if (_U_ProcedureName != value)
                {
                    _U_ProcedureName = value;                    
                }
            }
        }
    }
}
