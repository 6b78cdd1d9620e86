/*
 * Wraps an SAPbobsCOM.DiscountLines COM collection behind the DiscountLines interface and forwards
 * each call to the held COM object. Item and Add wrap the returned child line through
 * Wrapper.GetWrapper, with this object as parent. They record the wrapper in the inherited
 * disposables list and then pass the method name to Execute. Every member reads the same COM
 * reference, which SetOriginalSapObject can replace and DisposeImp releases.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.DiscountLines))]
    [Log]
    internal class DiscountLinesSap : BaseCOMBridge, DiscountLines
    {
        private SAPbobsCOM.DiscountLines discountlines;
        private string _token;

        public DiscountLinesSap(SAPbobsCOM.DiscountLines __discountlines)
        {
            discountlines = __discountlines;
        }

        public SAPbobsCOM.DiscountLines OriginalSapObject
        {
            get { return discountlines; }
            private set { discountlines = value; }
        }

        public string Token
        {
            get { return _token; }
            set { _token = value; }
        }

        public int Count
        {
            get { return discountlines.Count; }
        }

        public DiscountLine Item(object vtIndex)
        {
            dynamic oSapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DiscountLine>(discountlines.Item(vtIndex), this);
            // The descriptor pairs the wrapper with the method name and a lambda that repeats the
            // same Item call for this vtIndex.
            disposables.Add(new DisposeDecriptor { BaseObject = oSapObject, GetOriginSAPValueMethod = () => discountlines.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return oSapObject;
        }

        public DiscountLine Add()
        {
            dynamic oSapObject = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.DiscountLine>(discountlines.Add(), this);
            disposables.Add(new DisposeDecriptor { BaseObject = oSapObject, GetOriginSAPValueMethod = () => discountlines.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return oSapObject;
        }

        public void ToXMLFile(string bstrFileName)
        {
            discountlines.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // Unlike the other forwarding members, the two XML getters return the COM result
            // without calling Execute.
            string retVal = discountlines.ToXMLString();
            return retVal as string;
        }

        public string GetXMLSchema()
        {
            string retVal = discountlines.GetXMLSchema();
            return retVal as string;
        }

        public void Remove(object vtIndex)
        {

            discountlines.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        public override void DisposeImp()
        {
            // Releases the COM reference and clears the field, so Count, Item, Add and the other
            // forwarding members throw NullReferenceException afterwards.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object retValue = discountlines;
            return retValue;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast is checked only at run time, so an object that is not a
            // DiscountLines fails here rather than at compile time.
            discountlines = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so lines are reached with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
