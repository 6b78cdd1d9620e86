/*
 * Wraps an SAPbobsCOM.TargetGroupsParams collection behind the TargetGroupsParams interface,
 * forwarding each call to the held COM object. Item and Add return the child in its own wrapper
 * with this object as parent, and record how to fetch that child again. DisposeImp releases the
 * COM object and clears the reference, so no member can reach it afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TargetGroupsParams))]
    class TargetGroupsParamsSap : BaseCOMBridge, TargetGroupsParams
    {
        public SAPbobsCOM.TargetGroupsParams OriginalSapObject { get; private set; }
        public TargetGroupsParamsSap(SAPbobsCOM.TargetGroupsParams __targetgroupsparams) : base()
        {
            OriginalSapObject = __targetgroupsparams;
        }
        private string token;
        public string Token { get => token; set => token = value; }
        public int Count => OriginalSapObject.Count;
        public TargetGroupParams Item(object vtIndex)
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TargetGroupParams>(OriginalSapObject.Item(vtIndex), this);
            // The descriptor pairs the child wrapper with a lambda that reads the same vtIndex
            // from whatever OriginalSapObject holds when it runs, including an object set later
            // through SetOriginalSapObject.
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => OriginalSapObject.Item(vtIndex), NameMethod = nameof(Item) });
            Execute(OriginalSapObject, nameof(Item));
            return ret;
        }
        public TargetGroupParams Add()
        {
            var ret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TargetGroupParams>(OriginalSapObject.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => OriginalSapObject.Add(), NameMethod = nameof(Add) });
            Execute(OriginalSapObject, nameof(Add));
            return ret;
        }
        public void ToXMLFile(string bstrFileName)
        {
            OriginalSapObject.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }
        public string ToXMLString()
        {
            var ret = OriginalSapObject.ToXMLString();
            return ret;
        }
        public string GetXMLSchema()
        {
            var ret = OriginalSapObject.GetXMLSchema();
            return ret;
        }
        public override void DisposeImp()
        {
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            // Once cleared, Count, Item, Add and the XML members throw NullReferenceException.
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            var ret = OriginalSapObject;
            return ret;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast checks the type at run time, so an object not convertible to
            // SAPbobsCOM.TargetGroupsParams fails here.
            OriginalSapObject = (dynamic)newObject;
        }

        /// <summary>
        /// Enumeration always throws; walk the items with Count and Item instead.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
