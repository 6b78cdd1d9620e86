/*
 * Keeps a reason code's creation date, creation time and update date, and lets callers subscribe
 * to a change event for each. Every setter stores a new value only when it differs from the
 * current one. It then raises that property's event if there are subscribers and RaiseEvents is
 * true. Update time has no matching property here.
 */
using System;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using PostSharp.Patterns.Contracts;
using CylaLia.ProcessForce.API.Exceptions;
namespace CylaLia.ProcessForce.API.Documents.ReasonCode
{
    internal partial class ReasonCode : UDOBean, IReasonCode
    {
        /// <summary>
        /// Delegate fields back the custom event accessors: rxs for CreateDate, rxt for CreateTime
        /// and rxu for UpdateDate.
        /// </summary>
        private EventHandler rxs;
        private EventHandler rxt;
        private EventHandler rxu;
        public event EventHandler CreateDateChanged
        {
            add { rxs += value; }
            remove { rxs -= value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // Setting the same value again returns early, so handlers see only real changes.
                if (_createDate != value)
                {
                    _createDate = value;
                    // When RaiseEvents is false the new date is still stored, but no handler is
                    // notified.
                    if (rxs != null && RaiseEvents) rxs(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add { rxt += value; }
            remove { rxt -= value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (rxt != null && RaiseEvents) rxt(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler UpdateDateChanged
        {
            add { rxu += value; }
            remove { rxu -= value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set
            {
                if (_updateDate != value)
                {
                    _updateDate = value;
                    if (rxu != null && RaiseEvents) rxu(this, EventArgs.Empty);
                }
            }
        }
    }
}
