/*
 * Wraps an SAP Business One approval-template parameters collection behind the BaseLayer.DI
 * interface, forwarding each member to the held COM object. Item and Add wrap the returned child
 * with this instance as parent, record a dispose descriptor for it, then pass the method name to
 * Execute.
 */
#region WithPossibleFormattingChange

using System;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.ApprovalTemplatesParams))]
    class ApprovalTemplatesParamsSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ApprovalTemplatesParams
    {
        public SAPbobsCOM.ApprovalTemplatesParams OriginalSapObject { get; private set; }

        public ApprovalTemplatesParamsSap(SAPbobsCOM.ApprovalTemplatesParams __approvaltemplatesparams)
        {
            OriginalSapObject = __approvaltemplatesparams;
        }


        /// <summary>
        /// Token is stored only in this wrapper and never passed to the SAP object.
        /// </summary>
        public string Token
        {
            get;
            set;
        }


        public int Count
        {
            get { return OriginalSapObject.Count; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not available, so callers walk the collection with Count and Item.
            throw new NotSupportedException();
        }

        public BaseLayer.DI.ApprovalTemplateParams Item(object vtIndex)
        {
            var _ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateParams>(OriginalSapObject.Item(vtIndex), this);
            // The descriptor's lambda captures vtIndex, so the same child can be fetched again
            // from the underlying collection by its original index.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _ret, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return _ret;
        }

        public BaseLayer.DI.ApprovalTemplateParams Add()
        {
            var _ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ApprovalTemplateParams>(OriginalSapObject.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = _ret, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return _ret;
        }

        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }


        public string ToXMLString()
        {
            // Unlike Item, Add and ToXMLFile, this read and GetXMLSchema are not followed by an
            // Execute call.
            var _ret = OriginalSapObject.ToXMLString();
            return _ret;
        }


        public string GetXMLSchema()
        {
            var _ret = OriginalSapObject.GetXMLSchema();
            return _ret;
        }


        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // After release the property is null, so a later call such as Count throws
            // NullReferenceException instead of touching a released COM object.
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return OriginalSapObject;
        }
        public override void SetOriginalSapObject(dynamic newObject)
        {
            // The dynamic argument is converted to the SAP interface type at run time, so an
            // incompatible object fails here.
            OriginalSapObject = newObject;
        }
    }
}
#endregion
