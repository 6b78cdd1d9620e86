/*
 * Stores three line values (an entry number, remarks and an account code) and raises a change
 * event for one of them whenever its setter stores a different value while RaiseEvents is true.
 * Each event uses explicit add and remove accessors over a private delegate field, and the setter
 * invokes that field after the new value is stored.
 */
using System;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : Core.ChildBeans, IOperationTimeRecordingAdjustmentLines
    {
        private EventHandler acctCodeChanged;
        private EventHandler remarksChanged;
        public event EventHandler U_MORDocEntryChanged
        {
            add { morDocEntryChanged += value; }
            remove { morDocEntryChanged -= value; }
        }

        public int U_MORDocEntry
        {
            get { return _u_U_MORDocEntry; }
            set
            {
                // Comparing first means that assigning the same number again, such as 5 over 5,
                // neither stores it nor raises U_MORDocEntryChanged.
                if (_u_U_MORDocEntry != value)
                {
                    _u_U_MORDocEntry = value;
                    // When RaiseEvents is false, the value still changes but no handler is called.
                    if (morDocEntryChanged != null && RaiseEvents)
                        morDocEntryChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_RemarksChanged
        {
            add { remarksChanged += value; }
            remove { remarksChanged -= value; }
        }

        public string U_Remarks
        {
            get { return _u_Remarks; }
            set
            {
                // String inequality compares contents, so equal text held in a different string
                // instance raises no event.
                if (_u_Remarks != value)
                {
                    _u_Remarks = value;
                    if (remarksChanged != null && RaiseEvents)
                        remarksChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public event EventHandler U_AcctCodeChanged
        {
            add { acctCodeChanged += value; }
            remove { acctCodeChanged -= value; }
        }

        public string U_AcctCode
        {
            get { return _u_acctCode; }
            set
            {
                // A null or empty code clears the account code like any other change.
                if (_u_acctCode != value)
                {
                    _u_acctCode = value;
                    if (acctCodeChanged != null && RaiseEvents)
                        acctCodeChanged(this, System.EventArgs.Empty);
                }
            }
        }
    }
}
