/*
 * Wraps an SAP Business One COM collection of service call type parameters behind the CylaLia
 * interface, forwarding each call to the held COM object. Item and Add wrap the returned COM
 * element through Wrapper.GetWrapper with this bridge as parent, record a dispose descriptor in
 * the inherited disposables list, then pass the call name to Execute. DisposeImp releases the COM
 * object and clears the reference, so members that read it cannot be used afterward.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.Wrapper;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ServiceCallTypeParamsCollection))]
    class ServiceCallTypeParamsCollectionSap : BaseCOMBridge, ServiceCallTypeParamsCollection
    {
        private SAPbobsCOM.ServiceCallTypeParamsCollection servicecalltypeparamscollection;
        public SAPbobsCOM.ServiceCallTypeParamsCollection OriginalSapObject
        {
            get { return this.servicecalltypeparamscollection; }
            private set { this.servicecalltypeparamscollection = value; }

        }
        public ServiceCallTypeParamsCollectionSap(SAPbobsCOM.ServiceCallTypeParamsCollection __servicecalltypeparamscollection)
        {
            this.servicecalltypeparamscollection = __servicecalltypeparamscollection;
        }
        /// <summary>
        /// Only the Token property reads or writes this value.
        /// </summary>
        private string _Token;
        public string Token
        {
            get { return this._Token; }
            set { this._Token = value; }

        }
        public int Count
        {
            get { return this.servicecalltypeparamscollection.Count; }

        }
        public CylaLia.BaseLayer.DI.ServiceCallTypeParams Item(object vtIndex)
        {
            dynamic value = (dynamic)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallTypeParams>(servicecalltypeparamscollection.Item(vtIndex), this);
            // The descriptor keeps a delegate that calls Item again with the same captured
            // vtIndex, so the COM element can be fetched again under the name "Item".
            disposables.Add(new DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => servicecalltypeparamscollection.Item(vtIndex), NameMethod = "Item" });
            this.Execute(OriginalSapObject, "Item");
            return value;
        }
        public CylaLia.BaseLayer.DI.ServiceCallTypeParams Add()
        {
            dynamic value = (dynamic)Wrapper.Wrapper.GetWrapper<SAPbobsCOM.ServiceCallTypeParams>(servicecalltypeparamscollection.Add(), this);
            // This descriptor is recorded under the name "Add", and its delegate calls the
            // collection's Add each time it is invoked.
            disposables.Add(new DisposeDecriptor() { BaseObject = value, GetOriginSAPValueMethod = () => servicecalltypeparamscollection.Add(), NameMethod = "Add" });
            this.Execute(OriginalSapObject, "Add");
            return value;
        }
        public void ToXMLFile(string bstrFileName)
        {
            this.servicecalltypeparamscollection.ToXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "ToXMLFile");
            return;
        }
        public string ToXMLString()
        {
            // Unlike ToXMLFile, no Execute call follows this read.
            dynamic value = (dynamic)this.servicecalltypeparamscollection.ToXMLString();
            return value;
        }
        public string GetXMLSchema()
        {
            dynamic value = (dynamic)this.servicecalltypeparamscollection.GetXMLSchema();
            return value;
        }
        public override void DisposeImp()
        {
            // The release must come before the field is cleared, because it needs the reference
            // that the next line drops.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            return this.servicecalltypeparamscollection;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic value is converted to the COM interface type at runtime, so an object of
            // another type makes the assignment throw.
            this.servicecalltypeparamscollection = (dynamic)newObject;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            throw new System.NotSupportedException();
        }
    }
}
