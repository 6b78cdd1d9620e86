/*
 * Adapts an SAPbobsCOM.AlertManagementService COM object to the
 * BaseLayer.DI.AlertManagementService interface by holding the COM object and forwarding each call
 * to it. BaseLayer arguments are unwrapped to their SAP objects, and SAP results are wrapped again
 * through Wrapper.Wrapper.GetWrapper, with this instance passed along. The Get, Add and list calls
 * record a descriptor in the inherited disposables list and then call the inherited Execute with
 * the method name. UpdateAlertManagement returns nothing, so it calls Execute without adding a
 * descriptor. DisposeImp releases the COM object and clears the field.
 */
using System;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    [Wrapper.Wraps(WrapperType = typeof(SAPbobsCOM.AlertManagementService))]
    class AlertManagementServiceSap : BaseCOMBridge, CylaLia.BaseLayer.DI.AlertManagementService, IDisposable, CylaLia.BaseLayer.IBaseSap
    {
        /// <summary>
        /// The constructor, the private setter of OriginalSapObject, DisposeImp and
        /// SetOriginalSapObject are the only code that writes this field, and every forwarding
        /// method reads it.
        /// </summary>
        SAPbobsCOM.AlertManagementService alertmanagementservice;

        public SAPbobsCOM.AlertManagementService OriginalSapObject
        {
            get { return alertmanagementservice; }
            private set { alertmanagementservice = value; }
        }

		public AlertManagementServiceSap(SAPbobsCOM.AlertManagementService __alertmanagementservice)
		{
		    alertmanagementservice = __alertmanagementservice;

		}
   /// <summary>
   /// A plain stored string; nothing in this class reads it.
   /// </summary>
   public string Token
   {
     get {
       return token;
     }
     set {
       token = value;
     }
   }
   public object GetDataInterface(BaseLayer.DI.AlertManagementServiceDataInterfaces enumMSDI)
   {
     SAPbobsCOM.AlertManagementServiceDataInterfaces _penummsdi;
     // Converts the BaseLayer enum value to SAP's own enum type so that the COM call receives the
     // type it declares.
     _penummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.AlertManagementServiceDataInterfaces>(enumMSDI);
     return Wrapper.Wrapper.GetWrapper(alertmanagementservice.GetDataInterface(_penummsdi), this);
   }
   private string token;
   public object GetDataInterfaceFromXMLFile(string bstrFileName)
   {
     return Wrapper.Wrapper.GetWrapper(alertmanagementservice.GetDataInterfaceFromXMLFile(bstrFileName), this);
   }
   public object GetDataInterfaceFromXMLString(string bstrXMLString)
   {
     return Wrapper.Wrapper.GetWrapper(alertmanagementservice.GetDataInterfaceFromXMLString(bstrXMLString), this);
   }
    public BaseLayer.DI.AlertManagement GetAlertManagement(BaseLayer.DI.AlertManagementParams pAlertManagementParams)
    {
        SAPbobsCOM.AlertManagementParams _palertmanagementparams;
        // The as cast yields null for any implementation other than AlertManagementParamsSap, so
        // reading OriginalSapObject then throws NullReferenceException; the argument must come
        // from this wrapper layer.
        _palertmanagementparams = ((BaseLayer.DI.AlertManagementParams)pAlertManagementParams as AlertManagementParamsSap).OriginalSapObject;
        var Result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagement>(alertmanagementservice.GetAlertManagement(_palertmanagementparams), this);

        // The descriptor keeps the returned wrapper, a delegate that repeats the same COM call
        // with the captured argument, and the method name, for the base class to use.
        disposables.Add(new DisposeDecriptor
        {
            BaseObject = Result,
            GetOriginSAPValueMethod = new Func<dynamic>(() => { return alertmanagementservice.GetAlertManagement(_palertmanagementparams); }),
            NameMethod = nameof(GetAlertManagement)
        });

        Execute(this.OriginalSapObject, nameof(GetAlertManagement));
        return Result;
    }
    public void UpdateAlertManagement(BaseLayer.DI.AlertManagement pIAlertManagement)
    {
        SAPbobsCOM.AlertManagement _pialertmanagement;
        // The same unwrapping rule applies here: only an AlertManagementSap passes the cast.
        _pialertmanagement = ((BaseLayer.DI.AlertManagement)pIAlertManagement as AlertManagementSap).OriginalSapObject;
        alertmanagementservice.UpdateAlertManagement(_pialertmanagement);
        Execute(this.OriginalSapObject, nameof(UpdateAlertManagement));
    }
    public BaseLayer.DI.AlertManagementParams AddAlertManagement(BaseLayer.DI.AlertManagement pAlertManagement)
    {
        SAPbobsCOM.AlertManagement _palertmanagement;
        _palertmanagement = ((BaseLayer.DI.AlertManagement)pAlertManagement as AlertManagementSap).OriginalSapObject;
        var Result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementParams>(alertmanagementservice.AddAlertManagement(_palertmanagement), this);

        disposables.Add(new DisposeDecriptor
        {
            BaseObject = Result,
            GetOriginSAPValueMethod = new Func<dynamic>(() => { return alertmanagementservice.AddAlertManagement(_palertmanagement); }),
            NameMethod = nameof(AddAlertManagement)
        });

        Execute(this.OriginalSapObject, nameof(AddAlertManagement));
        return Result;
    }
    public BaseLayer.DI.AlertManagementParamsCollection GetAlertManagementList(BaseLayer.DI.AlertManagementParams pAlertManagementParams)
    {
        SAPbobsCOM.AlertManagementParams _palertmanagementparams;
        _palertmanagementparams = ((BaseLayer.DI.AlertManagementParams)pAlertManagementParams as AlertManagementParamsSap).OriginalSapObject;
        var Result = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.AlertManagementParamsCollection>(alertmanagementservice.GetAlertManagementList(_palertmanagementparams), this);

        disposables.Add(new DisposeDecriptor
        {
            BaseObject = Result,
            GetOriginSAPValueMethod = new Func<dynamic>(() => { return alertmanagementservice.GetAlertManagementList(_palertmanagementparams); }),
            NameMethod = nameof(GetAlertManagementList)
        });

        Execute(this.OriginalSapObject, nameof(GetAlertManagementList));
        return Result;
    }
        public override void DisposeImp()
		{
            // The COM reference is released before the field is cleared; after this, any
            // forwarding method throws NullReferenceException.
            Common.Memory.ReleaseCOMObject(this.OriginalSapObject);
            OriginalSapObject = null;
        }
        public override object GetOriginalSapObject()
		{
			return this.alertmanagementservice;
		}

		/// <summary>
		/// Replaces the held COM object without releasing the previous one; the dynamic value is
		/// converted at run time, so an object of another type throws at this assignment.
		/// </summary>
		public override void SetOriginalSapObject(dynamic newObject)
		{
			this.alertmanagementservice = newObject;
		}
	}
}
