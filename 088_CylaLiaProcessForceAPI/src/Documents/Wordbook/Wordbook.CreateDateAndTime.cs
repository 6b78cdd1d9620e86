/*
 * Holds the Transfered, CreateDate and CreateTime values of the partial Wordbook class, each with
 * its own change event. Each setter stores a value only when it differs from the current one, then
 * invokes that property's handlers if any are attached and RaiseEvents is true, so assigning an
 * equal value or setting while RaiseEvents is false raises nothing.
 */
using System;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;

namespace CylaLia.ProcessForce.API.Documents.Wordbook
{
    internal partial class Wordbook : UDOBean, IWordbook
    {
        /// <summary>
        /// The explicit add/remove accessors combine into and remove from these delegate fields,
        /// and the setters invoke them directly.
        /// </summary>
        private EventHandler createDateChangedHandler;
        private EventHandler createTimeChangedHandler;
        private EventHandler transferedChangedHandler;
        public event EventHandler TransferedChanged
        {
            add { transferedChangedHandler += value; }
            remove { transferedChangedHandler -= value; }
        }

        public string Transfered
        {
            get { return _transfered; }
            set
            {
                // String != compares contents, so an equal string from another instance counts as
                // unchanged.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedChangedHandler != null && RaiseEvents)
                        transferedChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateDateChanged
        {
            add { createDateChangedHandler += value; }
            remove { createDateChangedHandler -= value; }
        }

        public DateTime CreateDate
        {
            get { return _createDate; }
            set
            {
                if (_createDate != value)
                {
                    _createDate = value;
                    if (createDateChangedHandler != null && RaiseEvents)
                        createDateChangedHandler(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CreateTimeChanged
        {
            add { createTimeChangedHandler += value; }
            remove { createTimeChangedHandler -= value; }
        }

        [TimeType]
        public DateTime CreateTime
        {
            get { return _createTime; }
            set
            {
                // DateTime != compares ticks only, so a value differing only in Kind counts as
                // unchanged.
                if (_createTime != value)
                {
                    _createTime = value;
                    if (createTimeChangedHandler != null && RaiseEvents)
                        createTimeChangedHandler(this, EventArgs.Empty);
                }
            }
        }
    }
}
