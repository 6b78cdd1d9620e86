/*
 * Adds three distribution properties to SerialTemplate, each with its own change event. A setter
 * stores a differing value, then calls that property's handlers with the instance and
 * EventArgs.Empty, but only when handlers exist and RaiseEvents is true.
 */
#region

using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using SAPbobsCOM;
using CylaLia.Core.DI.Attributes;

#endregion

namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        /// <summary>
        /// Each delegate backs one event below, and the event's add and remove accessors combine
        /// subscribers into it.
        /// </summary>
        private EventHandler changeHandler13;
        private EventHandler changeHandler14;
        private EventHandler changeHandler15;
        #region Dist_DtFr

        public event EventHandler U_DistDtFrChanged
        {
            add { changeHandler13 += value; }
            remove { changeHandler13 -= value; }
        }

        public string U_DistDtFr
        {
            get { return (_u_DistDtFr); }
            set
            {
                // Strings compare by value here, so assigning the same text again, or null over
                // null, raises nothing.
                if (_u_DistDtFr != value)
                {
                    _u_DistDtFr = value;
                    // The value is stored before handlers run, so subscribers read the new value;
                    // with RaiseEvents false the change is kept without notice.
                    if (changeHandler13 != null && RaiseEvents)
                        changeHandler13(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Dist_Templ

        public event EventHandler U_DistTemplChanged
        {
            add { changeHandler14 += value; }
            remove { changeHandler14 -= value; }
        }

        public string U_DistTempl
        {
            get { return (_u_DistTempl); }
            set
            {
                if (_u_DistTempl != value)
                {
                    _u_DistTempl = value;
                    if (changeHandler14 != null && RaiseEvents)
                        changeHandler14(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Dist_Cntr

        public event EventHandler U_DistCntrChanged
        {
            add { changeHandler15 += value; }
            remove { changeHandler15 -= value; }
        }

        /// <summary>
        /// For example, setting 5 while the property already holds 5 skips both the store and the
        /// event.
        /// </summary>
        public int U_DistCntr
        {
            get { return (_u_DistCntr); }
            set
            {
                if (_u_DistCntr != value)
                {
                    _u_DistCntr = value;
                    if (changeHandler15 != null && RaiseEvents)
                        changeHandler15(this, EventArgs.Empty);
                }
            }
        }

        #endregion
    }
}
