/*
 * Wraps a SAPbobsCOM sales opportunity sources setup service so callers work with this library's
 * own interface types instead of the COM types. Each call unwraps wrapper arguments to their
 * underlying SAPbobsCOM objects through OriginalSapObject and forwards them to the COM service.
 * Returned COM objects are wrapped by Wrapper.GetWrapper with this instance as parent. Methods
 * that return an object add a DisposeDecriptor to the disposables list before calling Execute with
 * the method name. DisposeImp releases the COM object and clears the field, so any later call
 * fails with a NullReferenceException.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;

namespace CylaLia.SAP
{
    /// <summary>
    /// The Wraps attribute ties this class to the SAPbobsCOM service type it stands in for.
    /// </summary>
    [CylaLia.SAP.Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.SalesOpportunitySourcesSetupService))]
    class SalesOpportunitySourcesSetupServiceSap : BaseCOMBridge, SalesOpportunitySourcesSetupService
    {

        #region Fields
        /// <summary>
        /// The wrapped COM service that every member forwards to. The property setter, DisposeImp
        /// and SetOriginalSapObject all write to it.
        /// </summary>
        SAPbobsCOM.SalesOpportunitySourcesSetupService salesopportunitysourcessetupservice;
        #endregion

        #region Properties

        public SAPbobsCOM.SalesOpportunitySourcesSetupService OriginalSapObject
        {
            get { return salesopportunitysourcessetupservice; }
            // The setter is private, so only the constructor and DisposeImp set the object through
            // the property. SetOriginalSapObject writes the field directly.
            private set { salesopportunitysourcessetupservice = value; }
        }

        #endregion

        #region Constructors

        public SalesOpportunitySourcesSetupServiceSap(SAPbobsCOM.SalesOpportunitySourcesSetupService __salesopportunitysourcessetupservice)
        {
            OriginalSapObject = __salesopportunitysourcessetupservice;
        }

        #endregion

        #region SalesOpportunitySourcesSetupService Members

        /// <summary>
        /// Token is only stored and read back here and is never passed to any COM call in this
        /// class.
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

        public object GetDataInterface(SalesOpportunitySourcesSetupServiceDataInterfaces enumMSDI)
        {
            try
            {
                // The library's enum value is converted to the matching SAPbobsCOM enum, because
                // the COM method accepts only its own type.
                SAPbobsCOM.SalesOpportunitySourcesSetupServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.SalesOpportunitySourcesSetupServiceDataInterfaces>(enumMSDI);

                // The COM data interface comes back typed as object, wrapped with this service as
                // its parent.
                return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(salesopportunitysourcessetupservice.GetDataInterface(_enummsdi), this);
            }
            finally
            {

            }
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            try
            {
                return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(salesopportunitysourcessetupservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            }
            finally
            {

            }
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            try
            {
                return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(salesopportunitysourcessetupservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            }
            finally
            {

            }
        }

        public SalesOpportunitySourceSetupParams AddSalesOpportunitySourceSetup(SalesOpportunitySourceSetup pISalesOpportunitySourceSetup)
        {
            try
            {
                // The `as` cast gives null for a null argument or for an implementation other than
                // SalesOpportunitySourceSetupSap. Reading OriginalSapObject then throws a
                // NullReferenceException before the COM service is called.
                SAPbobsCOM.SalesOpportunitySourceSetup _pisalesopportunitysourcesetup = (pISalesOpportunitySourceSetup as SalesOpportunitySourceSetupSap).OriginalSapObject;


                dynamic APIResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitySourceSetupParams>(salesopportunitysourcessetupservice.AddSalesOpportunitySourceSetup(_pisalesopportunitysourcesetup), this);

                // The descriptor records the wrapper, the method name and a lambda. The lambda
                // calls AddSalesOpportunitySourceSetup on the COM service again with the same
                // unwrapped argument whenever it is invoked.
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = APIResult,
                    GetOriginSAPValueMethod = () => { return salesopportunitysourcessetupservice.AddSalesOpportunitySourceSetup(_pisalesopportunitysourcesetup); },
                    NameMethod = "AddSalesOpportunitySourceSetup"
                });
                // Execute runs only after the COM call has returned and the result has been
                // registered. It receives the raw COM service and the method name.
                this.Execute(this.OriginalSapObject, "AddSalesOpportunitySourceSetup");
                return APIResult;
            }
            finally
            {

            }
        }

        public void UpdateSalesOpportunitySourceSetup(SalesOpportunitySourceSetup pISalesOpportunitySourceSetup)
        {
            try
            {
                SAPbobsCOM.SalesOpportunitySourceSetup _pisalesopportunitysourcesetup = (pISalesOpportunitySourceSetup as SalesOpportunitySourceSetupSap).OriginalSapObject;

                // An update returns nothing, so unlike Add and Get no wrapper or DisposeDecriptor
                // is created.
                salesopportunitysourcessetupservice.UpdateSalesOpportunitySourceSetup(_pisalesopportunitysourcesetup);

                this.Execute(this.OriginalSapObject, "UpdateSalesOpportunitySourceSetup");
            }
            finally
            {

            }
        }

        public void DeleteSalesOpportunitySourceSetup(SalesOpportunitySourceSetupParams pISalesOpportunitySourceSetupParams)
        {
            try
            {
                // A null argument, or any params object that is not a
                // SalesOpportunitySourceSetupParamsSap, throws here before the delete reaches the
                // COM service.
                SAPbobsCOM.SalesOpportunitySourceSetupParams _pisalesopportunitysourcesetupparams = (pISalesOpportunitySourceSetupParams as SalesOpportunitySourceSetupParamsSap).OriginalSapObject;

                salesopportunitysourcessetupservice.DeleteSalesOpportunitySourceSetup(_pisalesopportunitysourcesetupparams);

                this.Execute(this.OriginalSapObject, "DeleteSalesOpportunitySourceSetup");
            }
            finally
            {

            }
        }

        public SalesOpportunitySourceSetup GetSalesOpportunitySourceSetup(SalesOpportunitySourceSetupParams pISalesOpportunitySourceSetupParams)
        {
            try
            {
                SAPbobsCOM.SalesOpportunitySourceSetupParams _pisalesopportunitysourcesetupparams = (pISalesOpportunitySourceSetupParams as SalesOpportunitySourceSetupParamsSap).OriginalSapObject;


                // The fetched setup is wrapped with this service as parent, and is tracked below
                // the same way as the result of Add.
                dynamic APIResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitySourceSetup>(salesopportunitysourcessetupservice.GetSalesOpportunitySourceSetup(_pisalesopportunitysourcesetupparams), this);

                // The lambda captures the unwrapped params object, so invoking it repeats the same
                // lookup on the COM service.
                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = APIResult,
                    GetOriginSAPValueMethod = () => { return salesopportunitysourcessetupservice.GetSalesOpportunitySourceSetup(_pisalesopportunitysourcesetupparams); },
                    NameMethod = "GetSalesOpportunitySourceSetup"
                });
                this.Execute(this.OriginalSapObject, "GetSalesOpportunitySourceSetup");
                return APIResult;
            }
            finally
            {

            }
        }

        public SalesOpportunitySourceSetupParamsCollection GetSalesOpportunitySourceSetupList()
        {
            try
            {
                // The list call takes no arguments, so its registered lambda can replay it
                // exactly.
                dynamic APIResult = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.SalesOpportunitySourceSetupParamsCollection>(salesopportunitysourcessetupservice.GetSalesOpportunitySourceSetupList(), this);

                disposables.Add(new DisposeDecriptor
                {
                    BaseObject = APIResult,
                    GetOriginSAPValueMethod = () => { return salesopportunitysourcessetupservice.GetSalesOpportunitySourceSetupList(); },
                    NameMethod = "GetSalesOpportunitySourceSetupList"
                });
                this.Execute(this.OriginalSapObject, "GetSalesOpportunitySourceSetupList");
                return APIResult;
            }
            finally
            {

            }
        }

        #endregion

        #region IBaseSap Members

        public override void DisposeImp()
        {
            try
            {
                // The COM object is released first and the field is cleared afterwards, so the
                // reference is never left pointing at a released object.
                Memory.ReleaseCOMObject(this.OriginalSapObject);
                this.OriginalSapObject = null;
            }
            finally
            {

            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                return this.OriginalSapObject;
            }
            finally
            {

            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic cast defers the type check to runtime. An object that is not the
                // SAPbobsCOM service type throws a binder exception when it is assigned.
                this.salesopportunitysourcessetupservice = (dynamic)newObject;
            }
            finally
            {

            }
        }

        #endregion
    }
}
