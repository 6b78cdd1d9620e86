/*
 * Wraps an SAPbobsCOM TaxCodeDeterminationTCDParams COM object behind the CylaLia.BaseLayer.DI
 * interface, forwarding AbsId and the XML import and export calls to it. ToXMLFile, FromXMLFile
 * and FromXMLString then hand the object and the method name to the base class's Execute; the
 * string-returning calls do not.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using SAPbobsCOM;
using System;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationTCDParams))]
    internal class TaxCodeDeterminationTCDParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationTCDParams
    {
        public SAPbobsCOM.TaxCodeDeterminationTCDParams OriginalSapObject { get { return taxcodedeterminationtcdparams; } private set { taxcodedeterminationtcdparams = value; } }
        SAPbobsCOM.TaxCodeDeterminationTCDParams taxcodedeterminationtcdparams;
        public TaxCodeDeterminationTCDParamsSap(SAPbobsCOM.TaxCodeDeterminationTCDParams __taxcodedeterminationtcdparams) { taxcodedeterminationtcdparams = __taxcodedeterminationtcdparams; }
        /// <summary>
        /// Token lives only in this wrapper and is never passed to the SAP object.
        /// </summary>
        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int AbsId { get { return taxcodedeterminationtcdparams.AbsId; } set { taxcodedeterminationtcdparams.AbsId = value; }

        }
        public void ToXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcdparams.ToXMLFile(bstrFileName);
            // Execute runs only after the SAP call has returned, and gets the same COM object
            // through OriginalSapObject.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            string returnValue;
            returnValue = taxcodedeterminationtcdparams.ToXMLString();

            return returnValue;
        }
        public string GetXMLSchema()
        {
            string returnValue;
            returnValue = taxcodedeterminationtcdparams.GetXMLSchema();

            return returnValue;
        }
        public void FromXMLFile(string bstrFileName)
        {
            taxcodedeterminationtcdparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            taxcodedeterminationtcdparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {

            // The property reads the same field the other members use, so setting it to null here
            // also clears that field.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object returnValue;
            returnValue = taxcodedeterminationtcdparams;
            return returnValue;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time: a null passes through, and an
            // object that cannot convert throws at this assignment.
            taxcodedeterminationtcdparams = (dynamic)newObject;
        }
    }
}
