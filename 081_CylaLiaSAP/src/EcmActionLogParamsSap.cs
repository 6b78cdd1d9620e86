/*
 * Wraps a SAPbobsCOM.EcmActionLogParams COM object behind the EcmActionLogParams interface.
 * ActionID and LogID reads and writes go straight to that object. XML file writes and file or
 * string imports call the COM object first and then pass it, with the method name, to Execute from
 * BaseCOMBridge. ToXMLString and GetXMLSchema only return the COM result. Members must not be used
 * after DisposeImp, because it clears the shared reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Log]
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.EcmActionLogParams))]
    internal class EcmActionLogParamsSap : BaseCOMBridge, EcmActionLogParams
    {
        /// <summary>
        /// Every forwarding member reads this one field, and OriginalSapObject,
        /// GetOriginalSapObject and SetOriginalSapObject also read or replace it.
        /// </summary>
        private SAPbobsCOM.EcmActionLogParams ecmactionlogparams;

        public SAPbobsCOM.EcmActionLogParams OriginalSapObject
        {
            get
            {
                return this.ecmactionlogparams;
            }

            private set
            {
                this.ecmactionlogparams = value;
            }
        }

        public EcmActionLogParamsSap(SAPbobsCOM.EcmActionLogParams __ecmactionlogparams)
        {
            this.ecmactionlogparams = __ecmactionlogparams;
        }

        /// <summary>
        /// Kept only in this wrapper; none of the shown members pass it to the COM object.
        /// </summary>
        private string token;

        public string Token
        {
            get
            {
                return this.token;
            }

            set
            {
                this.token = value;
            }
        }

        public int ActionID
        {
            get
            {
                return this.ecmactionlogparams.ActionID;
            }

            set
            {
                this.ecmactionlogparams.ActionID = value;
            }
        }

        public int LogID
        {
            get
            {
                return this.ecmactionlogparams.LogID;
            }

            set
            {
                this.ecmactionlogparams.LogID = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.ecmactionlogparams.ToXMLFile(bstrFileName);
            // Execute runs only if the COM call returns without throwing.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.ecmactionlogparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.ecmactionlogparams.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.ecmactionlogparams.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.ecmactionlogparams.FromXMLString(bstrXML);
            Execute(this.OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// After this, GetOriginalSapObject returns null.
        /// </summary>
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.ecmactionlogparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of another type
            // throws at this assignment.
            this.ecmactionlogparams = (dynamic)newObject;
        }
    }
}
