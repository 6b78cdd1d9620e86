/*
 * Exposes three team values whose setters store a new value only when it differs from the current
 * one, then raise that property's change event if handlers exist and RaiseEvents is true. Each
 * event keeps its subscribers in its own private delegate field.
 */
using CylaLia.ProcessForce.API.Core;
using System;

namespace CylaLia.ProcessForce.API.Documents.Team
{
    partial class Team : CylaLia.ProcessForce.API.Core.UDOBean, ITeam
    {
        private EventHandler chargehandIdChangedHandler;
        private EventHandler dateChangedHandler;
        private EventHandler nameChangedHandler2;
        /// <summary>
        /// Explicit add/remove accessors keep subscribers in a field the setter can null-check and
        /// invoke.
        /// </summary>
        public event EventHandler U_TeamNameChanged
        {
            add { nameChangedHandler2 += value; }
            remove { nameChangedHandler2 -= value; }
        }
        public string U_TeamName
        {
            get { return _u_TeamName; }
            // String != compares text, so assigning equal text, or null over null, neither stores
            // nor raises anything.
            set { if (_u_TeamName != value) {_u_TeamName = value; if (nameChangedHandler2 != null && RaiseEvents) nameChangedHandler2(this, new EventArgs()); } }
        }
        public event EventHandler U_TeamChargehandIdChanged
        {
            add { chargehandIdChangedHandler += value; }
            remove { chargehandIdChangedHandler -= value; }
        }
        public Int32 U_TeamChargehandId
        {
            get { return _u_TeamChargehandId; }
            // Raised only on a real change: setting 7 over 7 fires nothing.
            set { if (_u_TeamChargehandId != value) {_u_TeamChargehandId = value; if (chargehandIdChangedHandler != null && RaiseEvents) chargehandIdChangedHandler(this, new EventArgs()); } }
        }
        public event EventHandler U_TeamDateChanged
        {
            add { dateChangedHandler += value; }
            remove { dateChangedHandler -= value; }
        }
        public DateTime U_TeamDate
        {
            get { return _u_TeamDate; }
            // DateTime equality ignores Kind, so a value differing only in Kind is not stored.
            set { if (_u_TeamDate != value) {_u_TeamDate = value; if (dateChangedHandler != null && RaiseEvents) dateChangedHandler(this, new EventArgs()); } }
        }
    }
}
