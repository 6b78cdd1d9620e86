/*
 * Wraps a SAP Business One DI API ProjectManagementTimeSheetService COM object behind the base
 * layer's ProjectManagementTimeSheetService interface. Each call takes base-layer arguments,
 * unwraps them to their underlying SAP objects, calls the COM service, and wraps any returned COM
 * object through Wrapper.GetWrapper with this bridge passed along. It then calls Execute with the
 * method name. GetTimeSheet and AddTimeSheet also record a descriptor in disposables. All methods
 * share the single COM reference field, which SetOriginalSapObject can swap and DisposeImp
 * releases and nulls, so DisposeImp must be the last call made on an instance.
 */
using System;
using CylaLia.SAP.Common;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;

using CylaLia.SAP.Wrapper;  
using CylaLia.SAP.BaseCom;

namespace CylaLia.SAP
{ 
	[Wraps(WrapperType = typeof(SAPbobsCOM.ProjectManagementTimeSheetService))]  
	class ProjectManagementTimeSheetServiceSap : BaseCOMBridge, ProjectManagementTimeSheetService
	{
 		//private
 		
    	private SAPbobsCOM.ProjectManagementTimeSheetService projectmanagementtimesheetservice; 
    	
   		//public
 		public SAPbobsCOM.ProjectManagementTimeSheetService OriginalSapObject
        {
            get { return projectmanagementtimesheetservice; }
            // The setter is private, so outside code can replace the COM reference only through
            // SetOriginalSapObject.
            private set
            {
                projectmanagementtimesheetservice = value;
            }
        }
        
        
        

        public ProjectManagementTimeSheetServiceSap(SAPbobsCOM.ProjectManagementTimeSheetService __projectmanagementtimesheetservice)                        
            {
       	 		projectmanagementtimesheetservice = __projectmanagementtimesheetservice;

            }
            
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
        /// <summary>
        /// Converts the base-layer enum to the matching SAPbobsCOM enum before asking the COM
        /// service, then wraps whatever interface object it returns.
        /// </summary>
        public object GetDataInterface(CylaLia.BaseLayer.DI.ProjectManagementTimeSheetServiceDataInterfaces enumMSDI)
        {
            SAPbobsCOM.ProjectManagementTimeSheetServiceDataInterfaces _enummsdi = Wrapper.Wrapper.ConvertEnum<SAPbobsCOM.ProjectManagementTimeSheetServiceDataInterfaces>(enumMSDI);
            return  Wrapper.Wrapper.GetWrapper(this.projectmanagementtimesheetservice.GetDataInterface(  _enummsdi  ), this);
        }
        public object GetDataInterfaceFromXMLFile(string bstrFileName)
        {
            return  Wrapper.Wrapper.GetWrapper(projectmanagementtimesheetservice.GetDataInterfaceFromXMLFile(  bstrFileName  ), this);
        }
        public object GetDataInterfaceFromXMLString(string bstrXMLString)
        {
            return  Wrapper.Wrapper.GetWrapper(projectmanagementtimesheetservice.GetDataInterfaceFromXMLString(  bstrXMLString  ), this);
        }
        public CylaLia.BaseLayer.DI.PM_TimeSheetData GetTimeSheet(CylaLia.BaseLayer.DI.PM_TimeSheetParams pIPM_TimeSheetParams)
        {
            // The argument must be a PM_TimeSheetParamsSap; any other implementation, or null,
            // makes the as-cast yield null, and reading OriginalSapObject then throws
            // NullReferenceException.
            SAPbobsCOM.PM_TimeSheetParams _pipm_timesheetparams = (pIPM_TimeSheetParams as PM_TimeSheetParamsSap).OriginalSapObject;
            var a = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_TimeSheetData>(projectmanagementtimesheetservice.GetTimeSheet(  _pipm_timesheetparams  ), this);
            // The lambda captures the unwrapped params and calls GetTimeSheet on the COM service
            // again each time it is invoked, so it yields a fresh SAP value rather than the one
            // already wrapped in a.
            disposables.Add(new DisposeDecriptor() { BaseObject = a, GetOriginSAPValueMethod = () => projectmanagementtimesheetservice.GetTimeSheet(_pipm_timesheetparams), NameMethod = "GetTimeSheet"});
            Execute(OriginalSapObject, "GetTimeSheet");
            return a;
        }
        public CylaLia.BaseLayer.DI.PM_TimeSheetParams AddTimeSheet(CylaLia.BaseLayer.DI.PM_TimeSheetData pIPM_TimeSheetData)
        {
            SAPbobsCOM.PM_TimeSheetData _pipm_timesheetdata = (pIPM_TimeSheetData as PM_TimeSheetDataSap).OriginalSapObject;
            var a = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PM_TimeSheetParams>(projectmanagementtimesheetservice.AddTimeSheet(  _pipm_timesheetdata  ), this);
            // As in GetTimeSheet, the stored lambda repeats AddTimeSheet with the captured data
            // when invoked.
            disposables.Add(new DisposeDecriptor() { BaseObject = a, GetOriginSAPValueMethod = () => projectmanagementtimesheetservice.AddTimeSheet(_pipm_timesheetdata), NameMethod = "AddTimeSheet"});
            Execute(OriginalSapObject, "AddTimeSheet");
            return a;
        }
        /// <summary>
        /// Returns nothing, so unlike GetTimeSheet and AddTimeSheet it wraps no result and adds no
        /// disposables entry.
        /// </summary>
        public void UpdateTimeSheet(CylaLia.BaseLayer.DI.PM_TimeSheetData pIPM_TimeSheetData)
        {
            SAPbobsCOM.PM_TimeSheetData _pipm_timesheetdata = (pIPM_TimeSheetData as PM_TimeSheetDataSap).OriginalSapObject;
            projectmanagementtimesheetservice.UpdateTimeSheet(  _pipm_timesheetdata  );
            Execute(OriginalSapObject, "UpdateTimeSheet");
        }
        public void DeleteTimeSheet(CylaLia.BaseLayer.DI.PM_TimeSheetParams pIPM_TimeSheetParams)
        {
            SAPbobsCOM.PM_TimeSheetParams _pipm_timesheetparams = (pIPM_TimeSheetParams as PM_TimeSheetParamsSap).OriginalSapObject;
            projectmanagementtimesheetservice.DeleteTimeSheet(  _pipm_timesheetparams  );
            Execute(OriginalSapObject, "DeleteTimeSheet");
        }
        public override void DisposeImp()
        {
            // Nulling the field after release means any later service call on this instance throws
            // NullReferenceException instead of reaching a released COM object.
            CylaLia.SAP.Common.Memory.ReleaseCOMObject(OriginalSapObject); OriginalSapObject = null;
        }
        
        public override object GetOriginalSapObject()
        {
          return projectmanagementtimesheetservice;  
        }
         public override void SetOriginalSapObject(object newObject)
        {
          // The dynamic cast defers the type check to run time, so an object that is not a
          // SAPbobsCOM.ProjectManagementTimeSheetService fails here, not at compile time.
          projectmanagementtimesheetservice = (dynamic)newObject;
        }
        
	}
}
