/*
 * Wraps an SAPbobsCOM asset document area journal behind the CylaLia.BaseLayer.DI interface by
 * forwarding each property and XML method to the held COM object. After a file write or an XML
 * load, the call is followed by passing the COM object and the method's name to the base class's
 * Execute. The Token string lives only in this wrapper. DisposeImp releases the COM object and
 * clears the reference, so the wrapper cannot be used after disposal.
 */
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [CylaLia.SAP.Wrapper.Wraps(WrapperType= typeof(SAPbobsCOM.AssetDocumentAreaJournal))]
    class AssetDocumentAreaJournalSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.AssetDocumentAreaJournal
    {
        /// <summary>
        /// Every member reads through this field, so once DisposeImp has set it to null, any
        /// property access throws a NullReferenceException.
        /// </summary>
        SAPbobsCOM.AssetDocumentAreaJournal assetdocumentareajournal = null;
        /// <summary>
        /// Backs Token and is never handed to the COM object.
        /// </summary>
        string inv = null;
        public SAPbobsCOM.AssetDocumentAreaJournal OriginalSapObject
        {
            get
            {
                return assetdocumentareajournal;
            }
            private set
            {
                assetdocumentareajournal = value;
            }
        }

        /// <summary>
        /// The argument is stored unchecked, so a null here only fails at the first property or
        /// method call.
        /// </summary>
        public AssetDocumentAreaJournalSap(SAPbobsCOM.AssetDocumentAreaJournal __assetdocumentareajournal)
        {
            assetdocumentareajournal = __assetdocumentareajournal;
        }
        public string Token
        {
            get
            {
                return inv;
            }
            set
            {
                inv = value;
            }
        }
        /// <summary>
        /// DocEntry, TransactionNumber and CancellationTransactionNumber have no setter and can
        /// only be read from the COM object.
        /// </summary>
        public int DocEntry
        {
            get
            {
                return assetdocumentareajournal.DocEntry;
            }
        }
        public int LineNumber
        {
            get
            {
                return assetdocumentareajournal.LineNumber;
            }
            set
            {
                assetdocumentareajournal.LineNumber = value;
            }
        }
        public string DepreciationArea
        {
            get
            {
                return assetdocumentareajournal.DepreciationArea;
            }
            set
            {
                assetdocumentareajournal.DepreciationArea = value;
            }
        }
        public string JournalRemarks
        {
            get
            {
                return assetdocumentareajournal.JournalRemarks;
            }
            set
            {
                assetdocumentareajournal.JournalRemarks = value;
            }
        }
        public int TransactionNumber
        {
            get
            {
                return assetdocumentareajournal.TransactionNumber;
            }
        }
        public string CancellationJournalRemarks
        {
            get
            {
                return assetdocumentareajournal.CancellationJournalRemarks;
            }
            set
            {
                assetdocumentareajournal.CancellationJournalRemarks = value;
            }
        }
        public int CancellationTransactionNumber
        {
            get
            {
                return assetdocumentareajournal.CancellationTransactionNumber;
            }
        }
        /// <summary>
        /// The COM call runs before Execute, so if it throws, Execute is skipped.
        /// </summary>
        public void ToXMLFile(string bstrFileName)
        {
            assetdocumentareajournal.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        /// <summary>
        /// Unlike the file and load methods, ToXMLString and GetXMLSchema return the COM result
        /// directly without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            return assetdocumentareajournal.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return assetdocumentareajournal.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            assetdocumentareajournal.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            assetdocumentareajournal.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // The COM object is released before the reference is cleared through the private
            // setter.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetdocumentareajournal;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The cast goes through dynamic, so an object of the wrong type fails at run time, not
            // at compile time.
            assetdocumentareajournal = (dynamic)newObject;
        }
    }
}
