/*
 * Wraps a service call scheduling COM object behind the base layer's ServiceCallSchedulings
 * interface, forwarding properties and calls to the servicecallschedulings field. After each
 * forwarded method call, Execute receives OriginalSapObject and the method's name.
 */
using System;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ServiceCallSchedulingsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSchedulings
    {
        public DateTime CheckOutTime
        {
            [Log(AttributeExclude = true)]
            get { return servicecallschedulings.CheckOutTime; }
            set { servicecallschedulings.CheckOutTime = value; }
        }

        public CylaLia.BaseLayer.DI.BoDurations ActualDurationType
        {
            [Log(AttributeExclude = true)]
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDurations>(servicecallschedulings.ActualDurationType); }
            set { servicecallschedulings.ActualDurationType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDurations>(value); }
        }

        public void SetCurrentLine(int LineNum)
        {
            servicecallschedulings.SetCurrentLine(LineNum);
            Execute(OriginalSapObject, "SetCurrentLine");
        }

        public void Add()
        {
            servicecallschedulings.Add();
            Execute(OriginalSapObject, "Add");
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field after release keeps later code from reaching the released COM
            // object through this reference.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            // Returns the servicecallschedulings field, not OriginalSapObject.
            return servicecallschedulings;
        }
    }
}
