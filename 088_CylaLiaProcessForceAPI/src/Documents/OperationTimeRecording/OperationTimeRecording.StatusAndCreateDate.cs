/*
 * Holds three properties of the record: Status, CreateDate and CreateTime. Each one raises its own
 * change event. A setter stores a new value only when it differs from the current one. It then
 * calls the matching handler if any subscriber is attached and RaiseEvents is true.
 */
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Exceptions;
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording : UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// These delegates collect the subscribers added through the explicit event accessors
        /// below; a null field means nobody is subscribed.
        /// </summary>
        private EventHandler createDateHandler;
        private EventHandler createTimeHandler;
        private EventHandler statusHandler;
        #region Status
        public event EventHandler StatusChanged
        {
            add { statusHandler += value; }
            remove { statusHandler -= value; }
        }
        public string Status
        {
            get { return _status; }
            set
            {
                // Assigning an equal string is a no-op, so no event fires.
                if (_status != value)
                {
                    _status = value;
                    // The handler runs after the field is updated, so subscribers read the new
                    // value; with RaiseEvents false the value still changes, just silently.
                    if (statusHandler != null && RaiseEvents)
                        statusHandler(this, System.EventArgs.Empty);
                }
            }
        }
        #endregion

        #region Create Date
        public event EventHandler CreateDateChanged
        {
            add { createDateHandler += value; }
            remove { createDateHandler -= value; }
        }
        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                // DateTime equality compares ticks and ignores Kind, so switching only the Kind
                // raises no event.
                if (_createDate != value)
                {
                    _createDate = value;
                    if (createDateHandler != null && RaiseEvents)
                        createDateHandler(this, System.EventArgs.Empty);
                }
            }
        }

        #endregion

        #region Create Time
        public event EventHandler CreateTimeChanged
        {
            add { createTimeHandler += value; }
            remove { createTimeHandler -= value; }
        }
        [TimeType()]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                if (_createTime != value)
                {
                    _createTime = value;
                    if (createTimeHandler != null && RaiseEvents)
                        createTimeHandler(this, System.EventArgs.Empty);
                }
            }
        }
        #endregion

    }
}
