/*
 * Exposes the tax code determination service to the rest of the program by wrapping the SAP DI COM
 * service behind the base-layer interface. Each call unwraps any base-layer argument to its
 * underlying SAP object, forwards it to the COM service, wraps the result with this instance as
 * owner, and reports the method name through Execute. Get, Add and list results are also recorded
 * in disposables together with a delegate that repeats the same service call. DisposeImp releases
 * the COM service, after which the wrapped reference is null.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using SAPbobsCOM;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.TaxCodeDeterminationsService))]
    class TaxCodeDeterminationsServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.TaxCodeDeterminationsService,IBaseSap
    {
        /// <summary>
        /// Backing field for OriginalSapObject; GetOriginalSapObject and SetOriginalSapObject read
        /// and replace it directly.
        /// </summary>
        private SAPbobsCOM.TaxCodeDeterminationsService taxcodedeterminationsservice;
        public SAPbobsCOM.TaxCodeDeterminationsService OriginalSapObject { get { return taxcodedeterminationsservice; } private set { taxcodedeterminationsservice = value; } }
        public TaxCodeDeterminationsServiceSap(SAPbobsCOM.TaxCodeDeterminationsService __taxcodedeterminationsservice)
        {
            this.taxcodedeterminationsservice = __taxcodedeterminationsservice;
        }
        String token;
        public String Token
        {
            get
            {
                return this.token;
            }
            set
            {
                this.token = value;
            }
        }
        /// <summary>
        /// The base-layer enum is converted to the matching SAP enum before the call, and the
        /// returned COM object is wrapped with this service as its owner.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.TaxCodeDeterminationsServiceDataInterfaces enumMSDI)
        {
            var p = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxCodeDeterminationsServiceDataInterfaces>(enumMSDI);
            return Wrapper.Wrapper.GetWrapper(taxcodedeterminationsservice.GetDataInterface(p), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return Wrapper.Wrapper.GetWrapper(taxcodedeterminationsservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return Wrapper.Wrapper.GetWrapper(taxcodedeterminationsservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        public CylaLia.BaseLayer.DI.TaxCodeDetermination GetTaxCodeDetermination(CylaLia.BaseLayer.DI.TaxCodeDeterminationParams pITaxCodeDeterminationParams)
        {
            // The argument must be a TaxCodeDeterminationParamsSap: any other implementation makes
            // the as cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            var _pitaxcodedeterminationparams = (pITaxCodeDeterminationParams as TaxCodeDeterminationParamsSap).OriginalSapObject;

            var Wrapper = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(taxcodedeterminationsservice.GetTaxCodeDetermination(_pitaxcodedeterminationparams), this));
            // The descriptor holds the returned wrapper, the method name and a delegate that calls
            // GetTaxCodeDetermination again with the same unwrapped parameters.
            disposables.Add(new DisposeDecriptor { BaseObject = Wrapper, GetOriginSAPValueMethod = () => taxcodedeterminationsservice.GetTaxCodeDetermination(_pitaxcodedeterminationparams), NameMethod = "GetTaxCodeDetermination" });
            // Execute runs only after the SAP call has returned and its result has been wrapped
            // and recorded.
            Execute(OriginalSapObject, "GetTaxCodeDetermination");
            return Wrapper;
        }
        public CylaLia.BaseLayer.DI.TaxCodeDeterminationParams AddTaxCodeDetermination(CylaLia.BaseLayer.DI.TaxCodeDetermination pITaxCodeDetermination)
        {
            // Only a TaxCodeDeterminationSap is accepted here; other implementations fail with
            // NullReferenceException on the unwrap.
            var _pitaxcodedetermination = (pITaxCodeDetermination as TaxCodeDeterminationSap).OriginalSapObject;

            var Wrapper = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(taxcodedeterminationsservice.AddTaxCodeDetermination(_pitaxcodedetermination), this));
            // The recorded delegate repeats the AddTaxCodeDetermination call with the same
            // unwrapped determination.
            disposables.Add(new DisposeDecriptor { BaseObject = Wrapper, GetOriginSAPValueMethod = () => taxcodedeterminationsservice.AddTaxCodeDetermination(_pitaxcodedetermination), NameMethod = "AddTaxCodeDetermination" });
            Execute(OriginalSapObject, "AddTaxCodeDetermination");
            return Wrapper;
        }
        public void UpdateTaxCodeDetermination(CylaLia.BaseLayer.DI.TaxCodeDetermination pITaxCodeDetermination)
        {
            // Unlike Get and Add, Update returns nothing, so no wrapper is created and nothing is
            // added to disposables.
            var p = (pITaxCodeDetermination as TaxCodeDeterminationSap).OriginalSapObject;

            taxcodedeterminationsservice.UpdateTaxCodeDetermination(p);
            Execute(OriginalSapObject, "UpdateTaxCodeDetermination");
        }
        public void DeleteTaxCodeDetermination(CylaLia.BaseLayer.DI.TaxCodeDeterminationParams pITaxCodeDeterminationParams)
        {
            // Delete accepts only TaxCodeDeterminationParamsSap, and like Update it records
            // nothing in disposables.
            var p = (pITaxCodeDeterminationParams as TaxCodeDeterminationParamsSap).OriginalSapObject;

            taxcodedeterminationsservice.DeleteTaxCodeDetermination(p);
            Execute(OriginalSapObject, "DeleteTaxCodeDetermination");
        }
        public CylaLia.BaseLayer.DI.TaxCodeDeterminationsParams GetTaxCodeDeterminationList()
        {
            // The list call takes no arguments, so its recorded delegate is the same parameterless
            // call.
            var Wrapper = (CylaLia.SAP.Wrapper.Wrapper.GetWrapper(taxcodedeterminationsservice.GetTaxCodeDeterminationList(), this));
            disposables.Add(new DisposeDecriptor { BaseObject = Wrapper, GetOriginSAPValueMethod = () => taxcodedeterminationsservice.GetTaxCodeDeterminationList(), NameMethod = "GetTaxCodeDeterminationList" });
            Execute(OriginalSapObject, "GetTaxCodeDeterminationList");
            return Wrapper;
        }
        public override void DisposeImp()
        {
            // The COM object is released first, then the reference is cleared, so
            // GetOriginalSapObject returns null after disposal.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject=null;
        }
        public override object GetOriginalSapObject()
        {
            return taxcodedeterminationsservice;
        }
        public override void SetOriginalSapObject(object newObject)
        {
            // The direct cast throws InvalidCastException for a non-null object of another type,
            // while null is stored as is.
            this.taxcodedeterminationsservice = (SAPbobsCOM.TaxCodeDeterminationsService)newObject;
        }
    }
}
