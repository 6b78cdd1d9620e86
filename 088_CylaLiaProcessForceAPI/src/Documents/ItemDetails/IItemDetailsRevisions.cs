/*
 * Describes one revision row of an item details record, enumerable over its own type. Each row
 * holds a revision code, parent item, description, status and validity window. It also carries
 * default flags for general, costing and MRP use, per-warehouse stock limits, lead times and
 * ordering rules. A form method displays loaded rows in a matrix.
 */
using System;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Enumerators;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ItemDetails
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_IDT1_CODE")]
    public interface IItemDetailsRevisions : IUDOChildBean, IEnumerable<IItemDetailsRevisions>
    {
        #region System Properties
        [AppEnginePropertyIgnore]
        String Code { get; }
        [AppEnginePropertyIgnore]
        int LineId { get; }
        [AppEnginePropertyIgnore]
        String Object { get; }
        [AppEnginePropertyIgnore]
        int LogInst { get; }
        #endregion

        #region Child Properties
        /// <summary>
        /// The revision code carries Priority 2, like the key fields of the other item detail rows.
        /// </summary>
        [AppEngineProperty(Priority = 2)]
        String  U_Code { get; set; }
        String  U_ParentItemCode { get; set; }
        String  U_Description { get; set; }
        /// <summary>
        /// U_Status uses the RevisionStatus enum declared with IItemDetails, whose values 1 to 4
        /// pair with the codes ACT, BPO, ENG and OBS.
        /// </summary>
        RevisionStatus  U_Status { get; set; }
        DateTime U_ValidFrom { get; set; }
        DateTime U_ValidTo { get; set; }
        String  U_Remarks { get; set; }
        /// <summary>
        /// Three separate YesNoType flags mark a revision as default overall, for costing and for
        /// MRP, so one revision can hold some roles and not others.
        /// </summary>
        YesNoType U_Default { get; set; }
        YesNoType U_IsCostingDefault { get; set; }
        YesNoType U_IsMrpDefault { get; set; }
        YesNoType U_MatPhantom { get; set; }
        /// <summary>
        /// Lead time and its scope are strings here, while U_LeadTime further down is an int.
        /// </summary>
        String U_ILeadTime { get; set; }
        String U_ILeadTimeScope { get; set; }
        /// <summary>
        /// This flag sits alongside the per-revision min, max and required stock doubles.
        /// </summary>
        YesNoType U_ManagInvByWhs { get; set; }
        double U_MinStock { get; set; }
        double U_MaxStock { get; set; }
        double U_ReqStock { get; set; }
        String U_PlanningMethod { get; set; }
        String U_ProcurementMethod { get; set; }
        String U_ComponentWH { get; set; }
        /// <summary>
        /// Ordering rules mix types: interval, lead and tolerance days are ints, while multiples
        /// and order quantities are doubles that allow fractions.
        /// </summary>
        int U_OrderInterval { get; set; }
        double U_OrderMultiple { get; set; }
        int U_LeadTime { get; set; }
        int U_ToleranceDays { get; set; }
        double U_MinOrderQty { get; set; }
        double U_MaxOrderQty { get; set; }
        YesNoType U_ForcePrimaryDemand { get; set; }
        YesNoType U_UseItmPerPurchUnit { get; set; }
        int U_InternalLeadTimeTransfer { get; set; }
        /// <summary>
        /// The two planner fields are ints, not strings.
        /// </summary>
        int U_PlanerI { get; set; }
        int U_PlanerII { get; set; }
        #endregion

        /// <summary>
        /// Shows the loaded rows in the form's matrix matrixId.
        /// </summary>
        void AfterLoadToForm(SAPbouiCOM.Form frm, string matrixId);
    }
}
