/*
 * Exposes an SAP e-way bill details COM object through the layer's Document_EWayBillDetails
 * interface; each property reads or writes the wrapped document_ewaybilldetails field, which
 * SetOriginalSapObject assigns.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    internal partial class Document_EWayBillDetailsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Document_EWayBillDetails
    {

        public int TransporterLineNumber
        {
            get
            {
                return document_ewaybilldetails.TransporterLineNumber;
            }
            [Log]
            set
            {
                document_ewaybilldetails.TransporterLineNumber = value;
            }
        }

        public CylaLia.BaseLayer.DI.EWBTransactionTypeEnum TransactionType
        {
            get
            {
                // Maps the SAP enum value to the layer's enum of the same name through
                // Wrapper.ConvertEnum; the setter converts the other way.
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EWBTransactionTypeEnum>(document_ewaybilldetails.TransactionType);
            }
            [Log]
            set
            {
                document_ewaybilldetails.TransactionType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EWBTransactionTypeEnum>(value);
            }
        }

        #region IBaseSap

        [Log]
        public override void DisposeImp()
        {
            // Releases the COM reference held in OriginalSapObject, then nulls it so the released
            // object is not used again.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log]
        public override object GetOriginalSapObject()
        {
            return document_ewaybilldetails;
        }

        [Log]
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object of the wrong type
            // throws here.
            document_ewaybilldetails = (dynamic)newObject;
        }
        #endregion
    }
}
