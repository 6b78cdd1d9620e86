/*
 * Wraps an SAPbobsCOM AlternativeItems COM collection behind the AlternativeItems interface and
 * forwards each member to the held COM object. Item and Add wrap the returned COM child through
 * Wrapper.GetWrapper with this as parent. They record it in the inherited disposables list with a
 * lambda that fetches the COM value again. Item, Add, ToXMLFile and Remove then call Execute with
 * the member name. DisposeImp releases the held COM object and clears it, and SetOriginalSapObject
 * can replace it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AlternativeItems))]
    internal class AlternativeItemsSap : BaseCom.BaseCOMBridge, AlternativeItems
    {
        private SAPbobsCOM.AlternativeItems alternativeitems;
        public SAPbobsCOM.AlternativeItems OriginalSapObject { get { return alternativeitems; } private set { alternativeitems = value; } }
        public AlternativeItemsSap(SAPbobsCOM.AlternativeItems __alternativeitems) { alternativeitems = __alternativeitems; }
        public string Token { get => token; set => token = value; }

        public int Count => alternativeitems.Count;

        public AlternativeItem Item(object vtIndex)
        {
            object anonyvartype0 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlternativeItem>(alternativeitems.Item(vtIndex), this);
            // The lambda captures vtIndex, so each time it runs it calls Item on the current
            // collection with the same index.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = anonyvartype0, GetOriginSAPValueMethod = () => { return alternativeitems.Item(vtIndex); }, NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            // Returning through dynamic converts the object-typed wrapper to AlternativeItem at
            // runtime, so a wrapper of another type fails there instead of at compile time.
            dynamic dynamicVar0 = anonyvartype0;
            return dynamicVar0;
        }
        public AlternativeItem Add()
        {
            object anonyvartype1 = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlternativeItem>(alternativeitems.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = anonyvartype1, GetOriginSAPValueMethod = () => { return alternativeitems.Add(); }, NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            dynamic dynamicVar1 = anonyvartype1;
            return dynamicVar1;
        }

        public void ToXMLFile(string bstrFileName)
        {
            alternativeitems.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            // ToXMLString and GetXMLSchema return the COM result directly without calling Execute.
            var res = alternativeitems.ToXMLString();
            return res;
        }

        public string GetXMLSchema()
        {
            var res = alternativeitems.GetXMLSchema();
            return res;
        }

        public void Remove(object vtIndex)
        {
            alternativeitems.Remove(vtIndex);
            Execute(OriginalSapObject, "Remove");
        }
        public override void DisposeImp()
        {
            // The field is reset after release, so later calls through this wrapper reach a null
            // reference.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = default(SAPbobsCOM.AlternativeItems);
        }

        public override object GetOriginalSapObject()
        {
            return alternativeitems;
        }

        /// <summary>
        /// The dynamic cast defers the type check to runtime, so an object that is not an
        /// AlternativeItems fails on assignment.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => alternativeitems = (dynamic)newObject;
        private string token;

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not available, so callers iterate with Count and Item.
            throw new System.NotSupportedException();
        }
    }
}
