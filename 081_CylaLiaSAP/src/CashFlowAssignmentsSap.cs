/*
 * Wraps an SAP Business One DI API CashFlowAssignments COM object behind the CylaLia DI interface
 * by forwarding each property to the wrapped object. Add, Delete and SetCurrentLine call the COM
 * method first and then pass the object and the method name to the inherited Execute. DisposeImp
 * releases the COM object, after which the wrapper holds null.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.CashFlowAssignments))]
    [Log("detailed")]
    internal class CashFlowAssignmentsSap: BaseCOMBridge, CylaLia.BaseLayer.DI.CashFlowAssignments
    {
        /// <summary>
        /// Every property and method reads or writes through this field, so once DisposeImp has set
        /// it to null, any further member access throws NullReferenceException.
        /// </summary>
        private SAPbobsCOM.CashFlowAssignments cashflowassignments = null;
        private string token;
        public SAPbobsCOM.CashFlowAssignments OriginalSapObject
        {
            get => cashflowassignments;
            private set => cashflowassignments = value;
        }


        public CashFlowAssignmentsSap(SAPbobsCOM.CashFlowAssignments __cashflowassignments):base()
        {
            cashflowassignments = __cashflowassignments;
        }


        /// <summary>
        /// Token is kept only on the wrapper and is never passed to the COM object.
        /// </summary>
        public string Token { get => token; set => token = value; }

        public int Count => cashflowassignments.Count;

        public int CashFlowAssignmentsID => cashflowassignments.CashFlowAssignmentsID;

        public int CashFlowLineItemID { get => cashflowassignments.CashFlowLineItemID; set => cashflowassignments.CashFlowLineItemID = value; }

        /// <summary>
        /// The two enum types are mapped both ways through ConvertEnum, so reading and writing stay
        /// symmetric.
        /// </summary>
        public CylaLia.BaseLayer.DI.PaymentMeansTypeEnum PaymentMeans { get => Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.PaymentMeansTypeEnum>(cashflowassignments.PaymentMeans); set => cashflowassignments.PaymentMeans = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.PaymentMeansTypeEnum>(value); }

        public string CheckNumber { get => cashflowassignments.CheckNumber; set => cashflowassignments.CheckNumber = value; }

        public double AmountLC { get => cashflowassignments.AmountLC; set => cashflowassignments.AmountLC = value; }

        public double AmountFC { get => cashflowassignments.AmountFC; set => cashflowassignments.AmountFC = value; }

        public int JDTLineId { get => cashflowassignments.JDTLineId; set => cashflowassignments.JDTLineId = value; }

        public void Add()
        {
            cashflowassignments.Add();
            // Execute runs after the COM call and receives the method name.
            Execute(OriginalSapObject, nameof(Add));
        }

        public void Delete()
        {
            cashflowassignments.Delete();
            Execute(OriginalSapObject, nameof(Delete));
        }

        public void SetCurrentLine(int LineNum)
        {
            cashflowassignments.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, nameof(SetCurrentLine));
        }

        public override void DisposeImp()
        {
            // The object is released before the reference is cleared, so the release still has the
            // object to act on.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return cashflowassignments;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to run time, so an incompatible object throws
            // at this assignment.
            cashflowassignments = (dynamic)newObject;
        }
    }
}
