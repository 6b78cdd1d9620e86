/*
 * Adapts a SAPbobsCOM DeductionTaxSubGroup COM object to the DeductionTaxSubGroup interface by
 * forwarding property reads and writes and the XML methods to the wrapped object. The calls that
 * write a file or load XML into the object also pass the object and the method name to the base
 * class's Execute afterwards. The wrapped reference can be swapped at run time or released through
 * DisposeImp.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.DeductionTaxSubGroup))]
    class DeductionTaxSubGroupSap : BaseCOMBridge, DeductionTaxSubGroup
    {
        SAPbobsCOM.DeductionTaxSubGroup deductiontaxsubgroup;
        /// <summary>
        /// Token is kept only in this wrapper and is never written to the COM object.
        /// </summary>
        string token;

        public SAPbobsCOM.DeductionTaxSubGroup OriginalSapObject
        {
            get { return deductiontaxsubgroup; }
            private set
            {
                deductiontaxsubgroup = value;
            }
        }

        public DeductionTaxSubGroupSap(SAPbobsCOM.DeductionTaxSubGroup __deductiontaxsubgroup)
        {
            deductiontaxsubgroup = __deductiontaxsubgroup;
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

        public string GroupCode
        {
            get
            {
                return deductiontaxsubgroup.GroupCode;
            }
            set
            {
                deductiontaxsubgroup.GroupCode = value;
            }
        }

        public string GroupName
        {
            get
            {
                return deductiontaxsubgroup.GroupName;
            }
            set
            {
                deductiontaxsubgroup.GroupName = value;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            deductiontaxsubgroup.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned. ToXMLString and GetXMLSchema
            // below go straight to the COM object without this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return deductiontaxsubgroup.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return deductiontaxsubgroup.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            deductiontaxsubgroup.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            deductiontaxsubgroup.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // After the release the field is null, so any later property or XML call on this
            // wrapper would dereference null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return deductiontaxsubgroup;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that cannot convert
            // to DeductionTaxSubGroup fails here instead of at compile time.
            deductiontaxsubgroup = (dynamic)newObject;
        }
    }
}
