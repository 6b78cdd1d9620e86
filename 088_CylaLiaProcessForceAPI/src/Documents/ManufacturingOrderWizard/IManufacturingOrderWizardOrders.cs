/*
 * Describes one generated order row of the manufacturing order wizard as an AppEngine child bean
 * that enumerates items of its own type. Besides get-only row keys, it carries the item, revision,
 * quantities and classification to produce, a create flag, priority and level. It also holds
 * parent linkage, warehouse, BOM and routing codes, scheduling dates and times, the outcome
 * status, and the target document's entry and number.
 */
using System;
using System.Collections.Generic;

using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrderWizard
{
    [AppEngineUDOChildBeanAttribute]
    public interface IManufacturingOrderWizardOrders : IUDOChildBean, IEnumerable<IManufacturingOrderWizardOrders>
    {
        [AppEnginePropertyIgnore]
        string Code
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        string Object
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LogInst
        {
            get;
        }

        /// <summary>
        /// Two separate YesNoType flags, so a row may be marked parent, indirect parent, both or
        /// neither.
        /// </summary>
        YesNoType U_IsParent { get; set; }
        YesNoType U_IsIndirectParent { get; set; }

        int U_BaseLineNum { get; set; }
        double U_BaseQty { get; set; }
        double U_CreatedQty { get; set; }
        
        YesNoType U_Create { get; set; }
        int U_Priority { get; set; }
        int U_Level { get; set; }
        double U_Quantity { get; set; }
        string U_Classification { get; set; }
        string U_ItemCode { get; set; }
        int U_ItmsGrpCode { get; set; }
        string U_Revision { get; set; }


        /// <summary>
        /// Dates and times sit in separate DateTime fields, as in each pair below, so a full moment
        /// needs both the date and the time property.
        /// </summary>
        DateTime U_RequiredDate { get; set; }
        DateTime U_RequiredTime { get; set; }

        DateTime U_PlannedStartDate { get; set; }
        DateTime U_PlannedEndDate { get; set; }

        DateTime U_PlannedStartTime { get; set; }
        DateTime U_PlannedEndTime { get; set; }

        DateTime U_ScheduledDate { get; set; }
        DateTime U_ScheduledTime { get; set; }
        DateTime U_RecommendedStartDate { get; set; }
        DateTime U_RecommendedStartTime { get; set; }
        DateTime U_RecommendedEndDate { get; set; }
        DateTime U_RecommendedEndTime { get; set; }

        string U_Warehouse { get; set; }
        double U_Factor { get; set; }

        string U_BOMCode { get; set; }
        string U_RtgCode { get; set; }

        /// <summary>
        /// Defaults to Generated; U_OrderStatus beside it holds a ManufacturingOrderStatus instead.
        /// </summary>
        [System.ComponentModel.DefaultValue(MORWizardOrderStatus.Generated)]
        MORWizardOrderStatus U_Status { get; set; }
        ManufacturingOrderStatus U_OrderStatus { get; set; }
        int U_Series { get; set; }
        /// <summary>
        /// U_TargetEntry and U_TargetDocNum are two independent ints, one for the entry and one for
        /// the document number.
        /// </summary>
        int U_TargetEntry { get; set; }
        int U_TargetDocNum { get; set; }
        string U_LastErrorMsg { get; set; }
        /// <summary>
        /// Uses PF_MORSchedulingMthd, where Backward is 0 and Forward is 1.
        /// </summary>
        PF_MORSchedulingMthd U_SchedulingMtd { get; set; }
        /// <summary>
        /// Parent linkage is split into a string type, a string key and an int line number.
        /// </summary>
        string U_ParentType { get; set; }
        string U_ParentKey { get; set; }
        int U_ParentLineNum { get; set; }
        string U_InvntryUom { get; set; }
        string U_Project { get; set; }
    }
}
