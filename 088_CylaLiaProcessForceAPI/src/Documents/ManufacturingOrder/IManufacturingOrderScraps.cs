/*
 * Describes one scrap line of a manufacturing order as an AppEngine child bean bound to the child
 * object code CT_PF_MOR4_CODE. Enumerating it yields items of this same interface. Row keys and
 * bookkeeping fields are get-only and flagged AppEnginePropertyIgnore. The U_ fields carry the
 * scrap's item, quantities, costs, accounting codes and dates. A few U_ fields, U_Result,
 * U_BatchResult and U_Locked, expose only a getter, so callers can read them through this
 * interface but not assign them.
 */
using System;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Core;
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBeanAttribute(ObjectCode = "CT_PF_MOR4_CODE")]
    public interface IManufacturingOrderScraps : IUDOChildBean, IEnumerable<IManufacturingOrderScraps>
    {
        /// <summary>
        /// Like DocEntry, LineId, VisOrder, Object and LogInst below, this has no setter and is
        /// excluded via AppEnginePropertyIgnore.
        /// </summary>
        [AppEnginePropertyIgnore]
        string DsRowNum
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int DocEntry
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int LineId
        {
            get;
        }

        [AppEnginePropertyIgnore]
        int VisOrder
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

        int U_Sequence { get; set; }
        string U_ItemCode { get; set; }
        string U_Description { get; set; }
        string U_Revision { get; set; }
        double U_Factor { get; set; }
        string U_FactorDescription { get; set; }
        double U_Quantity { get; set; }
        double U_Result { get; }
        double U_BatchResult { get; }
        string U_Formula { get; set; }
        string U_InventoryUoM { get; set; }
        /// <summary>
        /// Typed as ScrapType rather than a raw string, unlike U_IssueType just below, which stays
        /// a string.
        /// </summary>
        ScrapType U_Type { get; set; }

        string U_IssueType { get; set; }
        string U_Remarks { get; set; }
        double U_BaseQty { get; set; }
        double U_PlannedQty { get; set; }
        double U_ActualQty { get; set; }
        string U_WhsCode { get; set; }
        string U_Editable { get; set; }
        int U_BaseLine { get; set; }

        string U_OcrCode { get; set; }

        string U_OcrCode2 { get; set; }

        string U_OcrCode3 { get; set; }

        string U_OcrCode4 { get; set; }

        string U_OcrCode5 { get; set; }
        string U_Project { get; set; }
        double U_Price { get; set; }

        YesNoType U_Locked { get; }
        ItemOriginType U_Origin { get; set; }

        double U_ItemCost { get; set; }
        double U_FixedCost { get; set; }
        double U_VariableCost { get; set; }
        double U_ItemResources { get; set; }
        double U_CostTotal { get; set; }
        double U_Yield { get; set; }
        DateTime U_StartDate { get; set; }
        DateTime U_EndDate { get; set; }

        double U_ActCost { get; set; }

        /// <summary>
        /// The only property besides the row keys that is excluded via AppEnginePropertyIgnore; it
        /// is also read-only.
        /// </summary>
        [AppEnginePropertyIgnore]
        string RevisionName { get; }

        int U_BaseWIPLineNum { get; set; }
    }
}
