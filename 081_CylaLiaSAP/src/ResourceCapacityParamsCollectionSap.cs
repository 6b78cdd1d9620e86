/*
 * Adapts an SAP Business One DI API resource capacity parameters collection to the CylaLia
 * base-layer interface by holding the COM object and forwarding calls to it. Items returned by
 * Item and Add are wrapped with this collection as parent. Each is recorded in the disposables
 * list with a lambda that can fetch the underlying SAP value again. Most forwarding calls then
 * pass the raw object and the member name to Execute. DisposeImp releases the COM object, and
 * SetOriginalSapObject lets the held object be replaced.
 */
using System;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceCapacityParamsCollection))]
    internal class ResourceCapacityParamsCollectionSap : BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ResourceCapacityParamsCollection
    {
        
        public SAPbobsCOM.ResourceCapacityParamsCollection OriginalSapObject
        {
            get { return this.resourcecapacityparamscollection; }
            private set
            {
                resourcecapacityparamscollection = value;
            }
        }

        public ResourceCapacityParamsCollectionSap(SAPbobsCOM.ResourceCapacityParamsCollection __resourcecapacityparamscollection)
        {
            this.resourcecapacityparamscollection = __resourcecapacityparamscollection;
        }

        private SAPbobsCOM.ResourceCapacityParamsCollection resourcecapacityparamscollection;

        string token;
        public string Token
        {
            set
            {
                token = value;
            }
            get
            {
                return token;
            }
        }
        

        public int Count
        {
            get { return this.resourcecapacityparamscollection.Count; }
        }

        public BaseLayer.DI.ResourceCapacityParams Item(object vtIndex)
        {
            // The wrapper is created with this collection as its parent, and the descriptor's
            // lambda captures vtIndex so the same SAP item can be fetched again by the same index.
            dynamic __result = Wrapper.Wrapper.GetWrapper<ResourceCapacityParams>(this.resourcecapacityparamscollection.Item(vtIndex), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = __result, GetOriginSAPValueMethod = () => this.resourcecapacityparamscollection.Item(vtIndex), NameMethod = "Item" });
            this.Execute(this.OriginalSapObject, "Item");
            return __result;
        }


         public CylaLia.BaseLayer.DI.ResourceCapacityParams Add()
        {
            dynamic __result = Wrapper.Wrapper.GetWrapper<ResourceCapacityParams>(this.resourcecapacityparamscollection.Add(), this);
            this.disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = __result, GetOriginSAPValueMethod = () => this.resourcecapacityparamscollection.Add(), NameMethod = "Add" });
            // Execute runs only after the new wrapper has been registered, receiving the raw COM
            // object and the member name.
            this.Execute(this.OriginalSapObject, "Add");
            return __result;
        }

         public void ToXMLFile(string bstrFileName)
        {
            this.resourcecapacityparamscollection.ToXMLFile(bstrFileName);
            this.Execute(this.OriginalSapObject, "ToXMLFile");
        }


         public string ToXMLString()
        {
            // Unlike ToXMLFile, this method and GetXMLSchema return the SAP result directly
            // without calling Execute.
            string __result = this.resourcecapacityparamscollection.ToXMLString();

            return __result;
        }


         public string GetXMLSchema()
        {
            string __result = this.resourcecapacityparamscollection.GetXMLSchema();

            return __result;
        }


        public override void DisposeImp()
        {
            // The release is given the live COM object, and clearing the property afterwards drops
            // the wrapper's own reference to it.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.resourcecapacityparamscollection;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The direct cast throws InvalidCastException for any object that is not the SAP
            // collection type, while null is accepted.
            this.resourcecapacityparamscollection = (SAPbobsCOM.ResourceCapacityParamsCollection)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }

}
