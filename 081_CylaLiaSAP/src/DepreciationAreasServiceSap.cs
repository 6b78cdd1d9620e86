using PostSharp.Patterns.Diagnostics;



using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using System;

namespace CylaLia.SAP
{
	/// <summary>
	/// Service that manages asset depreciation areas.
	/// </summary>
	[Wraps(WrapperType = typeof(SAPbobsCOM.DepreciationAreasService))]
	class DepreciationAreasServiceSap : BaseCOMBridge, DepreciationAreasService
	{
		#region variables


        private SAPbobsCOM.DepreciationAreasService _depreciationareasservice;
		private string _token;

		#endregion

		#region protected properties

		public SAPbobsCOM.DepreciationAreasService OriginalSapObject
		{
			get { return this._depreciationareasservice; }
			private set { this._depreciationareasservice = value; }
		}



		#endregion
		#region constructor
		/// <summary>
		/// The wrapper takes over the COM object and releases it in DisposeImp.
		/// </summary>
		public DepreciationAreasServiceSap(SAPbobsCOM.DepreciationAreasService __depreciationareasservice)
		{
			_depreciationareasservice = __depreciationareasservice;
		}
		#endregion
        #region properties



        #endregion
        #region methods
		public string Token
		{
			get { return _token; }
			set { _token = value; }
		}

        /// <summary>
        /// Retrieves the data interface of an object or class.
        /// </summary>
        /// <param name="enumMSDI">Returns one of the enumeration of the massege structure of Depreciation Areas service.</param>
        /// <returns>Returns data interface of a service. A service contains more than one data interface.</returns>
		public object GetDataInterface(DepreciationAreasServiceDataInterfaces enumMSDI)
		{
			// The business-layer enum is mapped onto the DI API enum before the call; the service
			// only accepts its own type.
			SAPbobsCOM.DepreciationAreasServiceDataInterfaces _enumms = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.DepreciationAreasServiceDataInterfaces>(enumMSDI);
            // Unlike Get, Add and GetList, these wrappers are not added to the disposal list and
            // no result check runs.
            return (Wrapper.Wrapper.GetWrapper(_depreciationareasservice.GetDataInterface(_enumms), this));
		}

        /// <summary>
        /// Retrieves the data interface of an object or class from the specified XML file.
        /// </summary>
        /// <param name="bstrFileName">The following are the naming conventions:
        /// 
        /// Document: "Message [sales order]"
        /// Constructor: "MessageDataEx"
        /// Extension method ; "MessageDataEx_SetProperty"
        /// 
        /// bstrFilename can contain the document object name and the type of the data structure. For example: C:\POLines.xml
        /// </param>
		public object GetDataInterfaceFromXMLFile(string bstrFileName)
		{
			return (Wrapper.Wrapper.GetWrapper( _depreciationareasservice.GetDataInterfaceFromXMLFile(bstrFileName), this));
		}

        /// <summary>
        /// Retrieves the data interface of an object or class from the specified XML string.
        /// </summary>
        /// <param name="bstrXMLString">An XML string that can be used to initialize the class</param>
		public object GetDataInterfaceFromXMLString(string bstrXMLString)
		{
            return (Wrapper.Wrapper.GetWrapper(_depreciationareasservice.GetDataInterfaceFromXMLString(bstrXMLString), this));
		}

        /// <summary>
        /// Retrieves one depreciation area object.
        /// </summary>
        /// <param name="pIDepreciationAreaParams">Pointer to the depreciation area parameters object.</param>
        /// <returns>Returns depreciation area object.</returns>
		public DepreciationArea Get(DepreciationAreaParams pIDepreciationAreaParams)
		{
			// The argument must be a DepreciationAreaParamsSap; any other implementation or null
			// makes the as-cast yield null and the member access throw NullReferenceException.
			SAPbobsCOM.DepreciationAreaParams _pidepreciationareaparams = (pIDepreciationAreaParams as DepreciationAreaParamsSap).OriginalSapObject;
            dynamic _o = Wrapper.Wrapper.GetWrapper(_depreciationareasservice.Get(_pidepreciationareaparams), this);
            // The descriptor keeps the wrapper for later disposal; its delegate repeats the same
            // Get call with the same parameters each time it is invoked.
            disposables.Add(new DisposeDecriptor() { BaseObject = _o, GetOriginSAPValueMethod = () => _depreciationareasservice.Get(_pidepreciationareaparams), NameMethod = "Get" });
            // The result is checked only after the wrapper is built and registered, so a failed
            // call still leaves the descriptor in the disposal list.
            this.Execute(OriginalSapObject, "Get");
            return _o;
		}

