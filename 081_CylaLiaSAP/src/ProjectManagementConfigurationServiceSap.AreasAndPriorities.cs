/*
 * Forwards area and priority operations of the project management configuration service to the
 * wrapped SAP DI API service object. Each add, update or delete method unwraps the caller's
 * collection to its SAPbobsCOM object, calls the service, then calls Execute with this wrapper's
 * SAP object and the method name. GetPriorities wraps the returned collection and registers it in
 * the shared disposables list.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using CylaLia.BaseLayer.DI;
using CylaLia.BaseLayer;
namespace CylaLia.SAP
{

	internal partial class ProjectManagementConfigurationServiceSap: BaseCOMBridge ,ProjectManagementConfigurationService,IBaseSap,System.IDisposable
	{

		public void AddAreas(CylaLia.BaseLayer.DI.PMC_AreaCollection pIPMC_AreaCollection )
		{
			SAPbobsCOM.PMC_AreaCollection ins_pIPMC_AreaCollection = null;
			// If the argument is not a PMC_AreaCollectionSap, the as cast gives null and reading
			// OriginalSapObject throws, so callers must pass collections created by this wrapper
			// layer.
			ins_pIPMC_AreaCollection = (pIPMC_AreaCollection as CylaLia.SAP.PMC_AreaCollectionSap).OriginalSapObject;
			projectmanagementconfigurationservice.AddAreas(ins_pIPMC_AreaCollection);
					Execute(this.OriginalSapObject, "AddAreas");
		}
		public void UpdateAreas(CylaLia.BaseLayer.DI.PMC_AreaCollection pIPMC_AreaCollection )
		{
			SAPbobsCOM.PMC_AreaCollection ins_pIPMC_AreaCollection = null;
			ins_pIPMC_AreaCollection = (pIPMC_AreaCollection as CylaLia.SAP.PMC_AreaCollectionSap).OriginalSapObject;
			projectmanagementconfigurationservice.UpdateAreas(ins_pIPMC_AreaCollection);
					Execute(this.OriginalSapObject, "UpdateAreas");
		}
		public void DeleteAreas(CylaLia.BaseLayer.DI.PMC_AreaCollection pIPMC_AreaCollection )
		{
			SAPbobsCOM.PMC_AreaCollection ins_pIPMC_AreaCollection = null;
			ins_pIPMC_AreaCollection = (pIPMC_AreaCollection as CylaLia.SAP.PMC_AreaCollectionSap).OriginalSapObject;
			projectmanagementconfigurationservice.DeleteAreas(ins_pIPMC_AreaCollection);
					Execute(this.OriginalSapObject, "DeleteAreas");
		}
		public CylaLia.BaseLayer.DI.PMC_PriorityCollection GetPriorities()
		{
			dynamic original = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_PriorityCollection>(projectmanagementconfigurationservice.GetPriorities(), this);
			// The descriptor keeps the wrapper, a delegate that fetches priorities again from the
			// service, and the method name.
			this.disposables.Add(new DisposeDecriptor (){BaseObject = original, GetOriginSAPValueMethod = ()=> projectmanagementconfigurationservice.GetPriorities(),NameMethod="GetPriorities"});
					Execute(this.OriginalSapObject, "GetPriorities");
			// The conversion from dynamic is checked only at runtime.
			CylaLia.BaseLayer.DI.PMC_PriorityCollection resultOriginal = original;
			return resultOriginal;
		}
		public void AddPriorities(CylaLia.BaseLayer.DI.PMC_PriorityCollection pIPMC_PriorityCollection )
		{
			SAPbobsCOM.PMC_PriorityCollection ins_pIPMC_PriorityCollection = null;
			ins_pIPMC_PriorityCollection = (pIPMC_PriorityCollection as CylaLia.SAP.PMC_PriorityCollectionSap).OriginalSapObject;
			projectmanagementconfigurationservice.AddPriorities(ins_pIPMC_PriorityCollection);
					Execute(this.OriginalSapObject, "AddPriorities");
		}
	}
}
