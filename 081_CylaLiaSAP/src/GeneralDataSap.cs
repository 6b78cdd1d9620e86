/*
 * Wraps one SAPbobsCOM.GeneralData COM object and forwards each call to it. After FromXMLFile,
 * FromXMLString, ToXMLFile, SetProperty and Child succeed, the wrapper passes itself and the
 * method name to the base class's Execute. The read-only calls skip that step. Child results are
 * wrapped with this object as parent, and each one is recorded in the base class's disposables.
 * DisposeImp releases the COM reference.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.GeneralData))]
    internal class GeneralDataSap : BaseCOMBridge , GeneralData, IBaseSap
    {
        /// <summary>
        /// The wrapped COM object, read directly by the forwarding methods. The base class can
        /// replace it through SetOriginalSapObject, and DisposeImp sets it to null.
        /// </summary>
        private SAPbobsCOM.GeneralData generaldata;
        private string token;
        public SAPbobsCOM.GeneralData OriginalSapObject
        {
            get { return generaldata; }
            private set { generaldata = value; }
        }
        public GeneralDataSap(SAPbobsCOM.GeneralData __generaldata)
        {
            generaldata = __generaldata;
        }

        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            generaldata.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call returns, so it is skipped if that call throws.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the mutating calls, this one does not call Execute.
            return generaldata.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return generaldata.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            generaldata.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            generaldata.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public GeneralDataCollection Child(string bstrDataName)
        {
            dynamic wrap = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.GeneralDataCollection>(generaldata.Child(bstrDataName), this);
            // The lambda calls Child on the field each time it runs, so it picks up any object set
            // later through SetOriginalSapObject.
            disposables.Add(new DisposeDecriptor() { BaseObject = wrap, GetOriginSAPValueMethod = () => generaldata.Child(bstrDataName), NameMethod = "Child" });
            Execute(OriginalSapObject, "Child");
            return wrap;
        }

        public object GetProperty(string bstrPropertyName)
        {
            // The value is wrapped with this object as parent, but unlike Child no descriptor is
            // recorded.
            return Wrapper.Wrapper.GetWrapper(generaldata.GetProperty(bstrPropertyName), this);
        }

        public void SetProperty(string bstrPropertyName, object vtValue)
        {
            generaldata.SetProperty(bstrPropertyName, vtValue);
            Execute(OriginalSapObject, "SetProperty");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return generaldata;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at runtime, so an object that is not a GeneralData
            // throws here.
            generaldata = (dynamic)newObject;
        }
    }
}
