/*
 * Wraps an SAP Business One activity object: each XML loader passes its input to the wrapped
 * object and then calls Execute with its own method name, while the get and set overrides expose
 * and replace the wrapped object.
 */
using System;
using System.Dynamic;

using PostSharp.Patterns.Diagnostics;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;

using SAPbobsCOM;

namespace CylaLia.SAP
{
    partial class ActivitySap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.Activity, IDisposable, IBaseSap
    {
        public void FromXMLFile(string bstrFileName)
        {
            activity.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(FromXMLFile));
        }

        public void FromXMLString(string bstrXML)
        {
            activity.FromXMLString(bstrXML);
            Execute(OriginalSapObject, nameof(FromXMLString));
        }

        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            // Clearing the reference after release leaves no handle to the released COM object.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.activity;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an incompatible object fails
            // here at assignment.
            this.activity = (dynamic)newObject;
        }
    }
}
