/*
 * Adapts a SAPbobsCOM EWBTransporterService to the library's EWBTransporterService interface by
 * forwarding each call to one held COM object. Wrapper arguments are unwrapped to their SAP
 * objects before the call, and SAP results are wrapped by Wrapper.GetWrapper with this instance as
 * owner. Methods that return an object also register it in the base class's disposables. Each
 * transporter operation ends by calling Execute with its own name. The held COM object is the
 * shared state: SetOriginalSapObject swaps it and DisposeImp releases it.
 */
using System;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    [Wraps(WrapperType = typeof(SAPbobsCOM.EWBTransporterService))]
    internal class EWBTransporterServiceSap : BaseCOMBridge, EWBTransporterService
    {
        /// <summary>
        /// The inner COM object that every forwarding method calls; it is null after DisposeImp.
        /// </summary>
        private SAPbobsCOM.EWBTransporterService ewbtransporterservice;
        public SAPbobsCOM.EWBTransporterService OriginalSapObject
        {
            get
            {
                return this.ewbtransporterservice;
            }
            [Log("detailed")]
            private set
            {
                this.ewbtransporterservice = value;
            }
        }
        [Log("detailed")]
        public EWBTransporterServiceSap(SAPbobsCOM.EWBTransporterService __ewbtransporterservice)
        {
            this.ewbtransporterservice = __ewbtransporterservice;
        }
        /// <summary>
        /// Only stored and returned here; no shown method passes it to the SAP service.
        /// </summary>
        private string _token;
        public string Token
        {
            get
            {
                return this._token;
            }
            [Log("detailed")]
            set
            {
                this._token = value;
            }
        }
        [Log("detailed")]
        public object GetDataInterface(EWBTransporterServiceDataInterfaces enumMSDI)
        {
            // The library enum is converted to the SAP enum before the COM call, so both enums
            // need matching members for the conversion to succeed.
            SAPbobsCOM.EWBTransporterServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.EWBTransporterServiceDataInterfaces>(enumMSDI);
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ewbtransporterservice.GetDataInterface(_enummsdi), this);
        }
        [Log("detailed")]
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ewbtransporterservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        [Log("detailed")]
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(ewbtransporterservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        [Log("detailed")]
        public EWBTransporter GetTransporter(EWBTransporterParams pIEWBTransporterParams)
        {
            // Precondition: the argument must be an EWBTransporterParamsSap, because the as-cast
            // yields null for any other type and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.EWBTransporterParams _piewbtransporterparams = (pIEWBTransporterParams as EWBTransporterParamsSap).OriginalSapObject;
            var @object = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporter>(ewbtransporterservice.GetTransporter(_piewbtransporterparams), this);
            // The lambda reads the ewbtransporterservice field only when it runs. It therefore
            // repeats GetTransporter with the same params on whichever COM object is current at
            // that time, including one set later through SetOriginalSapObject.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = @object,
                GetOriginSAPValueMethod = () => { return ewbtransporterservice.GetTransporter(_piewbtransporterparams); },
                NameMethod = "GetTransporter"
            });
            // Execute runs only after the SAP call has returned and its result has been
            // registered. If the COM call throws, neither step happens.
            Execute(this.OriginalSapObject, "GetTransporter");
            return @object;
        }
        [Log("detailed")]
        public EWBTransporterParams AddTransporter(EWBTransporter pIEWBTransporter)
        {
            // Same cast rule as above: the argument must be an EWBTransporterSap.
            SAPbobsCOM.EWBTransporter _piewbtransporter = (pIEWBTransporter as EWBTransporterSap).OriginalSapObject;
            var @object = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporterParams>(ewbtransporterservice.AddTransporter(_piewbtransporter), this);
            // The recorded lambda calls AddTransporter again when invoked, so running it repeats
            // the add on the SAP side rather than just reading a value.
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = @object,
                GetOriginSAPValueMethod = () => { return ewbtransporterservice.AddTransporter(_piewbtransporter); },
                NameMethod = "AddTransporter"
            });
            Execute(this.OriginalSapObject, "AddTransporter");
            return @object;
        }
        [Log("detailed")]
        public void UpdateTransporter(EWBTransporter pIEWBTransporter)
        {
            SAPbobsCOM.EWBTransporter _piewbtransporter = (pIEWBTransporter as EWBTransporterSap).OriginalSapObject;
            // Void operations return nothing to wrap, so they skip disposables registration and go
            // straight from the COM call to Execute.
            ewbtransporterservice.UpdateTransporter(_piewbtransporter);

            Execute(this.OriginalSapObject, "UpdateTransporter");
        }
        [Log("detailed")]
        public void DeleteTransporter(EWBTransporterParams pIEWBTransporterParams)
        {
            SAPbobsCOM.EWBTransporterParams _piewbtransporterparams = (pIEWBTransporterParams as EWBTransporterParamsSap).OriginalSapObject;
            ewbtransporterservice.DeleteTransporter(_piewbtransporterparams);

            Execute(this.OriginalSapObject, "DeleteTransporter");
        }
        [Log("detailed")]
        public EWBTransporterParamsCollection GetEWBTransporterList()
        {
            var @object = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.EWBTransporterParamsCollection>(ewbtransporterservice.GetEWBTransporterList(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = @object,
                GetOriginSAPValueMethod = () => { return ewbtransporterservice.GetEWBTransporterList(); },
                NameMethod = "GetEWBTransporterList"
            });
            Execute(this.OriginalSapObject, "GetEWBTransporterList");
            return @object;
        }
        [Log("detailed")]
        public override void DisposeImp()
        {
            // Goes through the private setter so the field is cleared after release; any later
            // forwarding call then dereferences null.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        [Log("detailed")]
        public override object GetOriginalSapObject()
        {
            return ewbtransporterservice;
        }
        [Log("detailed")]
        public override void SetOriginalSapObject(object newObject)
        {
            // The direct cast throws InvalidCastException for objects that are not
            // SAPbobsCOM.EWBTransporterService.
            ewbtransporterservice = (SAPbobsCOM.EWBTransporterService)newObject;
        }
    }
}
