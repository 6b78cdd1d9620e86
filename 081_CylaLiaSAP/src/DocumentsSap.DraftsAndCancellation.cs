/*
 * Forwards draft, approval-template, XML and cancellation calls to the wrapped documents object
 * and returns its results unchanged. Only CreateCancellationDocument and SaveToFile follow the
 * call with Execute on OriginalSapObject, passing the method name. The cancellation result is also
 * wrapped with this object as parent and recorded in disposables.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using PostSharp.Patterns.Diagnostics;
using System;
using PostSharp.Extensibility;
using Func = System.Func<object>;

namespace CylaLia.SAP {
    internal partial class DocumentsSap : BaseCOMBridge, Documents {

        [Log]
        public int SaveDraftToDocument() {
            var result = documents.SaveDraftToDocument();
            return result;
        }

        [Log]
        public int GetApprovalTemplates() {
            var result = documents.GetApprovalTemplates();
            return result;
        }

        [Log]
        public int UpdateFromXML(string FileName) {
            var result = documents.UpdateFromXML(FileName);
            return result;
        }

        [Log]
        public Documents CreateCancellationDocument() {
            var oSap = Wrapper.Wrapper.GetWrapper(documents.CreateCancellationDocument(), this);
            // The descriptor's lambda calls CreateCancellationDocument on documents again each
            // time it runs, rather than returning the object wrapped above.
            disposables.Add(new DisposeDecriptor { BaseObject = oSap, GetOriginSAPValueMethod = new Func(() => { return documents.CreateCancellationDocument(); }), NameMethod = "CreateCancellationDocument" });
            Execute(OriginalSapObject, "CreateCancellationDocument");
            return oSap;
        }

        [Log]
        public string GetAsXML() {
            var result = documents.GetAsXML();
            return result;
        }

        [Log]
        public void SaveToFile(string FileName) {
            documents.SaveToFile(FileName);
            Execute(OriginalSapObject, "SaveToFile");
        }
    }
}
