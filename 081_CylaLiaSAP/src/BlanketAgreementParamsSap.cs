/*
 * Adapts an SAP COM BlanketAgreementParams object to the CylaLia BlanketAgreementParams interface.
 * The agreement number and the XML import and export calls pass straight through to the wrapped
 * object. The file and string XML operations also report the object and method name to Execute
 * after the COM call. Token is kept only in this wrapper. After disposal, the wrapped object can
 * be read or replaced through the original-object accessors.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreementParams))]
    internal class BlanketAgreementParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.BlanketAgreementParams, IBaseSap
    {
        /// <summary>
        /// Kept only in this wrapper and never passed to the SAP object.
        /// </summary>
        private string token;
        public SAPbobsCOM.BlanketAgreementParams OriginalSapObject { get; private set; }

        public BlanketAgreementParamsSap(SAPbobsCOM.BlanketAgreementParams __blanketagreementparams)
        {
            OriginalSapObject = __blanketagreementparams;
        }

        public string Token
        {
            get
            {
                return token;
            }

            set
            {
                token = value;
            }
        }

        public int AgreementNo
        {
            get
            {
                return OriginalSapObject.AgreementNo;
            }

            set
            {
                OriginalSapObject.AgreementNo = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns, so an exception from that call skips it.
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            var rtn = OriginalSapObject.ToXMLString();
            return rtn;
        }

        public string GetXMLSchema()
        {
            var rtn = OriginalSapObject.GetXMLSchema();
            return rtn;
        }

        public void FromXMLFile(string bstrFileName)
        {
            OriginalSapObject.FromXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            OriginalSapObject.FromXMLString(bstrXML);
            this.Execute(this.OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Clearing the field means any later member access on this wrapper throws
            // NullReferenceException.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because of the dynamic conversion, an incompatible newObject fails only at runtime,
            // when it is assigned.
            OriginalSapObject = (dynamic)newObject;
        }
    }
}
