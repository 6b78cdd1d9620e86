using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Extensibility;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    /// <summary>
    /// Wrapper for <see cref="SAPbobsCOM.CountriesService"/>.
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.CountriesService))]
    [Log(AttributeTargetTypes = "CylaLia.SAP.*", AttributeTargetMemberAttributes= MulticastAttributes.AnyScope)]
    class CountriesServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.CountriesService
    {

        /// <summary>
        /// Original <see cref="SAPbobsCOM.CountriesService"/> instance.
        /// </summary>
        private SAPbobsCOM.CountriesService countriesservice;
        
        /// <summary>
        /// Original <see cref="SAPbobsCOM.CountriesService"/> object.
        /// </summary>
        public SAPbobsCOM.CountriesService OriginalSapObject
        {
            get
            {
                return countriesservice;
            }
            private set
            {
                countriesservice = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CountriesServiceSap"/> class.
        /// </summary>
        /// <param name="__countriesservice">Source <see cref="SAPbobsCOM.CountriesService"/>.</param>
        public CountriesServiceSap(SAPbobsCOM.CountriesService __countriesservice)
        {
            // The service is stored as given; a null value fails only when a method is first
            // called.
            countriesservice = __countriesservice;
        }        
        
        /// <summary>
        /// Represents the authenticity token.
        /// </summary>
        private string token;
        
        /// <summary>
        /// Represents the authenticity token.
        /// </summary>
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

        /// <summary>
        /// Get Data Interface Object By the Type (Enum)
        /// </summary>
        public Object GetDataInterface(CylaLia.BaseLayer.DI.CountriesServiceDataInterfaces enumMSDI)
        {

            // Maps the layer's enum onto the SAP enum before the call, since the COM service
            // accepts only its own type.
            SAPbobsCOM.CountriesServiceDataInterfaces _enummsdi = CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.CountriesServiceDataInterfaces>(enumMSDI);            
            // Passing this as the owner ties the new wrapper to this service.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(countriesservice.GetDataInterface(_enummsdi), this);
        }
        /// <summary>
        /// Get Data Interface Object from XML file where file name is provided
        /// </summary>
        /// <param name="bstrFileName">XML file including full path</param>
        public Object GetDataInterfaceFromXMLFile(string bstrFileName)
        {

            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(countriesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }
        /// <summary>
        /// Get Data Interface Object from XML string
        /// </summary>
        /// <param name="bstrXMLString">XML string</param>
        public Object GetDataInterfaceFromXMLString(string bstrXMLString)
        {


            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(countriesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }
        /// <summary>
        /// Adds a new Country
        /// </summary>
        public CylaLia.BaseLayer.DI.CountryParams AddCountry(CylaLia.BaseLayer.DI.Country pICountry)
        {
            // The argument must be the CountrySap wrapper; any other implementation or null makes
            // the as-cast yield null and the property access throws NullReferenceException.
            SAPbobsCOM.Country _picountry = (pICountry as CountrySap).OriginalSapObject;
            var raw = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CountryParams>(countriesservice.AddCountry(_picountry), this);
            // Registers the returned wrapper for later disposal; the delegate repeats the same
            // service call with the same country whenever the descriptor asks for the origin SAP
            // value.
            disposables.Add(new DisposeDecriptor() { BaseObject = raw, GetOriginSAPValueMethod = () => countriesservice.AddCountry(_picountry), NameMethod = "AddCountry" });
            // Runs only after the service call has returned, so an exception from the service
            // skips both registration and this step.
            Execute(countriesservice, "AddCountry");
            return raw;
        }

        /// <summary>
        /// Update an existing Country
        /// </summary>
        public void UpdateCountry(CylaLia.BaseLayer.DI.Country pICountry)
        {
            // The argument must be the CountrySap wrapper; anything else, including null, fails
            // with NullReferenceException.
            SAPbobsCOM.Country _picountry = (pICountry as CountrySap).OriginalSapObject;
            countriesservice.UpdateCountry(_picountry);
            Execute(countriesservice, "UpdateCountry");
        }


        /// <summary>
        /// Deletes an existing Country
        /// </summary>
        public void DeleteCountry(CylaLia.BaseLayer.DI.CountryParams pICountryParams)
        {
            // The params must be the CountryParamsSap wrapper; anything else, including null,
            // fails with NullReferenceException.
            SAPbobsCOM.CountryParams _picountryparams = (pICountryParams as CountryParamsSap).OriginalSapObject;
            countriesservice.DeleteCountry(_picountryparams);
            Execute(countriesservice, "DeleteCountry");
        }
        /// <summary>
        /// Gets the Country List
        /// </summary>
        public CylaLia.BaseLayer.DI.CountriesParams GetCountryList()
        {
            var raw = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.CountriesParams>(countriesservice.GetCountryList(), this);
            // The descriptor holds a delegate that queries the list again rather than a stored
            // result, so each use of it is a fresh service call.
            disposables.Add(new DisposeDecriptor() { BaseObject = raw, GetOriginSAPValueMethod = () => countriesservice.GetCountryList(), NameMethod = "GetCountryList" });
            Execute(countriesservice, "GetCountryList");
            return raw;
        }
        /// <summary>
        /// Gets an existing Country
        /// </summary>
        public CylaLia.BaseLayer.DI.Country GetCountry(CylaLia.BaseLayer.DI.CountryParams pICountryParams)
        {

            // The params must be the CountryParamsSap wrapper; anything else, including null,
            // fails with NullReferenceException.
            SAPbobsCOM.CountryParams _picountryparams = (pICountryParams as CountryParamsSap).OriginalSapObject;
            var raw = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.Country>(countriesservice.GetCountry(_picountryparams), this);
            // The delegate captures the unwrapped params object, so that COM object must stay
            // alive as long as this descriptor can be used.
            disposables.Add(new DisposeDecriptor() { BaseObject = raw, GetOriginSAPValueMethod = () => countriesservice.GetCountry(_picountryparams), NameMethod = "GetCountry" });
            Execute(countriesservice, "GetCountry");
            return raw;
        }

        /// <summary>
        /// Executes disposing actions.
        /// </summary>
        public override void DisposeImp()
        {
            // Releases the COM reference first; clearing the field afterwards makes later calls on
            // this instance fail instead of reaching a released object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }


        /// <inheritdoc/>
        public override object GetOriginalSapObject()
        {
            return countriesservice;
        }

        /// <inheritdoc/>
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException unless the object is a
            // SAPbobsCOM.CountriesService.
            countriesservice = (SAPbobsCOM.CountriesService)newObject;
        }

    }
}
