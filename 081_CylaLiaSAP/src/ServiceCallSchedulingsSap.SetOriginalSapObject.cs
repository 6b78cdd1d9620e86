/*
 * Replaces the SAP service-call scheduling COM object that this wrapper holds with one supplied by
 * the caller.
 */
using PostSharp.Patterns.Diagnostics;
using PostSharp.Extensibility;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    partial class ServiceCallSchedulingsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSchedulings
    {
        public override void SetOriginalSapObject(object newObject)
        {
            // A null argument is stored as null, while an object of any other type throws
            // InvalidCastException.
            servicecallschedulings = (SAPbobsCOM.ServiceCallSchedulings)newObject;
        }
    }
}
