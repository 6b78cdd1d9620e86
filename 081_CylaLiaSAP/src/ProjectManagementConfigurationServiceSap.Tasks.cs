/*
 * Bridges the task and activity calls of the wrapped project management configuration service to
 * the underlying SAP COM service. Each method unwraps its collection argument into the raw SAP
 * object, forwards the call, and then passes this object's original SAP object and the method name
 * to Execute. GetTasks goes the other way: it wraps the COM result and records it in the shared
 * disposables list.
 */
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.SAP
{
    internal partial class ProjectManagementConfigurationServiceSap : BaseCOMBridge, ProjectManagementConfigurationService
    {
        public void DeleteActivities(PMC_ActivityCollection pIPMC_ActivityCollection)
        {
            // The as-cast yields null for any argument that is not the Sap wrapper type, so
            // reading OriginalSapObject then throws NullReferenceException; the same holds for
            // every method below.
            SAPbobsCOM.PMC_ActivityCollection unwrappedObj = (pIPMC_ActivityCollection as PMC_ActivityCollectionSap).OriginalSapObject;
            projectmanagementconfigurationservice.DeleteActivities(unwrappedObj);
            Execute((this).OriginalSapObject, "DeleteActivities");
        }

        public PMC_TaskCollection GetTasks()
        {

            var ret = CylaLia.SAP.Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_TaskCollection>( this.projectmanagementconfigurationservice.GetTasks(),this);
            // The descriptor keeps the returned wrapper together with a callback that calls
            // GetTasks on the service again, labelled with this method's name.
            disposables.Add(new DisposeDecriptor { BaseObject = ret, GetOriginSAPValueMethod = () => { return projectmanagementconfigurationservice.GetTasks(); }, NameMethod = "GetTasks" });
            Execute((this).OriginalSapObject, "GetTasks");
            return ret;
        }

        public void AddTasks(PMC_TaskCollection pIPMC_TaskCollection)
        {
            SAPbobsCOM.PMC_TaskCollection unwrappedObj = (pIPMC_TaskCollection as PMC_TaskCollectionSap).OriginalSapObject;
            projectmanagementconfigurationservice.AddTasks(unwrappedObj);
            Execute((this).OriginalSapObject, "AddTasks");
        }

        public void UpdateTasks(PMC_TaskCollection pIPMC_TaskCollection)
        {
            SAPbobsCOM.PMC_TaskCollection unwrappedObj = (pIPMC_TaskCollection as PMC_TaskCollectionSap).OriginalSapObject;
            projectmanagementconfigurationservice.UpdateTasks(unwrappedObj);
            Execute((this).OriginalSapObject, "UpdateTasks");
        }

        public void DeleteTasks(PMC_TaskCollection pIPMC_TaskCollection)
        {
            SAPbobsCOM.PMC_TaskCollection unwrappedObj = (pIPMC_TaskCollection as PMC_TaskCollectionSap).OriginalSapObject;
            projectmanagementconfigurationservice.DeleteTasks(unwrappedObj);
            Execute((this).OriginalSapObject, "DeleteTasks");
        }
    }
}
