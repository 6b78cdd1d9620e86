/*
 * Adapts a SAP Business One DI API ServiceCallSolutionStatusParams COM object to the
 * CylaLia.BaseLayer.DI interface by forwarding properties and XML calls to the one wrapped
 * instance held in a field. The constructor stores that instance, GetOriginalSapObject and
 * SetOriginalSapObject read and replace it, and DisposeImp releases it and clears it. The XML file
 * export and the XML file and string imports call the COM object first, then pass it and the
 * method name to the inherited Execute.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallSolutionStatusParams))]
    class ServiceCallSolutionStatusParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.ServiceCallSolutionStatusParams
    {
        /// <summary>
        /// Every member goes through this field; after DisposeImp sets it to null, calls on this
        /// wrapper dereference null until SetOriginalSapObject stores a new object.
        /// </summary>
        private SAPbobsCOM.ServiceCallSolutionStatusParams servicecallsolutionstatusparams;
        public SAPbobsCOM.ServiceCallSolutionStatusParams OriginalSapObject
        {
            get { return servicecallsolutionstatusparams; }
            private set { servicecallsolutionstatusparams = value; }
        }
        public ServiceCallSolutionStatusParamsSap(SAPbobsCOM.ServiceCallSolutionStatusParams __servicecallsolutionstatusparams)
        {
            this.servicecallsolutionstatusparams = __servicecallsolutionstatusparams;
        }
        /// <summary>
        /// Held only by the wrapper; no code here passes it to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                this.token = value;
            }
        }
        public int StatusId
        {
            get
            {
                return servicecallsolutionstatusparams.StatusId;
            }
            set
            {
                this.servicecallsolutionstatusparams.StatusId = value;
            }
        }
        public string Name
        {
            get
            {
                return servicecallsolutionstatusparams.Name;
            }
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.servicecallsolutionstatusparams.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return servicecallsolutionstatusparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return servicecallsolutionstatusparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            this.servicecallsolutionstatusparams.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            this.servicecallsolutionstatusparams.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Release runs before the null assignment, since clearing the property first would
            // hand null to the release helper.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return servicecallsolutionstatusparams;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The explicit cast throws InvalidCastException for another type; null passes the cast
            // and is stored.
            this.servicecallsolutionstatusparams = (SAPbobsCOM.ServiceCallSolutionStatusParams)newObject;
        }
    }
}