        /// <summary>
        /// Adds a new depreciation area into the system.
        /// </summary>
        /// <param name="pIDepreciationArea">Pointer to the depreciation area object.</param>
        /// <returns>Returns depreciation area parameters object.</returns>
		public DepreciationAreaParams Add(DepreciationArea pIDepreciationArea)
		{
			// The argument must be a DepreciationAreaSap; anything else or null throws
			// NullReferenceException here, before the service is called.
			SAPbobsCOM.DepreciationArea _pidepreciationarea = (pIDepreciationArea as DepreciationAreaSap).OriginalSapObject;
            dynamic _o = Wrapper.Wrapper.GetWrapper(_depreciationareasservice.Add(_pidepreciationarea), this);
            // The delegate, when invoked, calls Add again with the same object, so whatever runs
            // it performs a second Add against the service.
            disposables.Add(new DisposeDecriptor() { BaseObject = _o, GetOriginSAPValueMethod = () => _depreciationareasservice.Add(_pidepreciationarea), NameMethod = "Add" });
            this.Execute(OriginalSapObject, "Add");
            return _o;
		}

        /// <summary>
        /// Deletes a depreciation area using the specified depreciation area parameters. 
        /// </summary>
        /// <param name="pIDepreciationAreaParams">Pointer to the depreciation area parameters object.</param>
		public void Delete(DepreciationAreaParams pIDepreciationAreaParams)
		{
			// As in Get, only a DepreciationAreaParamsSap is accepted.
			SAPbobsCOM.DepreciationAreaParams _pidepreciationareaparams = (pIDepreciationAreaParams as DepreciationAreaParamsSap).OriginalSapObject;
			// Delete returns nothing, so no wrapper is tracked for disposal.
			_depreciationareasservice.Delete(_pidepreciationareaparams);
			this.Execute(OriginalSapObject, "Delete");
		}
        /// <summary>
        /// Updates an existing depreciation area.
        /// </summary>
        /// <param name="pIDepreciationArea">Pointer to the depreciation area object.</param>
		public void Update(DepreciationArea pIDepreciationArea)
		{
			// Only a DepreciationAreaSap is accepted; Update returns nothing, so nothing is
			// tracked.
			SAPbobsCOM.DepreciationArea _pidepreciationarea = (pIDepreciationArea as DepreciationAreaSap).OriginalSapObject;
			_depreciationareasservice.Update(_pidepreciationarea);
			this.Execute(OriginalSapObject, "Update");
		}

        /// <summary>
        /// Retrieves the list of all depreciation areas.
        /// </summary>
        /// <returns>Returns list of depreciation area parameters.</returns>
		public DepreciationAreaParamsCollection GetList()
		{
            dynamic _o = Wrapper.Wrapper.GetWrapper(_depreciationareasservice.GetList(), this);
            // The delegate fetches the list again from the service rather than reusing the
            // returned collection.
            disposables.Add(new DisposeDecriptor() { BaseObject = _o, GetOriginSAPValueMethod = () => _depreciationareasservice.GetList(), NameMethod = "GetList" });
            this.Execute(OriginalSapObject, "GetList");
            return _o;
		}

        #endregion

		#region implementation of base abstract class

		public override void DisposeImp()
		{
			// Releases the COM reference and clears the field, so any later call on this instance
			// throws NullReferenceException.
			Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
			this.OriginalSapObject = null;

		}

		public override object GetOriginalSapObject()
		{
			return this.OriginalSapObject;
		}
        public override void SetOriginalSapObject(object newObject)
        {
            // The cast throws InvalidCastException unless the object is a
            // DepreciationAreasService; null is accepted and clears the wrapped object.
            this.OriginalSapObject = (SAPbobsCOM.DepreciationAreasService)newObject;
        }
		#endregion
	}
}
