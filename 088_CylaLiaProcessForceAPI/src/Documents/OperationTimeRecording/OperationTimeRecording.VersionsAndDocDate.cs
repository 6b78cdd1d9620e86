/*
 * Holds two version strings and a document date, each in a backing field, with a change event per
 * value. Every setter returns early when the new value equals the stored one; otherwise it stores
 * the value and calls the matching delegate, but only when at least one handler is attached and
 * RaiseEvents is true.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecording
{
    internal partial class OperationTimeRecording : ProcessForce.API.Core.UDOBean, IOperationTimeRecording
    {
        /// <summary>
        /// These delegates back the custom event accessors below. Each one stays null until a
        /// handler subscribes, and becomes null again once the last handler is removed.
        /// </summary>
        private EventHandler docDateChangedHandler;
        private EventHandler pfDbVersionChangedHandler;
        private EventHandler pfVersionChangedHandler;

        #region u_pfversion
        public event EventHandler U_PFVersionChanged
        {
            add { pfVersionChangedHandler += value; }
            remove { pfVersionChangedHandler -= value; }
        }

        public string U_PFVersion
        {
            get { return _u_PFVersion; }

            set
            {
                // String == compares text, so assigning identical text, or null over null, raises
                // nothing.
                if (_u_PFVersion == value) return;
                _u_PFVersion = value;
                // When RaiseEvents is false the value still changes, but subscribers get no notice
                // of it.
                if (pfVersionChangedHandler != null && RaiseEvents) { pfVersionChangedHandler(this, EventArgs.Empty); }
            }
        }

        #endregion

        #region u_pfdbversion
        public event EventHandler U_PFDBVersionChanged
        {
            add { pfDbVersionChangedHandler += value; }
            remove { pfDbVersionChangedHandler -= value; }
        }

        public string U_PFDBVersion
        {
            get { return _u_PFDBVersion; }

            set
            {
                if (_u_PFDBVersion == value) return;
                _u_PFDBVersion = value;
                if (pfDbVersionChangedHandler != null && RaiseEvents)
                { pfDbVersionChangedHandler(this, EventArgs.Empty); }
            }
        }

        #endregion

        #region u_docdate
        public event EventHandler U_DocDateChanged
        {
            add { docDateChangedHandler += value; }
            remove { docDateChangedHandler -= value; }
        }

        public DateTime U_DocDate
        {
            get { return _u_DocDate; }

            set
            {
                // DateTime equality compares ticks only, so a value that differs just in Kind
                // counts as equal and is not stored.
                if (_u_DocDate == value) return;
                _u_DocDate = value;
                if (docDateChangedHandler != null && RaiseEvents) { docDateChangedHandler(this, EventArgs.Empty); }
            }
        }

        #endregion

    }
}
