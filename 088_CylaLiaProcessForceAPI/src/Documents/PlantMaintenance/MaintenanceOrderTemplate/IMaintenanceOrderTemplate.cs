/*
 * Declares the header of a maintenance order template record. Attributes bind it to object code
 * CT_PF_MainOrdTmp and table @CT_PF_OMOT, and a string Code is its key. Most header fields can be
 * set; DocEntry and U_MIName are read-only. Child rows sit in two groups. The first is direct
 * lists of tasks, checklists, materials, tools and attachments. The second is route templates:
 * their tasks, materials and tools point back to a route template line, and route checklists sit
 * one level lower, under route tasks.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.PlantMaintenance.Common;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.PlantMaintenance.MaintenanceOrderTemplate
{
    [AppEngineUDOBeanAttribute(Ignore = false, ObjectType = "MaintenanceOrderTemplate", ObjectCode = "CT_PF_MainOrdTmp", TableName = "@CT_PF_OMOT")]
    public interface IMaintenanceOrderTemplate : IUDOBean
    {
        /// <summary>
        /// The new modifier hides the inherited Code, so the master-key attribute can sit on this
        /// declaration.
        /// </summary>
        [AppEnginePropertyAttribute(IsMasterKey = true)]
        new String Code { get; set; }

        String Name { get; set; }
        Int32 DocEntry { get; }
        String U_ProblemCode { get; set; }
        String U_MIClassCode { get; set; }
        String U_MICategoryCode { get; set; }
        String U_MICode { get; set; }
        String U_MIName { get; }
        YesNoType U_MIDefaultsMO { get; set; }
        YesNoType U_MIExclude { get; set; }
        String U_JobScope { get; set; }
        String U_MOClassCode { get; set; }
        String U_MOCategoryCode { get; set; }
        YesNoType U_MODependent { get; set; }
        MaintenanceOrderType U_MOType { get; set; }
        /// <summary>
        /// Duration and hours per day exist both as TimeSpan members and as DS_ string members, and
        /// nothing in this interface ties the two forms together.
        /// </summary>
        TimeSpan U_Duration { get; set; }
        TimeSpan U_HoursPerDay { get; set; }
        MaintenanceOrderStatus U_MOStatus { get; set; }
        String U_MOPriority { get; set; }
        String U_MaterialListCode { get; set; }
        String U_MaterialListName { get; set; }
        String U_MaterialListClass { get; set; }
        String U_Remarks { get; set; }
        String DS_DurationString { get; set; }
        String DS_HoursPerDayString { get; set; }

        #region UDChilds

        ITask Tasks { get; set; }
        IChecklist Checklists { get; set; }
        IMaterial Materials { get; set; }
        ITool Tools { get; set; }
        /// <summary>
        /// Within this interface only this child carries the ignore attribute.
        /// </summary>
        [AppEnginePropertyIgnoreAttribute]
        IAttachment Attachments { get; set; }
        /// <summary>
        /// Route tasks, materials and tools name IRouteTemplate as their parent and link to its
        /// U_LineNum.
        /// </summary>
        IRouteTemplate RouteTemplates { get; set; }
        IRouteTask RouteTasks { get; set; }
        IRouteChecklist RouteChecklists { get; set; }
        IRouteMaterial RouteMaterials { get; set; }
        IRouteTool RouteTools { get; set; }

        #endregion UDChilds
    }
}
