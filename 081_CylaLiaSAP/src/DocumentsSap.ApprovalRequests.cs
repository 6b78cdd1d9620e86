/*
 * Passes document members straight through to the wrapped documents object to satisfy the
 * base-layer Documents interface, converting enum values between the base-layer and SAPbobsCOM
 * types in both directions. Setters and action methods carry the Log attribute; getters do not.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.Documents
    {
        public int Cig
        {
            get { return documents.Cig; }
            [Log]
            set { documents.Cig = value; }
        }

        public int Cup
        {
            get { return documents.Cup; }
            [Log]
            set { documents.Cup = value; }
        }

        public CylaLia.BaseLayer.DI.EDocTypeEnum EDocType
        {
            // ConvertEnum maps the SAP value onto the base-layer enum; the setter performs the
            // reverse mapping.
            get { return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.EDocTypeEnum>(documents.EDocType); }
            [Log]
            set { documents.EDocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EDocTypeEnum>(value); }
        }

        [Log]
        public int HandleApprovalRequest()
        {
            // Returns the SAP call's integer result unchanged, leaving its interpretation to
            // callers.
            return documents.HandleApprovalRequest();
        }


        [Log]
        public int ExportEWayBill()
        {
            return documents.ExportEWayBill();
        }


        [Log]
        public int RequestApproveCancellation()
        {
            return documents.RequestApproveCancellation();
        }
    }
}
