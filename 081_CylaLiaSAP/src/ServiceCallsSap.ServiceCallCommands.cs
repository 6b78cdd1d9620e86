/*
 * Forwards service-call operations to a dynamically bound servicecalls object. After Add, Update,
 * Remove or SaveToFile returns, it passes OriginalSapObject and the operation's name to Execute.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wrapper for ServiceCalls
    /// </summary>
    internal partial class ServiceCallsSap : BaseCOMBridge, ServiceCalls
    {
        public string GetAsXML()
        {
            return servicecalls.GetAsXML();
        }

        public void SaveToFile(string FileName)
        {
            servicecalls.SaveToFile(FileName);
            // Execute runs only after SaveToFile returns, so it is skipped if the save throws.
            Execute(OriginalSapObject, "SaveToFile");
        }

        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            // Cleared after release so this wrapper keeps no reference to the released object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => servicecalls;

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast makes later calls on servicecalls bind at run time, so a missing
            // member fails only when called.
            servicecalls = (dynamic)newObject;
        }

        private int AddServiceCall()
        {
            // The result is captured before Execute runs, so the caller gets Add's own return
            // value; Update and Remove follow the same order.
            var result = servicecalls.Add();
            Execute(OriginalSapObject, "Add");
            return result;
        }

        private int UpdateServiceCall()
        {
            var result = servicecalls.Update();
            Execute(OriginalSapObject, "Update");
            return result;
        }

        private int RemoveServiceCall()
        {
            var result = servicecalls.Remove();
            Execute(OriginalSapObject, "Remove");
            return result;
        }
    }
}
