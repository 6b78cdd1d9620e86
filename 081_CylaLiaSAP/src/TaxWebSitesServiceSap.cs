using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;

namespace CylaLia.SAP
{
    /// <summary>
    /// Defines the services used to manage tax web sites in the SAP Business One system. This is a 
    /// programming-only service. 
    /// </summary>
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.TaxWebSitesService))]
    internal class TaxWebSitesServiceSap : BaseCOMBridge, BaseLayer.DI.TaxWebSitesService
    {
        #region privates

        private SAPbobsCOM.TaxWebSitesService taxwebsitesservice;
        private String rts;

        #endregion privates

        #region properties

        public SAPbobsCOM.TaxWebSitesService OriginalSapObject { get => taxwebsitesservice; private set => taxwebsitesservice = value; }

        #endregion properties

        /// <summary>
        /// Stores the COM reference without a null check; this wrapper owns it from here on and
        /// releases it in DisposeImp.
        /// </summary>
        public TaxWebSitesServiceSap(SAPbobsCOM.TaxWebSitesService __taxwebsitesservice) => taxwebsitesservice = __taxwebsitesservice;

        /// <summary>
        ///  Gets or sets the session ID used to identify the service. It refers to a specific session between 
        ///  the returned object and the company object.
        /// </summary>
        public String Token
        {
            // Token is plain storage here; nothing in this class passes it to the service.
            get => rts;
            set => rts = value;
        }

        /// <summary>
        /// Initializes and returns a Data Interface object.
        /// </summary>
        /// <param name="enumMSDI">DataInterfaces specifies which DI object to return.</param>
        /// <returns>Returns TaxWebSitesServiceDataInterfaces.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP 
        /// Business One server.</exception>
        public Object GetDataInterface(BaseLayer.DI.TaxWebSitesServiceDataInterfaces enumMSDI)
        {
            // The layer enum is mapped onto the SAPbobsCOM enum before the call; a value with no
            // matching SAP member cannot be passed through. The result is wrapped with this
            // service as owner but is not added to disposables.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.taxwebsitesservice.GetDataInterface(CylaLia.SAP.Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.TaxWebSitesServiceDataInterfaces>(enumMSDI)), this);
        }

        /// <summary>
        ///  Initializes and returns a Data Interface object from a file.
        /// </summary>
        /// <param name="bstrFileName">bstrFileName specifies the file name of the Data Interface file.</param>
        /// <returns>Returns TaxWebSitesServiceDataInterfaces.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP 
        /// Business One server.</exception>
        public Object GetDataInterfaceFromXMLFile(String bstrFileName)
        {
            // The file name goes to the DI API unchanged; the result is wrapped but not tracked
            // for release.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.taxwebsitesservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
        }

        /// <summary>
        /// Initializes and returns a Data Interface object from an XML string.
        /// </summary>
        /// <param name="bstrXMLString">bstrXMLString specifies the XML string of the Data Interface string.</param>
        /// <returns>Returns TaxWebSitesServiceDataInterfaces.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP 
        /// Business One server.</exception>
        public Object GetDataInterfaceFromXMLString(String bstrXMLString)
        {
            // The XML text goes to the DI API unchanged; like the file variant, the result is not
            // added to disposables.
            return CylaLia.SAP.Wrapper.Wrapper.GetWrapper(this.taxwebsitesservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
        }

        /// <summary>
        /// Retrieves a TaxWebSite object.
        /// </summary>
        /// <param name="pITaxWebSiteParams">Parameters keyed by Code.</param>
        /// <returns>Returns TaxWebSite.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP 
        /// Business One server.</exception>
        public BaseLayer.DI.TaxWebSite GetTaxWebSite(BaseLayer.DI.TaxWebSiteParams pITaxWebSiteParams)
        {
            // The argument must be a TaxWebSiteParamsSap; any other implementation, or null, makes
            // the cast give null and the property access throw before the service is called.
            SAPbobsCOM.TaxWebSiteParams _pitaxwebsiteparams = (pITaxWebSiteParams as TaxWebSiteParamsSap).OriginalSapObject;
            dynamic ret = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxWebSite>(taxwebsitesservice.GetTaxWebSite(_pitaxwebsiteparams), this);
            // The entry pairs the wrapper with a way to fetch the underlying value again by name,
            // so the base class can release or refresh it later.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () =>
                {
                    // Each call of this delegate calls GetTaxWebSite on the service again with the
                    // same parameter object; it does not hand back the object already wrapped in
                    // ret.
                    return taxwebsitesservice.GetTaxWebSite(_pitaxwebsiteparams);
                },
                NameMethod = "GetTaxWebSite"
            });
            // The check runs only after the wrapper has been built and registered in disposables,
            // so the returned object is still tracked and released even if the check throws.
            Execute(OriginalSapObject, "GetTaxWebSite");
            return ret;
        }

        /// <summary>
        /// Adds a new TaxWebSite.
        /// </summary>
        /// <param name="pITaxWebSite">Returns a TaxWebSiteParams object keyed by Code.</param>
        /// <returns>Returns TaxWebSiteParams.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP 
        /// Business One server.</exception>
        public BaseLayer.DI.TaxWebSiteParams AddTaxWebSite(BaseLayer.DI.TaxWebSite pITaxWebSite)
        {
            // The argument must be a TaxWebSiteSap wrapping a live COM object, otherwise the cast
            // gives null and this line throws.
            SAPbobsCOM.TaxWebSite _pitaxwebsite = (pITaxWebSite as TaxWebSiteSap).OriginalSapObject;
            dynamic ret = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxWebSiteParams>(taxwebsitesservice.AddTaxWebSite(_pitaxwebsite), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () =>
                {
                    // Each call of this delegate calls AddTaxWebSite on the service again with the
                    // same COM object, so it should only be run where another add is intended.
                    return taxwebsitesservice.AddTaxWebSite(_pitaxwebsite);
                },
                NameMethod = "AddTaxWebSite"
            });
            Execute(OriginalSapObject, "AddTaxWebSite");
            return ret;
        }

        /// <summary>
        /// Updates a tax web site.
        /// </summary>
        /// <param name="pITaxWebSite">Tax web site object with the new data.</param>
        /// <returns>Returns void.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP Business One server.</exception>
        public void UpdateTaxWebSite(BaseLayer.DI.TaxWebSite pITaxWebSite)
        {
            // Nothing is returned here, so nothing is added to disposables; only the error check
            // follows the call.
            taxwebsitesservice.UpdateTaxWebSite((pITaxWebSite as TaxWebSiteSap).OriginalSapObject);
            Execute(OriginalSapObject, "UpdateTaxWebSite");
        }

        /// <summary>
        /// Removes a tax web site.
        /// </summary>
        /// <param name="pITaxWebSiteParams">Returns a TaxWebSiteParams object keyed by Code.</param>
        /// <returns>Returns void.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP Business One server.</exception>
        public void RemoveTaxWebSite(BaseLayer.DI.TaxWebSiteParams pITaxWebSiteParams)
        {
            // The parameters must be a TaxWebSiteParamsSap; removal goes straight to the COM
            // object it wraps.
            taxwebsitesservice.RemoveTaxWebSite((pITaxWebSiteParams as TaxWebSiteParamsSap).OriginalSapObject);
            Execute(OriginalSapObject, "RemoveTaxWebSite");
        }

        /// <summary>
        /// Gets the list of web sites.
        /// </summary>
        /// <returns>Returns the list of web sites as a TaxWebSitesParams object containing a collection of 
        /// TaxWebSiteParams objects keyed by Code.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP 
        /// Business One server.</exception>
        public BaseLayer.DI.TaxWebSitesParams GetTaxWebSiteList()
        {
            // The list wrapper is registered like single objects, so the whole collection is
            // released with this service.
            dynamic ret = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxWebSitesParams>(taxwebsitesservice.GetTaxWebSiteList(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () =>
                {
                    return taxwebsitesservice.GetTaxWebSiteList();
                },
                NameMethod = "GetTaxWebSiteList"
            });
            Execute(OriginalSapObject, "GetTaxWebSiteList");
            return ret;
        }

        /// <summary>
        /// Sets a tax web site as default.
        /// </summary>
        /// <param name="pITaxWebSiteParams">Returns a TaxWebSiteParams object keyed by Code.</param>
        /// <returns>Returns void.</returns>
        /// <exception cref="Exception">Thrown when the service object is not connected with therelated company. 
        /// For more information on processing exceptions in the DI API, see Error Handling.</exception>
        /// <exception cref="COMException">An error occurred when trying to establish a connection with the SAP 
        /// Business One server.</exception>
        public void SetAsDefault(BaseLayer.DI.TaxWebSiteParams pITaxWebSiteParams)
        {
            // The parameters must be a TaxWebSiteParamsSap; the service call happens first and the
            // check follows it.
            taxwebsitesservice.SetAsDefault((pITaxWebSiteParams as TaxWebSiteParamsSap).OriginalSapObject);
            Execute(OriginalSapObject, "SetAsDefault");
        }

        /// <summary>
        /// Gets the default web site.
        /// </summary>
        /// <returns>Returns the default web site as a TaxWebSiteParams object keyed by Code.</returns>
        public BaseLayer.DI.TaxWebSiteParams GetDefaultWebSite()
        {
            // Unlike the other getters this one carries no exception notes, but it is checked the
            // same way after tracking.
            dynamic ret = SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.TaxWebSiteParams>(taxwebsitesservice.GetDefaultWebSite(), this);
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = ret,
                GetOriginSAPValueMethod = () =>
                {
                    return taxwebsitesservice.GetDefaultWebSite();
                },
                NameMethod = "GetDefaultWebSite"
            });
            Execute(OriginalSapObject, "GetDefaultWebSite");
            return ret;
        }

        #region Implementation of IDisposable

        /// <summary>
        /// Called by the base class when the wrapper is disposed.
        /// </summary>
        public override void DisposeImp()
        {
            // Releases the COM object first and then clears the field, so every later call on this
            // instance fails on a null service.
            Common.Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        #endregion Implementation of IDisposable

        #region Implementation of IBaseSap

        /// <summary>
        /// Returns objects of type <see cref="Object"/>. In this case <see cref="Object"/>.
        /// This object releated with SAP.
        /// </summary>
        /// <returns><see cref="Object"/></returns>
        public override Object GetOriginalSapObject()
        {
            return taxwebsitesservice;
        }

        /// <summary>
        /// Sets objects of type <see cref="Object"/>. In this case <see cref="Object"/>.
        /// This object releated with SAP.
        /// </summary>
        /// <param name="newObject">
        /// Object of type <see cref="Object"/> which will set in current <see cref="BaseSap"/>.
        /// </param>
        public override void SetOriginalSapObject(Object newObject)
        {
            // The dynamic cast is resolved at run time; an object that is not a TaxWebSitesService
            // throws here instead of at compile time.
            taxwebsitesservice = (dynamic)newObject;
        }

        #endregion Implementation of IBaseSap
    }
}
