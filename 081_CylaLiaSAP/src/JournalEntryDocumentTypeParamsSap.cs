/*
 * Wraps a SAPbobsCOM journal-entry document-type parameters COM object behind the CylaLia
 * interface. Property reads and writes and the XML import/export calls are forwarded straight to
 * that object. The XML file export and both XML imports also hand the wrapped object and the
 * method name to the base Execute after the COM call. Disposal releases the COM object and drops
 * the reference.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.JournalEntryDocumentTypeParams))]
    [Log("detailed")]
    internal class JournalEntryDocumentTypeParamsSap : BaseCOMBridge, JournalEntryDocumentTypeParams, System.IDisposable, IBaseSap
    {
        public SAPbobsCOM.JournalEntryDocumentTypeParams OriginalSapObject
        {
            get
            {
                return journalentrydocumenttypeparams;
            }

            private set
            {
                journalentrydocumenttypeparams = value;
            }
        }

        private SAPbobsCOM.JournalEntryDocumentTypeParams journalentrydocumenttypeparams;
        /// <summary>
        /// Stores the COM object as given, and every forwarding member reads this field.
        /// </summary>
        public JournalEntryDocumentTypeParamsSap(SAPbobsCOM.JournalEntryDocumentTypeParams __journalentrydocumenttypeparams)
        {
            this.journalentrydocumenttypeparams = __journalentrydocumenttypeparams;
        }

        /// <summary>
        /// Token lives only in this wrapper and is never passed to the COM object.
        /// </summary>
        public string Token { get { return token; } set { token = value; } }
        public string JournalEntryType { get { return journalentrydocumenttypeparams.JournalEntryType; } set { journalentrydocumenttypeparams.JournalEntryType = value; } }
        public string DocTypeDescription { get { return journalentrydocumenttypeparams.DocTypeDescription; } }
        public string ShortName { get { return journalentrydocumenttypeparams.ShortName; } }
        public void ToXMLFile(string bstrFileName)
        {
            journalentrydocumenttypeparams.ToXMLFile(bstrFileName);
            // Runs only after the COM call returns; ToXMLString and GetXMLSchema skip this step.
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return journalentrydocumenttypeparams.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return journalentrydocumenttypeparams.GetXMLSchema();
        }
        public void FromXMLFile(string bstrFileName)
        {
            journalentrydocumenttypeparams.FromXMLFile(bstrFileName);
            Execute(OriginalSapObject, "FromXMLFile");
        }
        public void FromXMLString(string bstrXML)
        {
            journalentrydocumenttypeparams.FromXMLString(bstrXML);
            Execute(OriginalSapObject, "FromXMLString");
        }

        /// <summary>
        /// Releases the COM object through the shared helper, then clears the field, so any later
        /// forwarding call dereferences null.
        /// </summary>
        public override void DisposeImp()
        {
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return journalentrydocumenttypeparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast converts at run time, so an object that is not the expected COM
            // type fails at this assignment.
            journalentrydocumenttypeparams = (dynamic)newObject;
        }

        private string token;
    }
}
