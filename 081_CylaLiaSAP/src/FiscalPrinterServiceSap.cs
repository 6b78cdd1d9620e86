/*
 * Adapts the SAP fiscal printer service COM object to the base-layer FiscalPrinterService
 * interface by holding it and forwarding each call to it. Base-layer arguments are unwrapped to
 * their SAP objects through the Sap wrapper classes. SAP results are wrapped again through
 * Wrapper.GetWrapper, with this instance as the second argument. Methods that return a new SAP
 * object add a descriptor to the inherited disposables list before calling Execute with the method
 * name, while Update and Delete call Execute without registering anything. DisposeImp releases the
 * held COM object and clears it, and SetOriginalSapObject swaps it.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.FiscalPrinterService))]
    class FiscalPrinterServiceSap : BaseCOMBridge, FiscalPrinterService
    {
        /// <summary>
        /// The single SAP reference used by every forwarding call and read by the delegates stored
        /// in disposables; it is null after DisposeImp, so any later forwarding call throws a
        /// NullReferenceException.
        /// </summary>
        SAPbobsCOM.FiscalPrinterService fiscalprinterservice;
        public SAPbobsCOM.FiscalPrinterService OriginalSapObject
        {
            get
            {
                return fiscalprinterservice;
            }
            private set
            {
                fiscalprinterservice = value;
            }
        }
        public FiscalPrinterServiceSap(SAPbobsCOM.FiscalPrinterService __fiscalprinterservice)
        {
            OriginalSapObject = __fiscalprinterservice;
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
        public object GetDataInterface(CylaLia.BaseLayer.DI.FiscalPrinterServiceDataInterfaces enumMSDI)
        {
            // The base-layer enum value is converted to SAP's matching enum before the call, and
            // the returned data interface is wrapped with this object passed along.
            SAPbobsCOM.FiscalPrinterServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.FiscalPrinterServiceDataInterfaces>(enumMSDI);
            object result = Wrapper.Wrapper.GetWrapper(fiscalprinterservice.GetDataInterface(_enummsdi), this);
            return result;
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            object result = Wrapper.Wrapper.GetWrapper(fiscalprinterservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            return result;
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            object result = Wrapper.Wrapper.GetWrapper(fiscalprinterservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            return result;
        }
        public CylaLia.BaseLayer.DI.FiscalPrinter GetFiscalPrinter(CylaLia.BaseLayer.DI.FiscalPrinterParams pIFiscalPrinterParams)
        {
            // The argument must be a FiscalPrinterParamsSap: any other implementation, or null,
            // makes the as-cast yield null, and the property read then throws a
            // NullReferenceException before SAP is reached.
            SAPbobsCOM.FiscalPrinterParams _pifiscalprinterparams = (pIFiscalPrinterParams as FiscalPrinterParamsSap).OriginalSapObject;
            dynamic _pifiscalprinterSAP = Wrapper.Wrapper.GetWrapper(fiscalprinterservice.GetFiscalPrinter(_pifiscalprinterparams), this);
            // The descriptor keeps the wrapper, the method name and a delegate that repeats the
            // same SAP call with the captured params; the delegate reads the fiscalprinterservice
            // field when it runs, so it uses whatever object SetOriginalSapObject last stored.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _pifiscalprinterSAP,
                GetOriginSAPValueMethod = delegate ()
                {
                    return fiscalprinterservice.GetFiscalPrinter(_pifiscalprinterparams);
                },
                NameMethod = "GetFiscalPrinter"
            }
      );
            Execute(OriginalSapObject, "GetFiscalPrinter");
            // The wrapper is typed dynamic, so this conversion to the interface type is checked
            // only at run time.
            CylaLia.BaseLayer.DI.FiscalPrinter result = _pifiscalprinterSAP;
            return result;
        }
        public CylaLia.BaseLayer.DI.FiscalPrinterParams AddFiscalPrinter(CylaLia.BaseLayer.DI.FiscalPrinter pIFiscalPrinter)
        {
            // Same unwrapping rule as in GetFiscalPrinter, here requiring a FiscalPrinterSap.
            SAPbobsCOM.FiscalPrinter _pifiscalprinter = (pIFiscalPrinter as FiscalPrinterSap).OriginalSapObject;
            dynamic _pifiscalprinterparamsSAP = Wrapper.Wrapper.GetWrapper(fiscalprinterservice.AddFiscalPrinter(_pifiscalprinter), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _pifiscalprinterparamsSAP,
                GetOriginSAPValueMethod = delegate ()
                {
                    return fiscalprinterservice.AddFiscalPrinter(_pifiscalprinter);
                },
                NameMethod = "AddFiscalPrinter"
            }
      );
            Execute(OriginalSapObject, "AddFiscalPrinter");
            CylaLia.BaseLayer.DI.FiscalPrinterParams result = _pifiscalprinterparamsSAP;
            return result;
        }
        public void UpdateFiscalPrinter(CylaLia.BaseLayer.DI.FiscalPrinter pIFiscalPrinter)
        {
            SAPbobsCOM.FiscalPrinter _pifiscalprinter = (pIFiscalPrinter as FiscalPrinterSap).OriginalSapObject;
            // Nothing comes back from this call, so no descriptor is registered and Execute runs
            // right after the SAP update returns.
            fiscalprinterservice.UpdateFiscalPrinter(_pifiscalprinter);
            Execute(OriginalSapObject, "UpdateFiscalPrinter");
        }
        public void DeleteFiscalPrinter(CylaLia.BaseLayer.DI.FiscalPrinterParams pIFiscalPrinterParams)
        {
            SAPbobsCOM.FiscalPrinterParams _pifiscalprinterparams = (pIFiscalPrinterParams as FiscalPrinterParamsSap).OriginalSapObject;
            fiscalprinterservice.DeleteFiscalPrinter(_pifiscalprinterparams);
            Execute(OriginalSapObject, "DeleteFiscalPrinter");
        }
        public CylaLia.BaseLayer.DI.FiscalPrintersParams GetFiscalPrinterList()
        {
            // The delegate below repeats this parameterless list call, so it needs no captured
            // arguments.
            dynamic _pifiscalprinterslistparamsSAP = Wrapper.Wrapper.GetWrapper(fiscalprinterservice.GetFiscalPrinterList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = _pifiscalprinterslistparamsSAP,
                GetOriginSAPValueMethod = delegate ()
                {
                    return fiscalprinterservice.GetFiscalPrinterList();
                },
                NameMethod = "GetFiscalPrinterList"
            }
      );
            Execute(OriginalSapObject, "GetFiscalPrinterList");
            CylaLia.BaseLayer.DI.FiscalPrintersParams result = _pifiscalprinterslistparamsSAP;
            return result;
        }
        public override void DisposeImp()
        {
            // The COM reference is released before the field is cleared, because after the null
            // assignment it would no longer be reachable from here.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
        {
            var o = fiscalprinterservice;
            return o;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The dynamic conversion checks at run time that the new object is a
            // SAPbobsCOM.FiscalPrinterService; it becomes the target of all later calls and of
            // delegates already registered.
            fiscalprinterservice = (dynamic)newObject;
        }
    }
}
