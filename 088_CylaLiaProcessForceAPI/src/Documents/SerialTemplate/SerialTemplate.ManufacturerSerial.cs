/*
 * Adds three manufacturer-serial fields to the serial template. Each field is a property whose
 * setter stores a changed value and then raises its own change event, but only when a handler is
 * subscribed and RaiseEvents is true.
 */
using CylaLia.ProcessForce.API.Core;
using System;
namespace CylaLia.ProcessForce.API.Documents.SerialTemplate
{
    internal partial class SerialTemplate : UDOBean, ISerialTemplate
    {
        /// <summary>
        /// Each delegate holds the subscribers for one property's event: 16 for U_MnfCntr, 17 for
        /// U_MnfTempl and 18 for U_MnfDtFr.
        /// </summary>
        private EventHandler changeHandler16;
        private EventHandler changeHandler17;
        private EventHandler changeHandler18;
        public event EventHandler U_MnfCntrChanged
        {
            add { changeHandler16 += value; }
            remove { changeHandler16 -= value; }
        }

        public int U_MnfCntr
        {
            get { return _u_MnfCntr; }
            set
            {
                // Assigning an equal value does nothing, so setting 5 when the count is already 5
                // raises no event.
                if (_u_MnfCntr != value)
                {
                    _u_MnfCntr = value;
                    // Handlers run synchronously after the field already holds the new value, so
                    // they can read it back.
                    if (changeHandler16 != null && RaiseEvents)
                        changeHandler16(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_MnfTemplChanged
        {
            add { changeHandler17 += value; }
            remove { changeHandler17 -= value; }
        }

        public string U_MnfTempl
        {
            get { return _u_MnfTempl; }
            set
            {
                // String != compares text, so an equal copy raises nothing, while null versus
                // empty counts as a change.
                if (_u_MnfTempl != value)
                {
                    _u_MnfTempl = value;
                    if (changeHandler17 != null && RaiseEvents)
                        changeHandler17(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_MnfDtFrChanged
        {
            add { changeHandler18 += value; }
            remove { changeHandler18 -= value; }
        }

        public string U_MnfDtFr
        {
            get { return _u_MnfDtFr; }
            set
            {
                if (_u_MnfDtFr != value)
                {
                    _u_MnfDtFr = value;
                    if (changeHandler18 != null && RaiseEvents)
                        changeHandler18(this, EventArgs.Empty);
                }
            }
        }
    }
}
