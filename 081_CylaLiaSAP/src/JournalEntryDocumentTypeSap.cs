/*
 * Wraps a SAPbobsCOM JournalEntryDocumentType COM object behind the JournalEntryDocumentType
 * interface, passing every property read and write straight to the held object. The file-based and
 * string-loading XML methods call the COM object first and then pass the same object and the
 * method's name to the base bridge's Execute. ToXMLString and GetXMLSchema only return the COM
 * result. Disposal releases the COM object and clears the shared reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.JournalEntryDocumentType))]
    internal class JournalEntryDocumentTypeSap : BaseCOMBridge, JournalEntryDocumentType
    {
        private SAPbobsCOM.JournalEntryDocumentType journalentrydocumenttype;
        /// <summary>
        /// The property and the field share one reference, so DisposeImp nulling it through the
        /// private setter leaves every pass-through member without an object to call.
        /// </summary>
        public SAPbobsCOM.JournalEntryDocumentType OriginalSapObject { get { return journalentrydocumenttype; } private set { journalentrydocumenttype = value; } }
        public JournalEntryDocumentTypeSap(SAPbobsCOM.JournalEntryDocumentType __journalentrydocumenttype)
        {
            journalentrydocumenttype = __journalentrydocumenttype;
        }
        /// <summary>
        /// Token lives only in this wrapper and is never written to the COM object.
        /// </summary>
        private string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }

        public string JournalEntryType
        {
            get { return journalentrydocumenttype.JournalEntryType; }
            set { journalentrydocumenttype.JournalEntryType = value; }
        }

        public string DocTypeDescription
        {
            get { return journalentrydocumenttype.DocTypeDescription; }
            set { journalentrydocumenttype.DocTypeDescription = value; }
        }

        public string ShortName
        {
            get { return journalentrydocumenttype.ShortName; }
            set { journalentrydocumenttype.ShortName = value; }
        }

        public void ToXMLFile(string bstrFileName)
        {
            journalentrydocumenttype.ToXMLFile(bstrFileName);
            // Execute runs only after the COM call has returned without throwing.
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string @string = journalentrydocumenttype.ToXMLString();
            return @string;
        }

        public string GetXMLSchema()
        {
            string xMLSchema = journalentrydocumenttype.GetXMLSchema();
            return xMLSchema;
        }

        public void FromXMLFile(string bstrFileName)
        {
            journalentrydocumenttype.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            journalentrydocumenttype.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }
        public override void DisposeImp()
        {
            // Release happens before nulling, since the reference is still needed as the argument.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            object result = journalentrydocumenttype;
            return result;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast defers the type check to runtime, so an incompatible object throws
            // here rather than at compile time.
            journalentrydocumenttype = (dynamic)newObject;
        }
    }
}
