/*
 * Exposes an SAPbobsCOM BinLocationFieldsService COM object through the CylaLia
 * BinLocationFieldsService interface by forwarding each call to the held COM object. Wrapper-typed
 * arguments are unwrapped to their OriginalSapObject before the call, and COM results are wrapped
 * again by Wrapper.GetWrapper with this bridge as parent. Get and GetList record, in the inherited
 * disposables list, the wrapped result together with a delegate that repeats the same COM call.
 * After each service call succeeds, the inherited Execute receives the COM object and the method
 * name.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.BinLocationFieldsService))]
    class BinLocationFieldsServiceSap : BaseCOMBridge, BinLocationFieldsService
    {
        private SAPbobsCOM.BinLocationFieldsService binlocationfieldsservice; 
        public SAPbobsCOM.BinLocationFieldsService OriginalSapObject
        {
            get
            {
                return binlocationfieldsservice;
            }
            private set
            {
                binlocationfieldsservice = value;
            }
        }

        public BinLocationFieldsServiceSap(SAPbobsCOM.BinLocationFieldsService __binlocationfieldsservice)
        {
            binlocationfieldsservice = __binlocationfieldsservice;
        }

        private string token;

        public string Token
        {
            get { return token; }
            set{token = value;}
        }


        /// <summary>
        /// The wrapper enum is mapped to the SAP enum by ConvertEnum before the call; the wrapped
        /// result is returned as object, so callers must cast it.
        /// </summary>
        public object GetDataInterface(BinLocationFieldsServiceDataInterfaces enumMSDI)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(binlocationfieldsservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.BinLocationFieldsServiceDataInterfaces>(enumMSDI)), this);
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(binlocationfieldsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(binlocationfieldsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        public BinLocationField Get(BinLocationFieldParams pIBinLocationFieldParams)
        {
            // The argument must be a BinLocationFieldParamsSap: for null or any other
            // implementation the as-cast yields null and reading OriginalSapObject throws
            // NullReferenceException.
            SAPbobsCOM.BinLocationFieldParams _pibinlocationfieldparams = (pIBinLocationFieldParams as BinLocationFieldParamsSap).OriginalSapObject;
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationField>(binlocationfieldsservice.Get(_pibinlocationfieldparams), this);
            // The lambda captures the unwrapped parameter, so the identical COM Get can be run
            // again later under the name "Get".
            this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = new Func<object>(() => binlocationfieldsservice.Get(_pibinlocationfieldparams)), NameMethod = "Get" });
            // Runs only if the COM call above did not throw.
            this.Execute(this.OriginalSapObject, "Get");
            return result;
        }

        public void Update(BinLocationField pIBinLocationField)
        {
          // Same precondition as Get: only a BinLocationFieldSap argument can be unwrapped.
          SAPbobsCOM.BinLocationField _pibinlocationfield = (pIBinLocationField as BinLocationFieldSap).OriginalSapObject;
        binlocationfieldsservice.Update(_pibinlocationfield);
        this.Execute(this.OriginalSapObject, "Update");
        }

        public BinLocationFieldCollectionParams GetList()
        {
            var result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.BinLocationFieldCollectionParams>(binlocationfieldsservice.GetList(), this);
            this.disposables.Add(new DisposeDecriptor { BaseObject = result, GetOriginSAPValueMethod = new Func<object>(() => binlocationfieldsservice.GetList()), NameMethod = "GetList" });
            this.Execute(this.OriginalSapObject, "GetList");
            return result;
        }

        public override void DisposeImp()
        {
            // After release the field is null, so any later forwarding call on this bridge throws.
            Memory.ReleaseCOMObject(this.OriginalSapObject);
            this.OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return this.binlocationfieldsservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion is checked at run time; an object that is not the SAP service
            // type throws RuntimeBinderException.
            this.binlocationfieldsservice = (dynamic)newObject;
        }
    }
}
