/*
 * Connects the base-layer project management configuration interface to the SAP Business One DI
 * API service for priority and activity collections. Each write method unwraps the base-layer
 * collection to its SAPbobsCOM object, calls the matching service method, then calls Execute with
 * the method's name. GetActivities does the reverse: it wraps the service result and records it in
 * the shared disposables list before returning.
 */
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Wrapper;
using SAPbobsCOM;
using System;
using CBLDI = CylaLia.BaseLayer.DI;

namespace CylaLia.SAP
{
    internal partial class ProjectManagementConfigurationServiceSap : BaseCOMBridge, CBLDI.ProjectManagementConfigurationService
    {
        /// <summary>
        /// The argument must be a PMC_PriorityCollectionSap. Null or any other implementation makes
        /// the as-cast yield null, so reading OriginalSapObject throws NullReferenceException
        /// before the service is called.
        /// </summary>
        public void UpdatePriorities(CBLDI.PMC_PriorityCollection pIPMC_PriorityCollection)
        {
            SAPbobsCOM.PMC_PriorityCollection PMC_PriorityCollectionParam;
            try
            {
                PMC_PriorityCollectionParam = (pIPMC_PriorityCollection as PMC_PriorityCollectionSap).OriginalSapObject;

                this.projectmanagementconfigurationservice.UpdatePriorities(PMC_PriorityCollectionParam);
                // Execute is reached only if the service call returned without throwing. Its name
                // argument comes from nameof, so it stays correct after a rename.
                Execute(OriginalSapObject, nameof(UpdatePriorities));
                return;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Follows the same unwrap, call and Execute order as UpdatePriorities, with the same
        /// requirement on the argument's type.
        /// </summary>
        public void DeletePriorities(CBLDI.PMC_PriorityCollection pIPMC_PriorityCollection)
        {
            SAPbobsCOM.PMC_PriorityCollection PMC_PriorityCollectionParam;
            try
            {
                PMC_PriorityCollectionParam = (pIPMC_PriorityCollection as PMC_PriorityCollectionSap).OriginalSapObject;

                this.projectmanagementconfigurationservice.DeletePriorities(PMC_PriorityCollectionParam);
                Execute(OriginalSapObject, nameof(DeletePriorities));
                return;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CBLDI.PMC_ActivityCollection GetActivities()
        {
            dynamic PMC_ActivityCollectionParamsRet;

            // The result is held as dynamic, so the return statement converts it to
            // CBLDI.PMC_ActivityCollection at runtime.
            PMC_ActivityCollectionParamsRet = Wrapper.Wrapper.GetWrapper<SAPbobsCOM.PMC_ActivityCollection>(this.projectmanagementconfigurationservice.GetActivities(), this);
            disposables.Add(new DisposeDecriptor()
            {
                BaseObject = PMC_ActivityCollectionParamsRet,
                GetOriginSAPValueMethod = new Func<object>(() => this.projectmanagementconfigurationservice.GetActivities()),
                NameMethod = "GetActivities"
            });
            Execute(OriginalSapObject, nameof(GetActivities));
            return PMC_ActivityCollectionParamsRet;
        }

        /// <summary>
        /// The as-cast fails the same way as in the priority methods when given null or a non-SAP
        /// collection.
        /// </summary>
        public void AddActivities(CBLDI.PMC_ActivityCollection pIPMC_ActivityCollection)
        {
            SAPbobsCOM.PMC_ActivityCollection PMC_ActivityCollectionParam;
            try
            {
                PMC_ActivityCollectionParam = (pIPMC_ActivityCollection as PMC_ActivityCollectionSap).OriginalSapObject;

                this.projectmanagementconfigurationservice.AddActivities(PMC_ActivityCollectionParam);
                Execute(OriginalSapObject, nameof(AddActivities));
                return;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public void UpdateActivities(CBLDI.PMC_ActivityCollection pIPMC_ActivityCollection)
        {
            SAPbobsCOM.PMC_ActivityCollection PMC_ActivityCollectionParam;
            try
            {
                PMC_ActivityCollectionParam = (pIPMC_ActivityCollection as PMC_ActivityCollectionSap).OriginalSapObject;

                this.projectmanagementconfigurationservice.UpdateActivities(PMC_ActivityCollectionParam);
                Execute(OriginalSapObject, nameof(UpdateActivities));
                return;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
