/*
 * Wraps a SAPbobsCOM.Documents COM object behind the CylaLia Documents interface. Scalar
 * properties read and write the COM object directly, and enum values are converted between the two
 * libraries' types. The Lines child object is wrapped lazily on first access and cached. It is
 * also recorded in the inherited disposables list with its property name and a delegate that
 * re-reads the COM value. Token is a string kept only in the wrapper.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.Documents))]
    partial class DocumentsSap : BaseCOMBridge, Documents
    {
        /// <summary>
        /// Set only by the constructor; OriginalSapObject exposes it to callers.
        /// </summary>
        private SAPbobsCOM.Documents documents;

        public SAPbobsCOM.Documents OriginalSapObject
        {
            get { return documents; }
            private set { documents = value; }
        }
        /// <summary>
        /// No null check, so a null argument fails only when a forwarding property is first used.
        /// </summary>
        public DocumentsSap(SAPbobsCOM.Documents __documents)
        {
            documents = __documents;
        }

        private string tokenValue;

        public string Token
        {
            get
            {
                return tokenValue;
            }

            set
            {
                tokenValue = value;
            }
        }

        /// <summary>
        /// Cached child wrappers all start null; of these, only lines is ever assigned here.
        /// </summary>
        private Document_Lines lines;
        private UserFields userfields;
        private DataBrowser browser;
        private DocumentsAdditionalExpenses expenses;
        private WithholdingTaxData withholdingtaxdata;
        private TaxExtension taxextension;
        private DocumentPackages packages;
        private Document_Installments installments;
        private Document_SpecialLines speciallines;
        private DownPaymentsToDraw downpaymentstodraw;
        private AddressExtension addressextension;
        private Document_ApprovalRequests document_approvalrequests;
        private WithholdingTaxDataWTX withholdingtaxdatawtx;
        private ElectronicProtocols electronicprotocols;
        private Document_EWayBillDetails ewaybilldetails;

        public Document_Lines Lines
        {
            get
            {
                // Wraps documents.Lines once, so later reads return the same wrapper instance.
                if (lines == null)
                {
                    lines = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Document_Lines>(documents.Lines, this);
                    disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor()
                    {
                        BaseObject = lines,
                        GetOriginSAPValueMethod = () => { return (object)documents.Lines; },
                        NameProperty = "Lines"
                    });

                }
                return lines;
            }
        }
        public int DocNum
        {
            get
            {
                return documents.DocNum;
            }

            set
            {
                documents.DocNum = value;
            }
        }
        /// <summary>
        /// Both directions go through ConvertEnum, so the value is never cached.
        /// </summary>
        public BoDocumentTypes DocType
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<CylaLia.BaseLayer.DI.BoDocumentTypes>(documents.DocType);
            }

            set
            {
                documents.DocType = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoDocumentTypes>(value);
            }
        }
    }
}
