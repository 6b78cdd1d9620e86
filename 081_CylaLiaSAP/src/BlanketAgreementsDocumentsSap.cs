/*
 * Wraps an SAP Business One COM collection of blanket agreement documents behind the library's own
 * interface and forwards each call to the held COM object. Item and Add wrap the returned COM
 * element with Wrapper.GetWrapper and record a descriptor in disposables that can fetch it again.
 * They then report the call by name through Execute. DisposeImp releases the COM object and clears
 * the reference, so the members must not be used afterwards.
 */
using System;
using System.Runtime.CompilerServices;

using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BlanketAgreementsDocuments))]
    internal class BlanketAgreementsDocumentsSap : BaseCOMBridge, BlanketAgreementsDocuments
    {
        private SAPbobsCOM.BlanketAgreementsDocuments blanketagreementsdocuments;
        public SAPbobsCOM.BlanketAgreementsDocuments OriginalSapObject
        {
            get { return blanketagreementsdocuments; }
            private set { blanketagreementsdocuments = value; }
        }
        public BlanketAgreementsDocumentsSap(SAPbobsCOM.BlanketAgreementsDocuments __blanketagreementsdocuments)
        {
            blanketagreementsdocuments = __blanketagreementsdocuments;
        }
        private string token;
        public string Token { get { return token; } set { token = value; } }
        public int Count { get { return blanketagreementsdocuments.Count; } }

        public BlanketAgreementsDocument Item(object vtIndex)
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreementsDocument>(blanketagreementsdocuments.Item(vtIndex), this);
            // The lambda repeats the COM lookup rather than storing its result, so the descriptor
            // can get a fresh element for the same captured vtIndex later.
            disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => blanketagreementsdocuments.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return wrapper;
        }

        public BlanketAgreementsDocument Add()
        {
            var wrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BlanketAgreementsDocument>(blanketagreementsdocuments.Add(), this);
            // As in Item, invoking this lambda calls the COM Add again rather than returning the
            // element wrapped here.
            disposables.Add(new DisposeDecriptor() { BaseObject = wrapper, GetOriginSAPValueMethod = () => blanketagreementsdocuments.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return wrapper;
        }

        public void ToXMLFile(string bstrFileName)
        {
            blanketagreementsdocuments.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            // Unlike Item, Add and ToXMLFile, the two XML getters return directly without calling
            // Execute.
            var output = blanketagreementsdocuments.ToXMLString();
            return output;
        }
        public string GetXMLSchema()
        {
            var output = blanketagreementsdocuments.GetXMLSchema();
            return output;
        }
        public override void DisposeImp()
        {
            // The field is cleared after release, so any later member call dereferences null.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return blanketagreementsdocuments;
        }
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // Assigned through dynamic, so an object that does not implement the COM interface
            // fails only at run time.
            blanketagreementsdocuments = newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is unavailable, so iteration goes through Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
