/*
 * Adapts a SAPbobsCOM web-client chart collection to the BaseLayer.DI interface by forwarding each
 * call to the held COM object. Item and Add wrap the returned child in a wrapper whose parent is
 * this bridge, then record it in the inherited disposables list along with a lambda that can fetch
 * the value again from the COM object. Item, Add, ToXMLFile and Remove then pass the COM object
 * and the member name to the inherited Execute.
 */
using System;
using System.Collections.Generic;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.WebClientVariantMChartCollection))]
    internal class WebClientVariantMChartCollectionSap : BaseCom.BaseCOMBridge,
                                                         BaseLayer.DI.WebClientVariantMChartCollection
    {
        private SAPbobsCOM.WebClientVariantMChartCollection webclientvariantmchartcollection;
        /// <summary>
        /// The token is only stored and returned here; no other member of this class reads it.
        /// </summary>
        private string token;

        public SAPbobsCOM.WebClientVariantMChartCollection OriginalSapObject
        {
            get { return webclientvariantmchartcollection; }
            private set { webclientvariantmchartcollection = value; }
        }

        public WebClientVariantMChartCollectionSap(SAPbobsCOM.WebClientVariantMChartCollection __webclientvariantmchartcollection)
        {
            this.webclientvariantmchartcollection = __webclientvariantmchartcollection;
        }

        public string Token
        {
            get { return this.token; }
            set { this.token = value; }
        }

        public int Count
        {
            get { return this.webclientvariantmchartcollection.Count; }
        }

        public BaseLayer.DI.WebClientVariantMChart Item(object vtIndex)
        {
            // The wrapper is created before the descriptor is recorded, so the same retObj
            // instance is both tracked and returned.
            var retObj = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantMChart>(this.webclientvariantmchartcollection.Item(vtIndex), this);
            // The lambda captures vtIndex, so a later call to it asks the COM collection for the
            // same index again.
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = retObj,
                GetOriginSAPValueMethod = () => { return this.webclientvariantmchartcollection.Item(vtIndex); },
                NameMethod = "Item"
            });
            this.Execute(this.OriginalSapObject, "Item");
            return ((BaseLayer.DI.WebClientVariantMChart)(retObj));
        }

        public BaseLayer.DI.WebClientVariantMChart Add()
        {
            var retObj = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WebClientVariantMChart>(this.webclientvariantmchartcollection.Add(), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor()
            {
                BaseObject = retObj,
                GetOriginSAPValueMethod = () => { return this.webclientvariantmchartcollection.Add(); },
                NameMethod = "Add"
            });
            this.Execute(this.OriginalSapObject, "Add");
            return ((BaseLayer.DI.WebClientVariantMChart)(retObj));
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.webclientvariantmchartcollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike the mutating calls, ToXMLString and GetXMLSchema return the COM result directly
        /// without calling Execute.
        /// </summary>
        public string ToXMLString()
        {
            string XMLString = this.webclientvariantmchartcollection.ToXMLString();
            return XMLString;
        }

        public string GetXMLSchema()
        {
            string XMLSchema = this.webclientvariantmchartcollection.GetXMLSchema();
            return XMLSchema;
        }

        public void Remove(object vtIndex)
        {
            this.webclientvariantmchartcollection.Remove(vtIndex);
            this.Execute(this.OriginalSapObject, "Remove");
        }

        public override void DisposeImp()
        {
            // After release, the field is set to null through the private setter, so
            // GetOriginalSapObject returns null afterwards.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.webclientvariantmchartcollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic value is converted to the COM interface type at runtime; an object that
            // cannot convert throws at this assignment.
            this.webclientvariantmchartcollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // foreach over this wrapper throws; elements are reached through Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
