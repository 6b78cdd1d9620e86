/*
 * Exposes the SAPbobsCOM BusinessPartnerPropertiesService COM object through the project's
 * BusinessPartnerPropertiesService interface by forwarding each call to one held instance. That
 * instance is set by the constructor or SetOriginalSapObject, read through OriginalSapObject and
 * GetOriginalSapObject, and released by DisposeImp. Arguments arrive as project wrappers and are
 * unwrapped to their SAP objects before the call, and SAP results are passed to Wrapper.GetWrapper
 * together with this instance. The list and single-property getters also add a descriptor to the
 * inherited disposables list, and the update and get-property methods call Execute with the method
 * name after SAP returns. Exceptions propagate to callers unchanged.
 */
namespace CylaLia.SAP
{
    using global::CylaLia.BaseLayer.DI;
    using global::CylaLia.SAP.BaseCom;
    using global::CylaLia.SAP.Wrapper;
    using global::NLog;
    using System;

    /// <summary>
    /// The attribute's WrapperType names the SAPbobsCOM type that this class wraps.
    /// </summary>
    [Wraps(WrapperType = typeof(global::SAPbobsCOM.BusinessPartnerPropertiesService))]
    class BusinessPartnerPropertiesServiceSap : BaseCOMBridge, BusinessPartnerPropertiesService
    {
        /// <summary>
        /// The wrapped COM object, shared by every forwarding method and by the accessors; it is
        /// null after DisposeImp.
        /// </summary>
        global::SAPbobsCOM.BusinessPartnerPropertiesService businesspartnerpropertiesservice;

        public override void DisposeImp()
        {
            try
            {
                // The release runs before the reference is cleared; afterwards any forwarding call
                // on this instance dereferences null and throws NullReferenceException.
                CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
                this.OriginalSapObject = null;               
            }
            catch (Exception ex)
            {

                throw;
            }
            
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                return businesspartnerpropertiesservice;
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The cast throws InvalidCastException when newObject is not the SAP service type;
                // a null newObject passes the cast and clears the field.
                this.businesspartnerpropertiesservice = (global::SAPbobsCOM.BusinessPartnerPropertiesService)newObject;
            }

            catch (Exception ex)
            {

                throw;
            }
        }

        public global::SAPbobsCOM.BusinessPartnerPropertiesService OriginalSapObject
        {
            get
            {
                return businesspartnerpropertiesservice;
            }
            private set
            {
                try
                {
                    businesspartnerpropertiesservice = value;
                }
                catch (Exception ex)
                {

                    throw;
                }
            
            }
        }

        public BusinessPartnerPropertiesServiceSap(global::SAPbobsCOM.BusinessPartnerPropertiesService __businesspartnerpropertiesservice)
        {
            try
            {
                businesspartnerpropertiesservice = __businesspartnerpropertiesservice;
            }
            catch (Exception ex)
            {

                throw;
            }

        }
        /// <summary>
        /// Only stored and returned; no method in this class reads it.
        /// </summary>
        String token;
        public String Token
        {
            get
            {
                return token;
            }



            set
            {
                try
                {
                    token = value;
                }
                catch (Exception ex)
                {

                    throw;
                }

            }

        }
        public object GetDataInterface(BusinessPartnerPropertiesServiceDataInterfaces enumMSDI)
        {
            try
            {
                // The project enum is converted to the SAP enum type first, because the COM call
                // accepts only the SAP enum.
                global::SAPbobsCOM.BusinessPartnerPropertiesServiceDataInterfaces _enummsdi = global::CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<global::SAPbobsCOM.BusinessPartnerPropertiesServiceDataInterfaces>(enumMSDI);
                // The SAP result is returned only after Wrapper.GetWrapper processes it with this
                // instance, so the method's return value is whatever that call produces.
                return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(businesspartnerpropertiesservice.GetDataInterface(_enummsdi), this);
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            try
            {
                return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(businesspartnerpropertiesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            try
            {
                return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(businesspartnerpropertiesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public void UpdateBusinessPartnerProperty(BusinessPartnerProperty pIBusinessPartnerProperty)
        {
            try
            {
                // The argument must be a BusinessPartnerPropertySap: for null or any other
                // implementation, `as` yields null and reading OriginalSapObject throws
                // NullReferenceException before SAP is called.
                global::SAPbobsCOM.BusinessPartnerProperty _pibusinesspartnerproperty = (pIBusinessPartnerProperty as BusinessPartnerPropertySap).OriginalSapObject;
                businesspartnerpropertiesservice.UpdateBusinessPartnerProperty(_pibusinesspartnerproperty);
                // Runs only after the SAP update returns; if SAP throws, Execute is skipped.
                Execute(OriginalSapObject, "UpdateBusinessPartnerProperty");
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public BusinessPartnerProperty GetBusinessPartnerProperty(BusinessPartnerPropertyParams pIBusinessPartnerPropertyParams)
        {
            try
            {
                // Same precondition as the update: the parameters must be a
                // BusinessPartnerPropertyParamsSap.
                global::SAPbobsCOM.BusinessPartnerPropertyParams _pibusinesspartnerpropertyparams = (pIBusinessPartnerPropertyParams as BusinessPartnerPropertyParamsSap).OriginalSapObject;
                dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.BusinessPartnerProperty>(businesspartnerpropertiesservice.GetBusinessPartnerProperty(_pibusinesspartnerpropertyparams), this);
                // The descriptor pairs the returned wrapper with a lambda that repeats the same
                // SAP call using the captured parameters, labelled by method name; each call adds
                // one more entry, so two calls leave two descriptors.
                disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => businesspartnerpropertiesservice.GetBusinessPartnerProperty(_pibusinesspartnerpropertyparams), NameMethod = "GetBusinessPartnerProperty" });
                Execute(OriginalSapObject, "GetBusinessPartnerProperty");
                return result;
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        public BusinessPartnerPropertiesParams GetBusinessPartnerPropertyList()
        {
            try
            {
                dynamic result = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<global::SAPbobsCOM.BusinessPartnerPropertiesParams>(businesspartnerpropertiesservice.GetBusinessPartnerPropertyList(), this);
                // As in GetBusinessPartnerProperty, the lambda re-runs the parameterless list
                // call, and each invocation appends another entry.
                disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => businesspartnerpropertiesservice.GetBusinessPartnerPropertyList(), NameMethod = "GetBusinessPartnerPropertyList" });
                Execute(OriginalSapObject, "GetBusinessPartnerPropertyList");
                return result;
            }
            catch (Exception ex)
            {

                throw;
            }
        }
    }
}
