/*
 * Wraps an SAP Business One COM InventoryCountingLines collection behind the
 * InventoryCountingLines interface, sending each call on to the held COM object. Item and Add wrap
 * the returned line through Wrapper.GetWrapper with this collection as parent. They then record a
 * DisposeDecriptor and call Execute with the method name. ToXMLFile and Remove also call Execute
 * after the COM call, while ToXMLString and GetXMLSchema only return the COM result. DisposeImp
 * releases the COM object and clears the reference.
 */
namespace CylaLia.SAP
{
    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;

    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;
    using CylaLia.SAP.Wrapper;
    using System;
    using PostSharp.Patterns.Diagnostics;

    [Wraps(WrapperType = typeof(SAPbobsCOM.InventoryCountingLines))]
    internal class InventoryCountingLinesSap : BaseCOMBridge, InventoryCountingLines
    {
        private SAPbobsCOM.InventoryCountingLines inventorycountinglines;
        public SAPbobsCOM.InventoryCountingLines OriginalSapObject { get => inventorycountinglines; private set => inventorycountinglines = value; }

        public InventoryCountingLinesSap(SAPbobsCOM.InventoryCountingLines __inventorycountinglines)
        {
            inventorycountinglines = __inventorycountinglines;
        }
        private string token;
        public string Token { get => token; set => token = value; }

        public int Count => inventorycountinglines.Count;

        public InventoryCountingLine Item(object vtIndex)
        {
            var _item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingLine>(this.inventorycountinglines.Item(vtIndex), this);
            // The lambda reads the field when it runs, not now, so after SetOriginalSapObject it
            // calls Item(vtIndex) on the replacement object with the same captured index.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = _item, GetOriginSAPValueMethod = () => { return this.inventorycountinglines.Item(vtIndex); }, NameMethod = "Item" });
            Execute(this.OriginalSapObject, "Item");
            return(InventoryCountingLine)_item;

        }

        public InventoryCountingLine Add()
        {
            var _item = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.InventoryCountingLine>(this.inventorycountinglines.Add(), this);
            // As with Item, the lambda calls Add on whatever object the field holds when it runs.
            this.disposables.Add(new DisposeDecriptor() { BaseObject = _item, GetOriginSAPValueMethod = () => { return this.inventorycountinglines.Add(); }, NameMethod = "Add" });
            Execute(this.OriginalSapObject, "Add");
            return(InventoryCountingLine)_item;

        }

        public void ToXMLFile(string bstrFileName)
        {
            this.inventorycountinglines.ToXMLFile(bstrFileName);
            Execute(this.OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.inventorycountinglines.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.inventorycountinglines.GetXMLSchema();
        }

        public void Remove(object vtIndex)
        {
            this.inventorycountinglines.Remove(vtIndex);
            Execute(this.OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // Release happens before clearing the field, so GetOriginalSapObject returns null
            // afterwards.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.inventorycountinglines;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast moves the type check to run time, so an object that is not an
            // SAPbobsCOM.InventoryCountingLines throws at this assignment.
            this.inventorycountinglines = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Callers can walk the lines with Count and Item instead of enumerating.
            throw new System.NotSupportedException();
        }
    }
}
