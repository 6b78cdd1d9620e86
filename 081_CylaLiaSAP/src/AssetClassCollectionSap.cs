/*
 * Wraps a SAPbobsCOM AssetClassCollection COM object and forwards each member to it. Item and Add
 * pass the returned line through Wrapper.GetWrapper, with this collection as the second argument.
 * They then record a DisposeDecriptor in the inherited disposables list and call Execute with the
 * method name. DisposeImp releases the COM object, and GetEnumerator always throws.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.AssetClassCollection))]
    class AssetClassCollectionSap : BaseCOMBridge, AssetClassCollection
    {

        private SAPbobsCOM.AssetClassCollection assetclasscollection;
        /// <summary>
        /// The private setter is used only by DisposeImp to clear the reference after the COM
        /// release.
        /// </summary>
        public SAPbobsCOM.AssetClassCollection OriginalSapObject
        {
            get
            {
                return assetclasscollection;
            }
            private set
            {
                assetclasscollection = value;
            }
        }

        public AssetClassCollectionSap(SAPbobsCOM.AssetClassCollection __assetclasscollection)
        {
            assetclasscollection = __assetclasscollection;
        }


        string token;

        public string Token
        {
            get
            {
                return token;
            }

            set
            {
                token = value;
            }
        }

        public int Count
        {
            get
            {
                return assetclasscollection.Count;
            }
        }

        /// <summary>
        /// The wrapper is held as dynamic, so its conversion to AssetClassLine is checked at run
        /// time on return. The descriptor's lambda reads the field when it is invoked, so it sees
        /// any object set later through SetOriginalSapObject.
        /// </summary>
        public AssetClassLine Item(object vtIndex)
        {

            dynamic aia = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetClassLine>(assetclasscollection.Item(vtIndex), this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = aia, GetOriginSAPValueMethod = () => assetclasscollection.Item(vtIndex), NameMethod = "Item" });
            Execute(OriginalSapObject, "Item");



            return aia;
        }

        public AssetClassLine Add()
        {





            dynamic aia = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetClassLine>(assetclasscollection.Add(), this);
            this.disposables.Add(new DisposeDecriptor() { BaseObject = aia, GetOriginSAPValueMethod = () => assetclasscollection.Add(), NameMethod = "Add" });
            Execute(OriginalSapObject, "Add");



            return aia;
        }

        public void ToXMLFile(string bstrFileName)
        {

            // Unlike ToXMLString and GetXMLSchema, this method calls Execute after forwarding.
            assetclasscollection.ToXMLFile(bstrFileName);
            Execute(OriginalSapObject, "ToXMLFile");


        }

        public string ToXMLString()
        {

            string aia = (string)assetclasscollection.ToXMLString();

            return aia;
        }

        public string GetXMLSchema()
        {

            string aia = (string)assetclasscollection.GetXMLSchema();

            return aia;
        }

        public override void DisposeImp()
        {
            // After this runs, the field is null, so any member that dereferences it throws.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return assetclasscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic cast means an object of the wrong type fails at run time, not at compile
            // time.
            assetclasscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumeration is not supported, so callers must loop with Count and Item instead.
            throw new System.NotSupportedException();
        }
    }
}
