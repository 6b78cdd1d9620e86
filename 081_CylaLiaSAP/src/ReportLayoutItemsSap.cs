/*
 * Wraps a COM report-layout item collection behind the base-layer ReportLayoutItems interface,
 * passing Count, item lookup, adding and XML export through to the held COM object. Item and Add
 * wrap the returned COM item with this object as parent and record it in the inherited disposables
 * list, along with a re-fetch delegate and the method name. They then call Execute with that name.
 * DisposeImp releases the COM object, and the overridden get/set accessors let base code read or
 * replace it.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;

    [LogAttribute]
    [Wraps(WrapperType = typeof(SAPbobsCOM.ReportLayoutItems))]
    class ReportLayoutItemsSap : BaseCOMBridge, ReportLayoutItems, IDisposable, IBaseSap
    {
        /// <summary>
        /// Every member reads this field; once DisposeImp sets it to null, those members throw
        /// NullReferenceException.
        /// </summary>
        private SAPbobsCOM.ReportLayoutItems reportlayoutitems;
        public SAPbobsCOM.ReportLayoutItems OriginalSapObject { get { return reportlayoutitems; } private set { reportlayoutitems = value; } }
        public ReportLayoutItemsSap(SAPbobsCOM.ReportLayoutItems __reportlayoutitems)
        {

            reportlayoutitems = __reportlayoutitems;
        }
        private string pvo;
        public string Token { get { return pvo; } set { pvo = value; } }
        public int Count { get { return reportlayoutitems.Count; } }

        public CylaLia.BaseLayer.DI.ReportLayoutItem Item(object vtIndex)
        {
            var reportsLayoutWrapper = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutItem>(reportlayoutitems.Item(vtIndex), this);
            // The descriptor's delegate calls Item again with the same captured vtIndex, so base
            // code can get the current COM value again for this wrapper.
            disposables.Add(new DisposeDecriptor() { BaseObject = reportsLayoutWrapper, GetOriginSAPValueMethod = () => { return reportlayoutitems.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return reportsLayoutWrapper;
        }

        public CylaLia.BaseLayer.DI.ReportLayoutItem Add()
        {
            var reportsLayoutItemAdd = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ReportLayoutItem>(reportlayoutitems.Add(), this);
            disposables.Add(new DisposeDecriptor() { BaseObject = reportsLayoutItemAdd, GetOriginSAPValueMethod = () => { return reportlayoutitems.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return reportsLayoutItemAdd;
        }

        public void ToXMLFile(string bstrFileName)
        {
            reportlayoutitems.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }
        public string ToXMLString()
        {
            return reportlayoutitems.ToXMLString();
        }
        public string GetXMLSchema()
        {
            return reportlayoutitems.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // The object is released first because the property must still hold the reference to
            // pass it in.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return reportlayoutitems;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // throws RuntimeBinderException here.
            reportlayoutitems = (dynamic)newObject;
        }


        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
