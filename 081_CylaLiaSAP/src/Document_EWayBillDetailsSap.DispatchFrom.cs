/*
 * Exposes the dispatch-from address lines, zip code and state GST code, plus the bill-to name and
 * GSTIN, of an e-way bill details record through the Document_EWayBillDetails interface. Each
 * property reads and writes the same-named member of the wrapped document_ewaybilldetails object,
 * so a change shows on that object at once, with no local state, validation or conversion in
 * between.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
 internal partial class Document_EWayBillDetailsSap: BaseCOMBridge,Document_EWayBillDetails
    {
        /// <summary>
        /// Getter and setter pass the string through unchanged, null included; this code applies no
        /// length or format check.
        /// </summary>
        public string DispatchFromAddress1
        {
            get
            {
                return document_ewaybilldetails.DispatchFromAddress1;
            }
            set
            {
                document_ewaybilldetails.DispatchFromAddress1 = value;
            }
        }
        public string DispatchFromAddress2
        {
            get
            {
                return document_ewaybilldetails.DispatchFromAddress2;
            }
            set
            {
                document_ewaybilldetails.DispatchFromAddress2 = value;
            }
        }
        public string DispatchFromZipCode
        {
            get
            {
                return document_ewaybilldetails.DispatchFromZipCode;
            }
            set
            {
                document_ewaybilldetails.DispatchFromZipCode = value;
            }
        }
        public string DispatchFromStateGSTCode
        {
            get
            {
                return document_ewaybilldetails.DispatchFromStateGSTCode;
            }
            set
            {
                document_ewaybilldetails.DispatchFromStateGSTCode = value;
            }
        }
        /// <summary>
        /// The bill-to fields sit in this part beside the dispatch-from fields and follow the same
        /// pass-through pattern.
        /// </summary>
        public string BillToName
        {
            get
            {
                return document_ewaybilldetails.BillToName;
            }
            set
            {
                document_ewaybilldetails.BillToName = value;
            }
        }
        public string BillToGSTIN
        {
            get
            {
                return document_ewaybilldetails.BillToGSTIN;
            }
            set
            {
                document_ewaybilldetails.BillToGSTIN = value;
            }
        }
}
}
