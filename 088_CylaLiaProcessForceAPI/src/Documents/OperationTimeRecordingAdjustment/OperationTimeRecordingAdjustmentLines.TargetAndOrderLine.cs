/*
 * Adds three user fields to an adjustment line: a target line number and an MOR document and line
 * number. Each setter stores a new value and raises that field's change event, and the events in
 * the second part attach to the same handlers.
 */
using CylaLia.ProcessForce.API.Core;

namespace CylaLia.ProcessForce.API.Documents.OperationTimeRecordingAdjustment
{
    internal partial class OperationTimeRecordingAdjustmentLines : ChildBeans, IOperationTimeRecordingAdjustmentLines, IUDOChildBean, System.Collections.Generic.IEnumerable<IOperationTimeRecordingAdjustmentLines>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Assigning an equal value does nothing. A change is stored before the handler runs, so
        /// handlers read the new value, and it is announced only while RaiseEvents is true.
        /// </summary>
        public int U_TargetLieNum { get { return _u_TargetLieNum; } set { if (_u_TargetLieNum != value) { _u_TargetLieNum = value; if (targetLieNumHandler != null && RaiseEvents) { targetLieNumHandler.Invoke(this, System.EventArgs.Empty); }; } } }

        public string U_MORDocNum { get { return _u_U_MORDocNum; } set { if (_u_U_MORDocNum != value) { _u_U_MORDocNum = value; if (morDocNumHandler != null && RaiseEvents) { morDocNumHandler.Invoke(this, System.EventArgs.Empty); }; } } }

        public int U_MORLineNum { get { return _u_U_MORLineNum; } set { if (_u_U_MORLineNum != value) { _u_U_MORLineNum = value; if (morLineNumHandler != null && RaiseEvents) { morLineNumHandler.Invoke(this, System.EventArgs.Empty); }; } } }
    }

    internal partial class OperationTimeRecordingAdjustmentLines
    {
        /// <summary>
        /// Subscribing here adds to the same handler the setter above invokes.
        /// </summary>
        public event System.EventHandler U_TargetLieNumChanged { add { targetLieNumHandler += value; } remove { targetLieNumHandler -= value; } }

        public event System.EventHandler U_MORDocNumChanged { add { morDocNumHandler += value; } remove { morDocNumHandler -= value; } }

        public event System.EventHandler U_MORLineNumChanged { add { morLineNumHandler += value; } remove { morLineNumHandler -= value; } }
    }
}
