/*
 * Exposes a native freight collection COM object through the WTDFreightCollection interface. Item
 * and Add wrap each native freight in a wrapper object via Wrapper.GetWrapper. Each then records a
 * descriptor in the inherited disposables list, holding a delegate that can fetch the native
 * object again, and calls Execute with the method name. The XML members pass straight through to
 * the native object, and DisposeImp releases it.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDFreightCollection))]

    internal class WTDFreightCollectionSap : BaseCOMBridge, WTDFreightCollection
    {
        private SAPbobsCOM.WTDFreightCollection wtdfreightcollection;
        public SAPbobsCOM.WTDFreightCollection OriginalSapObject { get => wtdfreightcollection; private set => wtdfreightcollection = value; }
        public WTDFreightCollectionSap(SAPbobsCOM.WTDFreightCollection __wtdfreightcollection)
        {
            wtdfreightcollection = __wtdfreightcollection;
        }
        private string token;
        public string Token { get => token; set => token = value; }
        public int Count => wtdfreightcollection.Count;

        public CylaLia.BaseLayer.DI.WTDFreight Item(object vtIndex)
        {
            dynamic value;
            value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDFreight>(wtdfreightcollection.Item(vtIndex), this);
            // The delegate captures vtIndex and reads the field when it runs, so a refetch uses
            // whatever native collection SetOriginalSapObject last stored.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = delegate { return wtdfreightcollection.Item(vtIndex); }, NameMethod = "Item" });
            this.Execute(this.OriginalSapObject, "Item");
            return value;
        }

        private object AddOriginal()
        {
            return wtdfreightcollection.Add();
        }

        public CylaLia.BaseLayer.DI.WTDFreight Add()
        {
            dynamic value;
            value = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDFreight>(wtdfreightcollection.Add(), this);
            // AddOriginal calls Add on the native collection again, so each refetch through this
            // descriptor appends another freight entry.
            this.disposables.Add(new CylaLia.SAP.BaseCom.DisposeDecriptor { BaseObject = value, GetOriginSAPValueMethod = AddOriginal, NameMethod = "Add" });
            this.Execute(this.OriginalSapObject, "Add");
            return value;
        }

        public void ToXMLFile(string bstrFileName)
        {
            wtdfreightcollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema do not call Execute.
        /// </summary>
        public string ToXMLString()
        {
            return wtdfreightcollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return wtdfreightcollection.GetXMLSchema();
        }


        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            // With the field nulled, any later member call on this wrapper throws a
            // NullReferenceException.
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject() => wtdfreightcollection;

        /// <summary>
        /// The dynamic conversion means an object of the wrong type fails at run time rather than
        /// at compile time.
        /// </summary>
        public override void SetOriginalSapObject(object newObject) => wtdfreightcollection = (dynamic)newObject;

    }
}
