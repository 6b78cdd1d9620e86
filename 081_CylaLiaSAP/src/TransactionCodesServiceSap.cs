/*
 * Adapts an SAPbobsCOM TransactionCodesService COM object to the BaseLayer.DI
 * TransactionCodesService interface. Each method unwraps BaseLayer arguments to their SAP objects
 * through the matching Sap wrapper classes and forwards the call to the COM service. Any COM
 * object that comes back is wrapped with Wrapper.GetWrapper, passing this instance. Add, Update,
 * Delete, Get and GetList then call Execute with the method name. Add, Get and GetList also record
 * a DisposeDecriptor in the inherited disposables list.
 */
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    using CylaLia.BaseLayer.DI;
    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;
    using SAPbobsCOM;

    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TransactionCodesService))]
    internal class TransactionCodesServiceSap : BaseCOMBridge, BaseLayer.DI.TransactionCodesService
    {
        private SAPbobsCOM.TransactionCodesService transactioncodesservice;
        public SAPbobsCOM.TransactionCodesService OriginalSapObject
        {
            get
            {
                return transactioncodesservice;
            }
            private set
            {
                this.transactioncodesservice = value;
            }
        }

        /// <summary>
        /// Stores the COM service that every forwarding method uses directly, so it must be
        /// non-null before any call.
        /// </summary>
        public TransactionCodesServiceSap(SAPbobsCOM.TransactionCodesService __transactioncodesservice) : base() { transactioncodesservice = __transactioncodesservice; }
        private string _Token;
        public string Token
        {
            get { return _Token; }
            set
            {
                _Token = value;
            }
        }

        public object GetDataInterface(BaseLayer.DI.TransactionCodesServiceDataInterfaces enumMSDI)
        {

            SAPbobsCOM.TransactionCodesServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TransactionCodesServiceDataInterfaces>(enumMSDI);
            // The BaseLayer enum is mapped to the SAP enum with ConvertEnum before the call, and
            // the returned COM object is wrapped.
            return Wrapper.Wrapper.GetWrapper(transactioncodesservice.GetDataInterface(_enummsdi), this);
        }

    public object GetDataInterfaceFromXMLFile(string bstrFileName)
    {


            return Wrapper.Wrapper.GetWrapper(transactioncodesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
    }

    public object GetDataInterfaceFromXMLString(string bstrXMLString)
    {


            return Wrapper.Wrapper.GetWrapper(transactioncodesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
    }
    public BaseLayer.DI.TransactionCodeParams Add(BaseLayer.DI.TransactionCode pITransactionCode)
    {

            // The argument must be a TransactionCodeSap. Any other implementation makes the
            // as-cast null, and reading OriginalSapObject then throws.
            SAPbobsCOM.TransactionCode _pitransactioncode = ((object)pITransactionCode as TransactionCodeSap).OriginalSapObject;
            object _tipret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransactionCodeParams>(transactioncodesservice.Add(_pitransactioncode), this);
            // The descriptor pairs the returned wrapper with a lambda that repeats the SAP Add
            // call with the same object. Execute runs only after the COM call has returned.
            disposables.Add(new DisposeDecriptor { BaseObject = _tipret, GetOriginSAPValueMethod = () => transactioncodesservice.Add(_pitransactioncode), NameMethod = "Add" }); Execute(OriginalSapObject, "Add");
            // The cast goes through dynamic, so the conversion to the interface is resolved at run
            // time.
            return (BaseLayer.DI.TransactionCodeParams)(dynamic)_tipret;
    }
    public void Update(BaseLayer.DI.TransactionCode pITransactionCode)
    {


            SAPbobsCOM.TransactionCode _pitransactioncode = ((object)pITransactionCode as TransactionCodeSap).OriginalSapObject;
            // Update returns nothing, so unlike Add no descriptor is recorded.
            transactioncodesservice.Update(_pitransactioncode); Execute(OriginalSapObject, "Update");
    }
    public void Delete(BaseLayer.DI.TransactionCodeParams pITransactionCodeParams)
    {


            SAPbobsCOM.TransactionCodeParams _pitransactioncodeparams = ((object)pITransactionCodeParams as TransactionCodeParamsSap).OriginalSapObject;
            transactioncodesservice.Delete(_pitransactioncodeparams); Execute(OriginalSapObject, "Delete");
    }
    public BaseLayer.DI.TransactionCode Get(BaseLayer.DI.TransactionCodeParams pITransactionCodeParams)
    {

            SAPbobsCOM.TransactionCodeParams _pitransactioncodeparams = ((object)pITransactionCodeParams as TransactionCodeParamsSap).OriginalSapObject;
            // Same pattern as Add. The stored lambda repeats Get with the same params object.
            object _tipret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransactionCode>(transactioncodesservice.Get(_pitransactioncodeparams), this);disposables.Add(new DisposeDecriptor {BaseObject = _tipret,GetOriginSAPValueMethod = () => transactioncodesservice.Get(_pitransactioncodeparams),NameMethod = "Get"});Execute(OriginalSapObject, "Get");
            return (BaseLayer.DI.TransactionCode)(dynamic)_tipret;
    }
        public BaseLayer.DI.TransactionCodeParamsCollection GetList()
    {


            // GetList takes no argument, so its lambda needs no captured SAP object.
            object _tipret = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TransactionCodeParamsCollection>(transactioncodesservice.GetList(), this);disposables.Add(new DisposeDecriptor {BaseObject = _tipret,GetOriginSAPValueMethod = () => transactioncodesservice.GetList(),NameMethod = "GetList"});Execute(OriginalSapObject, "GetList");
            return (BaseLayer.DI.TransactionCodeParamsCollection)(dynamic)_tipret;
    }
        public override void DisposeImp()
        {
            // Releases the COM service first. Setting the property to null afterwards means later
            // forwarding calls fail instead of using a released object.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
                        public override Object GetOriginalSapObject()
        {
            return transactioncodesservice;
        }

        public override void SetOriginalSapObject(Object newObject)
        {
            // Replaces the wrapped COM service. The dynamic cast throws at run time if the object
            // is not a TransactionCodesService.
            transactioncodesservice = (SAPbobsCOM.TransactionCodesService)(dynamic)newObject;
        }

    }
}
