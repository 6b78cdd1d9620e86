/*
 * Exposes fiscal-receipt and point-of-sale fields of a document through the layer's own Documents
 * interface, forwarding each get and set straight to the wrapped documents object. String and int
 * values pass through unchanged. Enum values are converted both ways between the layer's enum
 * types and the SAPbobsCOM ones, so callers never handle COM enums. No state is kept here, and
 * every read goes to the wrapped object.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class DocumentsSap : BaseCOMBridge, BaseLayer.DI.Documents
    {
        #region GenericProperties
        public BaseLayer.DI.BoYesNoEnum PrintSEPADirect
        {
            // Only the getter is excluded from PostSharp logging, so reads are not logged while
            // setters stay under whatever logging applies to the class.
            [Log(AttributeExclude = true)]
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(documents.PrintSEPADirect);
            }
            set
            {
                // The conversion runs in the opposite direction to the getter, so the two enum
                // types must keep matching members for a value to round-trip.
                documents.PrintSEPADirect = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }
        public string FiscalDocNum
        {
            [Log(AttributeExclude = true)]
            get
            {
                return documents.FiscalDocNum;
            }
            set
            {
                documents.FiscalDocNum = value;
            }
        }
        public int POSDailySummaryNo
        {
            [Log(AttributeExclude = true)]
            get
            {
                return documents.POSDailySummaryNo;
            }
            set
            {
                documents.POSDailySummaryNo = value;
            }
        }
        public int POSReceiptNo
        {
            [Log(AttributeExclude = true)]
            get
            {
                return documents.POSReceiptNo;
            }
            set
            {
                documents.POSReceiptNo = value;
            }
        }
        public string PointOfIssueCode
        {
            [Log(AttributeExclude = true)]
            get
            {
                return documents.PointOfIssueCode;
            }
            set
            {
                documents.PointOfIssueCode = value;
            }
        }
        public BaseLayer.DI.FolioLetterEnum Letter
        {
            [Log(AttributeExclude = true)]
            get
            {
                // This uses the same two-way conversion as PrintSEPADirect, here for the folio
                // letter.
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.FolioLetterEnum>(documents.Letter);
            }
            set
            {
                documents.Letter = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FolioLetterEnum>(value);
            }
        }
        #endregion
    }
}
