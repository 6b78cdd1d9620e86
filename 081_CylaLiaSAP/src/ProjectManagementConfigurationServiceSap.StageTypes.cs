/*
 * Exposes the stage-type and area calls of a project-management configuration service through the
 * wrapper layer's interfaces, forwarding each call to the SAP DI API object in
 * projectmanagementconfigurationservice. The getters wrap the returned SAP collection, record it
 * in the shared disposables list, then call Execute with the method name before returning. Add,
 * update and delete unwrap the caller's collection to its SAP object, pass it to the service, then
 * call Execute the same way.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    partial class ProjectManagementConfigurationServiceSap : CylaLia.SAP.BaseCom.BaseCOMBridge, CylaLia.BaseLayer.DI.ProjectManagementConfigurationService
    {
        [Log]
        public CylaLia.BaseLayer.DI.PMC_StageTypeCollection GetStageTypes()
        {
            PMC_StageTypeCollectionSap PMC_StageTypeCollectionSapVar = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_StageTypeCollection>(projectmanagementconfigurationservice.GetStageTypes(), this);
            // The descriptor pairs the wrapper with a delegate that calls the service's
            // GetStageTypes again and with the method name.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = PMC_StageTypeCollectionSapVar,
                GetOriginSAPValueMethod = () => { return (projectmanagementconfigurationservice.GetStageTypes()); },
                NameMethod="GetStageTypes",
            });
            Execute(this.OriginalSapObject,"GetStageTypes");
            return PMC_StageTypeCollectionSapVar;
        }
        [Log]
        public void AddStageTypes(CylaLia.BaseLayer.DI.PMC_StageTypeCollection pIPMC_StageTypeCollection)
        {
            // The argument must be a PMC_StageTypeCollectionSap: any other type makes the as-cast
            // yield null, and reading OriginalSapObject then throws NullReferenceException before
            // the service is reached.
            SAPbobsCOM.PMC_StageTypeCollection PMC_StageTypeCollectionVar = (pIPMC_StageTypeCollection as PMC_StageTypeCollectionSap).OriginalSapObject;
            projectmanagementconfigurationservice.AddStageTypes(PMC_StageTypeCollectionVar);
            // Execute runs only after the service call returns without throwing.
            Execute(this.OriginalSapObject,"AddStageTypes");
        }
        [Log]
        public void UpdateStageTypes(CylaLia.BaseLayer.DI.PMC_StageTypeCollection pIPMC_StageTypeCollection)
        {
            SAPbobsCOM.PMC_StageTypeCollection PMC_StageTypeCollectionVar = (pIPMC_StageTypeCollection as PMC_StageTypeCollectionSap).OriginalSapObject;
            projectmanagementconfigurationservice.UpdateStageTypes(PMC_StageTypeCollectionVar);
            Execute(this.OriginalSapObject,"UpdateStageTypes");
        }
        [Log]
        public void DeleteStageTypes(CylaLia.BaseLayer.DI.PMC_StageTypeCollection pIPMC_StageTypeCollection)
        {
            SAPbobsCOM.PMC_StageTypeCollection PMC_StageTypeCollectionVar = (pIPMC_StageTypeCollection as PMC_StageTypeCollectionSap).OriginalSapObject;
            projectmanagementconfigurationservice.DeleteStageTypes(PMC_StageTypeCollectionVar);
            Execute(this.OriginalSapObject,"DeleteStageTypes");
        }
        [Log]
        public CylaLia.BaseLayer.DI.PMC_AreaCollection GetAreas()
        {
            PMC_AreaCollectionSap PMC_AreaCollectionSapVar = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_AreaCollection>(projectmanagementconfigurationservice.GetAreas(), this);
            // Same registration as for stage types, with a delegate that calls GetAreas again.
            disposables.Add(new DisposeDecriptor
            {
                BaseObject = PMC_AreaCollectionSapVar,
                GetOriginSAPValueMethod = () => { return (projectmanagementconfigurationservice.GetAreas()); },
                NameMethod="GetAreas",
            });
            Execute(this.OriginalSapObject,"GetAreas");
            return PMC_AreaCollectionSapVar;
        }
    }
}
