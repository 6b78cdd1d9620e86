using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.BaseLayer.DI
{
    /// <summary>
    /// Values 0 to 11 in declaration order, pairing each collection with its data item. Add new
    /// members at the end only.
    /// </summary>
    public enum ProjectManagementConfigurationServiceDataInterfaces
    {
        pmcsPMC_SubprojectTypesCollection,
        pmcsPMC_SubprojectTypeData,
        pmcsPMC_StageTypeCollection,
        pmcsPMC_StageTypeData,
        pmcsPMC_AreaCollection,
        pmcsPMC_AreaData,
        pmcsPMC_PriorityCollection,
        pmcsPMC_PriorityData,
        pmcsPMC_ActivityCollection,
        pmcsPMC_ActivityData,
        pmcsPMC_TaskCollection,
        pmcsPMC_TaskData,
    }

    /// <summary>
    /// Configuration service for project management. Each of the six groups has Get, Add, Update
    /// and Delete methods that take a whole collection, so one call covers many entries.
    /// GetDataInterface returns object, which the caller casts by enum value.
    /// </summary>
    [SAP]
    public interface ProjectManagementConfigurationService : System.IDisposable, IBaseSap
    {
        #region Methods
        /// <summary>
        /// Method GetDataInterface
        /// </summary>
        object GetDataInterface(ProjectManagementConfigurationServiceDataInterfaces enumMSDI);

        /// <summary>
        /// GetDataInterfaceFromXMLFile
        /// </summary>
        /// <param name="bstrFileName">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLFile(string bstrFileName);

        /// <summary>
        /// GetDataInterfaceFromXMLString
        /// </summary>
        /// <param name="bstrXMLString">
        /// Input parameter type is string
        /// </param>
        object GetDataInterfaceFromXMLString(string bstrXMLString);

        #region Methods: PMC_SubprojectTypes
        /// <summary>
        /// Method GetSubprojectTypes
        /// </summary>
        PMC_SubprojectTypesCollection GetSubprojectTypes();

        /// <summary>
        /// Method AddSubprojectTypes
        /// </summary>
        void AddSubprojectTypes(PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection);

        /// <summary>
        /// Method UpdateSubprojectTypes
        /// </summary>
        void UpdateSubprojectTypes(PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection);

        /// <summary>
        /// Method DeleteSubprojectTypes
        /// </summary>
        void DeleteSubprojectTypes(PMC_SubprojectTypesCollection pIPMC_SubprojectTypesCollection);

        /// <summary>
        /// Method GetStageTypes
        /// </summary>
        PMC_StageTypeCollection GetStageTypes();

        /// <summary>
        /// Method AddStageTypes
        /// </summary>
        void AddStageTypes(PMC_StageTypeCollection pIPMC_StageTypeCollection);

        /// <summary>
        /// Method UpdateStageTypes
        /// </summary>
        void UpdateStageTypes(PMC_StageTypeCollection pIPMC_StageTypeCollection);

        /// <summary>
        /// Method DeleteStageTypes
        /// </summary>
        void DeleteStageTypes(PMC_StageTypeCollection pIPMC_StageTypeCollection);

        /// <summary>
        /// Method GetAreas
        /// </summary>
        PMC_AreaCollection GetAreas();

        /// <summary>
        /// Method AddAreas
        /// </summary>
        void AddAreas(PMC_AreaCollection pIPMC_AreaCollection);

        /// <summary>
        /// Method UpdateAreas
        /// </summary>
        void UpdateAreas(PMC_AreaCollection pIPMC_AreaCollection);

        /// <summary>
        /// Method DeleteAreas
        /// </summary>
        void DeleteAreas(PMC_AreaCollection pIPMC_AreaCollection);

        /// <summary>
        /// Method GetPriorities
        /// </summary>
        PMC_PriorityCollection GetPriorities();

        /// <summary>
        /// Method AddPriorities
        /// </summary>
        void AddPriorities(PMC_PriorityCollection pIPMC_PriorityCollection);

        /// <summary>
        /// Method UpdatePriorities
        /// </summary>
        void UpdatePriorities(PMC_PriorityCollection pIPMC_PriorityCollection);

        /// <summary>
        /// Method DeletePriorities
        /// </summary>
        void DeletePriorities(PMC_PriorityCollection pIPMC_PriorityCollection);

        /// <summary>
        /// Method GetActivities
        /// </summary>
        PMC_ActivityCollection GetActivities();

        /// <summary>
        /// Method AddActivities
        /// </summary>
        void AddActivities(PMC_ActivityCollection pIPMC_ActivityCollection);

        /// <summary>
        /// Method UpdateActivities
        /// </summary>
        void UpdateActivities(PMC_ActivityCollection pIPMC_ActivityCollection);

        /// <summary>
        /// Method DeleteActivities
        /// </summary>
        void DeleteActivities(PMC_ActivityCollection pIPMC_ActivityCollection);

        /// <summary>
        /// Method GetTasks
        /// </summary>
        PMC_TaskCollection GetTasks();

        /// <summary>
        /// Method AddTasks
        /// </summary>
        void AddTasks(PMC_TaskCollection pIPMC_TaskCollection);

        /// <summary>
        /// Method UpdateTasks
        /// </summary>
        void UpdateTasks(PMC_TaskCollection pIPMC_TaskCollection);

        /// <summary>
        /// Method DeleteTasks
        /// </summary>
        void DeleteTasks(PMC_TaskCollection pIPMC_TaskCollection);

        #endregion


        #endregion
    }
}
