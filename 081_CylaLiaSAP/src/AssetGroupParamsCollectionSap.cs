/*
 * Wraps an SAP Business One COM asset group parameters collection behind the CylaLia
 * AssetGroupParamsCollection interface and forwards each call to the held COM object. Item and Add
 * wrap each returned child in a wrapper tied to this bridge. They also record the child in the
 * inherited disposables list, with a delegate that can fetch the underlying COM value again. Item,
 * Add and ToXMLFile then pass their call name to the inherited Execute, while Count and the XML
 * getters do not.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    using PostSharp.Patterns.Diagnostics;
    using CylaLia.SAP.Wrapper;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Common;

    /// <summary>
    /// Links this bridge class to the COM type it wraps.
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AssetGroupParamsCollection))]

    internal class AssetGroupParamsCollectionSap : BaseCOMBridge, AssetGroupParamsCollection
    {
        public SAPbobsCOM.AssetGroupParamsCollection OriginalSapObject { 
            get {
                return assetgroupparamscollection;}
            private set {
            assetgroupparamscollection = value;} }


        /// <summary>
        /// The wrapped COM object, which SetOriginalSapObject replaces and DisposeImp sets to null.
        /// </summary>
        private SAPbobsCOM.AssetGroupParamsCollection assetgroupparamscollection;

        public AssetGroupParamsCollectionSap(SAPbobsCOM.AssetGroupParamsCollection __assetgroupparamscollection)
        {
            assetgroupparamscollection = __assetgroupparamscollection;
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
                return assetgroupparamscollection.Count;
            }
        }

        /// <summary>
        /// A foreach over this collection fails at run time, so elements can be reached only
        /// through Count and Item.
        /// </summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            {
                throw new System.NotSupportedException();
            }
        }

        public AssetGroupParams Item(object vtIndex)
        {
            // The dynamic result is converted to AssetGroupParams at run time when it is returned.
            dynamic returnValue =  CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetGroupParams>( assetgroupparamscollection.Item(vtIndex ),this);
            // The delegate captures vtIndex, so calling it repeats the same Item lookup on
            // whichever COM object the field holds at that moment.
            disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return assetgroupparamscollection.Item(vtIndex) ; }, NameMethod = "Item" });
            this.Execute(OriginalSapObject, "Item");
            return returnValue;
        }

        public AssetGroupParams Add()
        {
            dynamic returnValue =  CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AssetGroupParams>( assetgroupparamscollection.Add(),this);
            disposables.Add(new DisposeDecriptor() { BaseObject = returnValue, GetOriginSAPValueMethod = () => { return assetgroupparamscollection.Add() ; }, NameMethod = "Add" });
            this.Execute(OriginalSapObject, "Add");
            return returnValue;
        }

        public void ToXMLFile(string bstrFileName)
        {
            assetgroupparamscollection.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            string returnValue =  assetgroupparamscollection.ToXMLString();
            return returnValue;
        }

        public string GetXMLSchema()
        {
            string returnValue =  assetgroupparamscollection.GetXMLSchema();
            return returnValue;
        }

        /// <summary>
        /// After this runs, the field is null, so any later forwarded call has no object to act on.
        /// </summary>
        public override void DisposeImp()
        {
            Memory.ReleaseCOMObject(OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            object result = OriginalSapObject;
            return result;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            {
                // Through the dynamic conversion, an object of the wrong type fails only at run
                // time, not at compile time.
                this.assetgroupparamscollection = (dynamic)newObject;
            }
        }
    }
}
