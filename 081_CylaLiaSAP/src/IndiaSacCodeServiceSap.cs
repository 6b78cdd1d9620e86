namespace CylaLia.SAP
{
    using System;

    using CylaLia.BaseLayer;
    using CylaLia.BaseLayer.DI;

    using CylaLia.SAP.BaseCom;
    using CylaLia.SAP.Wrapper;

    using Microsoft.CSharp.RuntimeBinder;

    /// <summary>
    /// CCTN : IndiaSacCodeService
    /// </summary>
    [Wraps(WrapperType = typeof(SAPbobsCOM.IndiaSacCodeService))]
    internal class IndiaSacCodeServiceSap : BaseCom.BaseCOMBridge, IndiaSacCodeService
    {
        /// <summary>
        ///  Gets or sets the SAP object that is wrapped by the object on which it is called.
        /// </summary>
        public new SAPbobsCOM.IndiaSacCodeService OriginalSapObject
        {
            // The getter and setter share the field with GetOriginalSapObject and
            // SetOriginalSapObject, so a change through either path is seen by both.
            get { return indiasaccodeservice; }
            private set
            {
                indiasaccodeservice = value;
            }
        }

        /// <summary>
        /// constructor for wrapper class
        /// </summary>
        public IndiaSacCodeServiceSap(SAPbobsCOM.IndiaSacCodeService __indiasaccodeservice)
        {
            indiasaccodeservice = __indiasaccodeservice;
        }

        /// <summary>
        /// Indiasaccodeservice 
        /// </summary>
        private SAPbobsCOM.IndiaSacCodeService indiasaccodeservice;

        /// <summary>
        /// A unique password
        /// </summary> 
        /// <value> The length of the value is limited to 1. Before version 2010 (9) this property was not supported.</value>
        public string Token { get; set; }

        /// <summary>
        /// returns data interface object by type specified in the parameter
        ///  
        ///  Parameters: 
        /// enumMSDI 	"XML" returns as MSXML2.DOMDocument 
        /// "CSV"returns as ADODB.Stream 
        /// "TXT"returns as ADODB.Stream 
        /// "JSON"returns as ADODB.Stream 
        /// "EDIFACT"(RTI version 1011 sec3) returns as ADODB.Stream 
        /// 
        /// </summary>
        public object GetDataInterface(IndiaSacCodeServiceDataInterfaces enumMSDI)
        {
            try
            {
                // The wrapper enum is converted to the DI API enum before the call. A value with
                // no match in the DI enum is not checked here.
                SAPbobsCOM.IndiaSacCodeServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.IndiaSacCodeServiceDataInterfaces>(enumMSDI);
                // The raw DI result is wrapped with this service as parent. Unlike Get, Add and
                // GetList, it is not added to disposables.
                object result =  Wrapper.Wrapper.GetWrapper(indiasaccodeservice.GetDataInterface(_enummsdi),this);
                return result;
            }
            catch (Exception callException)
            {
                // Each catch rethrows with "throw;", which keeps the original stack trace and
                // passes on the service's own exception unchanged.
                throw;
            }
        }

        /// <summary>
        /// gets data interface object from xml file
        /// </summary>
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            try
            {
                object result =  Wrapper.Wrapper.GetWrapper(indiasaccodeservice.GetDataInterfaceFromXMLFile(bstrFileName),this);
                return result;
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        /// <summary>
        /// gets data interface object from xml string
        /// </summary>
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            try
            {
                object result =  Wrapper.Wrapper.GetWrapper(indiasaccodeservice.GetDataInterfaceFromXMLString(bstrXMLString),this);
                return result;
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        /// <summary>
        /// Retrieves the indian tax code.
        /// </summary>
        public CylaLia.BaseLayer.DI.IndiaSacCode Get(CylaLia.BaseLayer.DI.IndiaSacCodeParams pIIndiaSacCodeParams)
        {
            try
            {
                // The "as" cast yields null for any implementation other than
                // IndiaSacCodeParamsSap. Reading OriginalSapObject then throws
                // NullReferenceException before the service is called.
                SAPbobsCOM.IndiaSacCodeParams _piindiasaccodeparams = ((pIIndiaSacCodeParams as CylaLia.SAP.IndiaSacCodeParamsSap).OriginalSapObject);
                dynamic result =  Wrapper.Wrapper.GetWrapper(indiasaccodeservice.Get(_piindiasaccodeparams),this);
                // The lambda re-runs the same Get with the same params, so the tracked wrapper can
                // be refreshed from the service later. It closes over the field, so it uses
                // whatever object the field holds when it runs.
                disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => indiasaccodeservice.Get(_piindiasaccodeparams) , NameMethod = "Get" });    
			    // Execute runs only after the service call has returned and the result is tracked.
			    // If the call throws, nothing is added to disposables.
			    Execute(OriginalSapObject, "Get");
                return result;
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        /// <summary>
        /// Adds a new indian tax code
        /// <param name="pIIndiaSacCode">The parameter of the Indian tax code to add.</param>
        /// exceptions: RDOException Failed To Add SCN Master
        /// </summary>
        public CylaLia.BaseLayer.DI.IndiaSacCodeParams Add(CylaLia.BaseLayer.DI.IndiaSacCode pIIndiaSacCode)
        {
            try
            {
                // Only an IndiaSacCodeSap instance works here. Any other implementation ends in a
                // NullReferenceException, not a cast error.
                SAPbobsCOM.IndiaSacCode _piindiasaccode = ((pIIndiaSacCode as CylaLia.SAP.IndiaSacCodeSap).OriginalSapObject);
                dynamic result =  Wrapper.Wrapper.GetWrapper(indiasaccodeservice.Add(_piindiasaccode),this);
                // The refresh lambda repeats Add with the same object. Running it again asks the
                // service to add the same code a second time.
                disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => indiasaccodeservice.Add(_piindiasaccode) , NameMethod = "Add" });    
			    Execute(OriginalSapObject, "Add");
                return result;
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        /// <summary>
        /// Updates an existing indian tax code.
        /// <param name="pIIndiaSacCode">The Indian tax code to update.</param>
        /// exceptions: RDOException Failed To Update SCN Master
        /// </summary>
        public void Update(CylaLia.BaseLayer.DI.IndiaSacCode pIIndiaSacCode)
        {
            try
            {
                SAPbobsCOM.IndiaSacCode _piindiasaccode = ((pIIndiaSacCode as CylaLia.SAP.IndiaSacCodeSap).OriginalSapObject);
                indiasaccodeservice.Update(_piindiasaccode);
                // Update returns nothing, so no refresh descriptor is recorded. Only Execute
                // follows the call.
                Execute(OriginalSapObject, "Update");
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes an existing indian tax code.
        /// <param name="pIIndiaSacCodeParams">The parameters of the Indian tax code to delete.</param>
        ///  exceptions: RDOException Failed To Delete SCN Master
        /// </summary>
        public void Delete(CylaLia.BaseLayer.DI.IndiaSacCodeParams pIIndiaSacCodeParams)
        {
            try
            {
                SAPbobsCOM.IndiaSacCodeParams _piindiasaccodeparams = ((pIIndiaSacCodeParams as CylaLia.SAP.IndiaSacCodeParamsSap).OriginalSapObject);
                indiasaccodeservice.Delete(_piindiasaccodeparams);
                // As with Update, nothing is tracked for a delete, because there is no result to
                // refresh.
                Execute(OriginalSapObject, "Delete");
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        /// <summary>
        /// Retrieves a collection of all the indian tax codes.
        /// <returns>a list of IIndiaSacCodeParams</returns> 
        /// </summary>
        public CylaLia.BaseLayer.DI.IndiaSacCodeParamsCollection GetList()
        {
            try
            {
                dynamic result =  Wrapper.Wrapper.GetWrapper(indiasaccodeservice.GetList(),this);
                // The refresh lambda re-runs GetList, so a refreshed collection reflects the codes
                // present at that moment, not those at the first call.
                disposables.Add(new DisposeDecriptor() { BaseObject = result, GetOriginSAPValueMethod = () => indiasaccodeservice.GetList() , NameMethod = "GetList" });    
			    Execute(OriginalSapObject, "GetList");
                return result;
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        public override void DisposeImp()
        {
            try
            {
                // The COM object is released first, and only then is the reference cleared. Any
                // later call through this wrapper then meets a null field.
                Common.Memory.ReleaseCOMObject(OriginalSapObject);OriginalSapObject = null;
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        public override object GetOriginalSapObject()
        {
            try
            {
                // This returns the field directly, so it is null after DisposeImp.
                return indiasaccodeservice;;
            }
            catch (Exception callException)
            {
                throw;
            }
        }

        public override void SetOriginalSapObject(object newObject)
        {
            try
            {
                // The dynamic conversion defers the type check to runtime. An object that is not
                // an IndiaSacCodeService throws RuntimeBinderException here, which is rethrown.
                indiasaccodeservice = (dynamic)newObject;
            }
            catch (Exception callException)
            {
                throw;
            }
        }
    }
}
