/*
 * Stores three values of the time recording adjustment, LogInst, UserSign and Transfered, each
 * with its own change event. Event accessors add and remove subscribers on a backing delegate
 * field, and each setter stores a new value, then notifies subscribers only when that value
 * differs and RaiseEvents is true.
 */
namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    using CylaLia.ProcessForce.API.Core;
    using System;

    partial class OperationTimeRecordingAdjustment : UDOBean, IOperationTimeRecordingAdjustment
    {
        #region Event handlers
        public event EventHandler LogInstChanged
        {
            add { LogInstChangedHandler += value; }
            remove { LogInstChangedHandler -= value; }
        }
        public int LogInst
        {
            get { return _logInst; }
            set
            {
                // Assigning the current value again does nothing, so setting 5 twice raises at
                // most one event.
                if (_logInst != value)
                {
                    // The field is updated before handlers run, so a handler reading LogInst sees
                    // the new value; with RaiseEvents false the value still changes silently.
                    _logInst = value;
                    if (LogInstChangedHandler != null && RaiseEvents)
                        LogInstChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler UserSignChanged
        {
            add { UserSignChangedHandler += value; }
            remove { UserSignChangedHandler -= value; }
        }
        public int UserSign
        {
            get { return _userSign; }
            set
            {
                if (_userSign != value)
                {
                    _userSign = value;
                    if (UserSignChangedHandler != null && RaiseEvents)
                        UserSignChangedHandler(this, EventArgs.Empty);
                }
            }
        }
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
                // String != compares content, so replacing null with an empty string counts as a
                // change and raises the event.
                if (_transfered != value)
                {
                    _transfered = value;
                    if (transferedChangedHandler != null && RaiseEvents)
                        transferedChangedHandler(this, EventArgs.Empty);
                }
            }
        }
        #endregion
    }
}
