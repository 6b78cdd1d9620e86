/*
 * Wraps a late-bound SAP project management configuration service held in a dynamic field. The get
 * and set overrides read and replace that field. The private methods forward to its lookup calls
 * and return the raw results untyped. Disposal releases the COM object.
 */
using System;
using CylaLia.BaseLayer;
using CylaLia.BaseLayer.DI;
using CylaLia.SAP.BaseCom;
using CylaLia.SAP.Common;
using CylaLia.SAP.Wrapper;

namespace CylaLia.SAP
{
    internal partial class ProjectManagementConfigurationServiceSap :
        BaseCOMBridge,
        CylaLia.BaseLayer.DI.ProjectManagementConfigurationService,
        IDisposable,
        IBaseSap
    {
        public override void DisposeImp()
        {
            // The COM reference is released before the property is cleared, because once it is
            // null nothing is left to release.
            Memory.ReleaseCOMObject(OriginalSapObject);
            OriginalSapObject = null;
        }

        public override object GetOriginalSapObject()
        {
            return projectmanagementconfigurationservice;
        }

        public override void SetOriginalSapObject(object newObject)
        {
            // Storing the object as dynamic keeps later calls late-bound, so no type check happens
            // here and a wrong object fails only when a method is called on it.
            projectmanagementconfigurationservice = (dynamic)newObject;
        }

        private object SubprojectTypes()
        {
            return projectmanagementconfigurationservice.GetSubprojectTypes();
        }

        private object StageTypes()
        {
            return projectmanagementconfigurationservice.GetStageTypes();
        }

        private object Areas()
        {
            return projectmanagementconfigurationservice.GetAreas();
        }

        private object Priorities()
        {
            return projectmanagementconfigurationservice.GetPriorities();
        }

        private object Activities()
        {
            return projectmanagementconfigurationservice.GetActivities();
        }

        private object Tasks()
        {
            return projectmanagementconfigurationservice.GetTasks();
        }
    }
}
