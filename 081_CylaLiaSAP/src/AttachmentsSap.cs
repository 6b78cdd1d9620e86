/*
 * Wraps an SAPbobsCOM.Attachments COM collection, forwarding Count, Item, Add and Refresh to the
 * held object and then calling the base Execute with the member's name. Item wraps each returned
 * element and records it in disposables with a delegate that can fetch the raw element again.
 * DisposeImp releases the COM object and clears the reference.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
	[Wraps(WrapperType = typeof(SAPbobsCOM.Attachments))]
	internal class AttachmentsSap : BaseCOMBridge, Attachments
	{
        private SAPbobsCOM.Attachments attachments = null;
        public SAPbobsCOM.Attachments OriginalSapObject
        {
            get
            {
                return attachments;
            }
            private set
            {
                attachments = value;
            }
        }

        public AttachmentsSap(SAPbobsCOM.Attachments __attachments)
        {
            attachments = __attachments;
        }

        private string token = null;

        public string Token
        {
            get
            {
                return token;
            }
            set
            {
                token = value;
            }
        }

        public int Count
        {
            get
            {
                return attachments.Count;
            }
        }

        public Attachment Item(object Index)
        {
            dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Attachment>(attachments.Item(Index), this);
            // The delegate captures Index, so the raw element can be re-read by the same index
            // later, and NameMethod records which member produced this wrapper.
            disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => attachments.Item(Index), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return result;
        }

        public void Add()
        {
            attachments.Add();
            Execute(OriginalSapObject, "Add");
        }

        public void Refresh()
        {
            attachments.Refresh();
            Execute(OriginalSapObject, "Refresh");
        }

        public override void DisposeImp()
        {
            // The release comes before the field is cleared, because clearing it first would pass
            // null to ReleaseCOMObject.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return attachments;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked at run time, so an object of another type fails here
            // rather than at compile time.
            attachments = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
