/*
 * Holds an operation resource line as a child record. Its Code and LineId setters ignore an
 * unchanged value; otherwise they store it and, only while RaiseEvents is true, set NeedUpdate and
 * raise the matching changed event.
 */
using System;
using com = CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Core;
namespace CylaLia.ProcessForce.API.Documents.Operation
{
    using PostSharp.Patterns.Diagnostics;

    [Log]
    internal partial class OperationResources : ChildBeans, IOperationResources
    {
        private int _logInst;
        private int _u_OprRscCode;
        private com.RateType _u_SetupRate;
        private com.RateType _u_StockRate;
        private com.RateType _u_QueueRate;
        private com.ResourceType _u_RscType;
        private com.IssueType _u_IssueType;
        private double _u_QueueTime;
        private double _u_SetupTime;
        private double _u_RunTime;
        private double _u_StockTime;
        private com.RateType _u_RunRate;
        private com.YesNoType _u_HasCycles;
        private double _u_CycleCap;

        public event System.EventHandler CodeChanged;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // String comparison is by value, so reassigning the same code, null included,
                // neither marks the record for update nor fires CodeChanged.
                if (_code != value)
                {
                    _code = value;
                    // With RaiseEvents false the new value is stored silently: NeedUpdate keeps
                    // its old value and no event fires.
                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (CodeChanged != null && RaiseEvents) CodeChanged(this, EventArgs.Empty);
                }
            }
        }

        public event System.EventHandler LineIdChanged;

        private int _lineId;
        public int LineId
        {
            get
            {

                return _lineId;
            }
            set
            {
                // Writing 5 over 5 does nothing; writing 6 over 5 stores 6 and, if RaiseEvents,
                // flags the update and raises LineIdChanged.
                if (_lineId != value)
                {
                    _lineId = value;
                    if (RaiseEvents)
                        NeedUpdate = true;

                    if (LineIdChanged != null && RaiseEvents) LineIdChanged(this, EventArgs.Empty);
                }
            }
        }
    }
}
