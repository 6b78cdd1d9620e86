/*
 * Wraps an SAPbobsCOM e-way bill details object behind the BaseLayer.DI interface, passing
 * DocEntry and SubType straight to the wrapped object. SupplyType is converted between the two
 * enum types through Wrapper.ConvertEnum, in both directions. The wrapped object is given once, in
 * the constructor.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Document_EWayBillDetails))]
    internal partial class Document_EWayBillDetailsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.Document_EWayBillDetails, System.IDisposable, BaseLayer.IBaseSap
    {
        SAPbobsCOM.Document_EWayBillDetails document_ewaybilldetails;
        public SAPbobsCOM.Document_EWayBillDetails OriginalSapObject
        {
            get => document_ewaybilldetails;
            private set => document_ewaybilldetails = value;
        }

        /// <summary>
        /// Backs Token, which is kept only in this wrapper and is never read from or written to the
        /// SAPbobsCOM object.
        /// </summary>
        private string tokenValue;

        public Document_EWayBillDetailsSap(SAPbobsCOM.Document_EWayBillDetails __document_ewaybilldetails)
        {
            document_ewaybilldetails = __document_ewaybilldetails;
        }

        public string Token { get => tokenValue; set => tokenValue = value; }

        /// <summary>
        /// Read-only here: this wrapper offers no way to set DocEntry.
        /// </summary>
        public int DocEntry => document_ewaybilldetails.DocEntry;

        public EWBSupplyTypeEnum SupplyType
        {
            get
            {
                // Reads the SAPbobsCOM enum and converts it to the BaseLayer.DI enum. The setter
                // below does the reverse conversion.
                return Wrapper.Wrapper.ConvertEnum<EWBSupplyTypeEnum>(document_ewaybilldetails.SupplyType);
            }
            set
            {
                document_ewaybilldetails.SupplyType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EWBSupplyTypeEnum>(value);
            }
        }

        public int SubType
        {
            get => document_ewaybilldetails.SubType;
            set => document_ewaybilldetails.SubType = value;
        }
    }
}
