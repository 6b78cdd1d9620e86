/*
 * Exposes a SAPbobsCOM.ResourceWarehouse COM object through the BaseLayer.DI.ResourceWarehouse
 * interface by forwarding each property and XML method to the wrapped object. Enum values are
 * converted between the SAP and BaseLayer types on every get and set. The UserFields wrapper is
 * built on first access and then registered with the base bridge's disposables. DisposeImp
 * releases the COM object, so nothing should be called on this wrapper afterwards.
 */
using CylaLia.BaseLayer;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.ResourceWarehouse))]
    class ResourceWarehouseSap : BaseCom.BaseCOMBridge, BaseLayer.DI.ResourceWarehouse, System.IDisposable, BaseLayer.IBaseSap
    {
        private SAPbobsCOM.ResourceWarehouse resourcewarehouse;

        /// <summary>
        /// Reads and writes the same field as the constructor; the private setter exists so
        /// DisposeImp can clear it.
        /// </summary>
        public SAPbobsCOM.ResourceWarehouse OriginalSapObject { get => resourcewarehouse; private set => resourcewarehouse = value; }

        public ResourceWarehouseSap(SAPbobsCOM.ResourceWarehouse __resourcewarehouse)
        {
            resourcewarehouse = __resourcewarehouse;
        }

        /// <summary>
        /// Only stored and returned here; no other member of this class reads it.
        /// </summary>
        private string token;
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
        public string Code
        {
            get
            {
                return resourcewarehouse.Code;
            }
        }

        public string Warehouse
        {
            get
            {
                return resourcewarehouse.Warehouse;
            }
            set
            {
                resourcewarehouse.Warehouse = value;
            }
        }

        public BaseLayer.DI.BoYesNoEnum Locked
        {
            get
            {
                return Wrapper.Wrapper.ConvertEnum<BaseLayer.DI.BoYesNoEnum>(resourcewarehouse.Locked);
            }
            set
            {
                resourcewarehouse.Locked = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BoYesNoEnum>(value);
            }
        }

        private BaseLayer.DI.Fields userfields;
        public BaseLayer.DI.Fields UserFields
        {
            get
            {
                // First access builds the wrapper and later calls reuse it; the registered
                // delegate reads UserFields from whatever object resourcewarehouse holds at that
                // moment, including one installed by SetOriginalSapObject.
                if (this.userfields == null)
                {
                    userfields = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Fields>(resourcewarehouse.UserFields, this);
                    disposables.Add(new BaseCom.DisposeDecriptor() { BaseObject = userfields, GetOriginSAPValueMethod = () => { return this.resourcewarehouse.UserFields; }, NameProperty = "UserFields" });
                }
                return userfields;
            }
        }

        public void ToXMLFile(string bstrFileName)
        {
            this.resourcewarehouse.ToXMLFile(bstrFileName);
            // ToXMLFile, FromXMLFile and FromXMLString pass the COM object and their own name to
            // Execute after the COM call; ToXMLString and GetXMLSchema do not.
            this.Execute(OriginalSapObject, "ToXMLFile");
        }

        public string ToXMLString()
        {
            return this.resourcewarehouse.ToXMLString();
        }

        public string GetXMLSchema()
        {
            return this.resourcewarehouse.GetXMLSchema();
        }

        public void FromXMLFile(string bstrFileName)
        {
            this.resourcewarehouse.FromXMLFile(bstrFileName);
            this.Execute(OriginalSapObject, "FromXMLFile");
        }

        public void FromXMLString(string bstrXML)
        {
            this.resourcewarehouse.FromXMLString(bstrXML);
            this.Execute(OriginalSapObject, "FromXMLString");
        }

        public override void DisposeImp()
        {
            // The field becomes null, so any later property or method call throws
            // NullReferenceException.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return resourcewarehouse;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked only at run time, so an object of another type
            // fails here with a binder exception.
            resourcewarehouse = (dynamic)newObject;
        }
    }
}
