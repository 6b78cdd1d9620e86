/*
 * Exposes an SAP LandedCostsParams COM collection through the CylaLia LandedCostsParams interface
 * by forwarding calls to the held COM object. Item and Add wrap the element SAP returns with
 * Wrapper.GetWrapper, passing this instance as the parent. Each one records a descriptor in the
 * inherited disposables list and then calls Execute on the held object. DisposeImp releases the
 * COM object and clears the reference.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.LandedCostsParams))]
    class LandedCostsParamsSap : BaseCOMBridge, CylaLia.BaseLayer.DI.LandedCostsParams
    {
        SAPbobsCOM.LandedCostsParams landedcostsparams;
        string token;

        public SAPbobsCOM.LandedCostsParams OriginalSapObject { get => landedcostsparams; private set => landedcostsparams = value; }

        public LandedCostsParamsSap(SAPbobsCOM.LandedCostsParams __landedcostsparams)
        {
            this.landedcostsparams = __landedcostsparams;
        }

        public string Token { get => token; set => token = value; }
        public int Count => landedcostsparams.Count;

        public LandedCostParams Item(object vtIndex)
        {
            object origin = landedcostsparams.Item(vtIndex);
            dynamic wrapped = Wrapper.Wrapper.GetWrapper(origin, this);

            // The descriptor keeps the wrapper together with a lambda that calls Item again with
            // the same index, so the raw SAP element can be fetched from the live collection
            // later.
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapped,
                GetOriginSAPValueMethod = () => landedcostsparams.Item(vtIndex),
                NameMethod = nameof(Item)
            });

            Execute(OriginalSapObject, nameof(Item));
            return wrapped;
        }
        public LandedCostParams Add()
        {
            dynamic wrapped = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.LandedCostParams>(landedcostsparams.Add(), this);

            // This is registered the same way as Item, so the new element's wrapper is tracked in
            // disposables alongside this collection.
            this.disposables.Add(new DisposeDecriptor()
            {
                BaseObject = wrapped,
                GetOriginSAPValueMethod = () => landedcostsparams.Add(),
                NameMethod = nameof(Add)
            });

            Execute(OriginalSapObject, nameof(Add));
            return wrapped;
        }

        public void ToXMLFile(string bstrFileName)
        {
            landedcostsparams.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, nameof(ToXMLFile));
        }

        public string ToXMLString()
        {
            // Unlike ToXMLFile, this method and GetXMLSchema return straight from SAP without
            // calling Execute.
            return landedcostsparams.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return landedcostsparams.GetXMLSchema();
        }
        public override void DisposeImp()
        {
            // The reference is nulled after release, so the field no longer points at the released
            // COM object.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.landedcostsparams;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Because the cast is dynamic, the conversion is checked at runtime, and the
            // assignment throws if newObject cannot convert to LandedCostsParams.
            this.landedcostsparams = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not offered, so callers walk the collection with Count and Item
            // instead.
            throw new System.NotSupportedException();
        }
    }
}
