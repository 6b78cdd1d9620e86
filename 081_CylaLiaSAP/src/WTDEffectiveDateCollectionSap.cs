/*
 * Exposes an SAPbobsCOM WTDEffectiveDateCollection through the CylaLia DI interface by forwarding
 * each call to the held COM object. Item and Add wrap the returned COM element with this object as
 * parent. They then record a dispose descriptor pairing that wrapper with a lambda that repeats
 * the same COM call, and report the method name to Execute. The held reference can be swapped
 * through SetOriginalSapObject and is released in DisposeImp.
 */
using System;
using SAPbobsCOM;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.WTDEffectiveDateCollection))]
    class WTDEffectiveDateCollectionSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.WTDEffectiveDateCollection, IBaseSap
    {
        SAPbobsCOM.WTDEffectiveDateCollection wtdeffectivedatecollection;
        public SAPbobsCOM.WTDEffectiveDateCollection OriginalSapObject
        {
            get { return wtdeffectivedatecollection; }
            private set { wtdeffectivedatecollection = value; }
        }

        public WTDEffectiveDateCollectionSap(SAPbobsCOM.WTDEffectiveDateCollection __wtdeffectivedatecollection)
        {
            wtdeffectivedatecollection = __wtdeffectivedatecollection;
        }

        string token;
        public string Token
        {
            get { return token; }
            set { token = value; }
        }
        public int Count
        {
            get { return wtdeffectivedatecollection.Count; }
        }

        public CylaLia.BaseLayer.DI.WTDEffectiveDate Item(object vtIndex)
        {
            dynamic o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDEffectiveDate>(wtdeffectivedatecollection.Item(vtIndex), this);
            // The lambda reads the field when it runs, not now, so after SetOriginalSapObject it
            // queries the same vtIndex on the replacement collection.
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = o, GetOriginSAPValueMethod = () => wtdeffectivedatecollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");
            return o;
        }

        public CylaLia.BaseLayer.DI.WTDEffectiveDate Add()
        {
            dynamic o = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.WTDEffectiveDate>(wtdeffectivedatecollection.Add(), this);
            disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = o, GetOriginSAPValueMethod = () => wtdeffectivedatecollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");
            return o;
        }

        public void ToXMLFile(string bstrFileName)
        {
            wtdeffectivedatecollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");
        }

        /// <summary>
        /// Unlike ToXMLFile, this and GetXMLSchema return directly without reporting to Execute.
        /// </summary>
        public string ToXMLString()
        {
            return wtdeffectivedatecollection.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return wtdeffectivedatecollection.GetXMLSchema();
        }

        public override void DisposeImp()
        {
            // Nulling the reference after release makes later calls such as Count throw
            // NullReferenceException instead of touching a released COM object.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return wtdeffectivedatecollection;
        }

        /// <summary>
        /// A non-collection argument fails the cast with InvalidCastException and leaves the old
        /// reference in place.
        /// </summary>
        public override void SetOriginalSapObject(object newObject)
        {
            wtdeffectivedatecollection = (SAPbobsCOM.WTDEffectiveDateCollection)newObject;
        }
    }
};
