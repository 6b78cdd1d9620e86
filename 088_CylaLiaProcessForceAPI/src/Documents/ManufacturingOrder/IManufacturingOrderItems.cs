/*
 * Declares the row contract for a manufacturing order's item lines, bound to one object code by
 * the child-bean attribute. Each row is also enumerable as a sequence of its own type, so one
 * instance can stand for a line or for the set of lines. Identity columns carry the ignore marker,
 * most item fields are plain get/set values, and computed or system values expose only getters.
 * Two methods let the implementation test and perform phantom explosion on a line.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Enumerators;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    [AppEngineUDOChildBean(ObjectCode = "CT_PF_MOR3_CODE")]
    public interface IManufacturingOrderItems :
        IUDOChildBean,
        IEnumerable<IManufacturingOrderItems>, System.Collections.IEnumerable
    {

        [AppEnginePropertyIgnore]
        string DsRowNum { get; }

        [AppEnginePropertyIgnore]
        int DocEntry { get; }

        [AppEnginePropertyIgnore]
        int LineId { get; }

        /// <summary>
        /// Unlike the other identity columns here, VisOrder has no ignore marker, so it is handled
        /// like the ordinary fields.
        /// </summary>
        int VisOrder { get; }

        [AppEnginePropertyIgnore]
        string Object { get; }

        [AppEnginePropertyIgnore]
        int LogInst { get; }

        /// <summary>
        /// Priority ranks U_Sequence first and U_ItemCode second; no other property in this
        /// interface is ranked.
        /// </summary>
        [AppEnginePropertyAttribute(Priority = 1)]
        int U_Sequence { get; set; }

        [AppEnginePropertyAttribute(Priority = 2)]
        string U_ItemCode { get; set; }

        string U_Description { get; set; }

        string U_Revision { get; set; }

        double U_Factor { get; set; }

        string U_FactorDescription { get; set; }

        double U_Quantity { get; set; }

        /// <summary>
        /// Getter-only, so callers cannot assign it through this interface; the same holds for
        /// U_BatchResult, U_BaseQty, U_ActualQty, U_Locked, U_ResidualQty and U_BOMBaseCode.
        /// </summary>
        double U_Result { get; }

        double U_BatchResult { get; }

        string U_Formula { get; set; }

        string U_InventoryUoM { get; set; }

        string U_Type { get; set; }

        double U_ScrapPercentage { get; set; }

        string U_IssueType { get; set; }

        string U_Remarks { get; set; }

        double U_BaseQty { get; }

        double U_PlannedQty { get; set; }

        double U_ActualQty { get; }

        string U_WhsCode { get; set; }

        string U_Editable { get; set; }

        int U_BaseLine { get; set; }

        string U_OcrCode { get; set; }

        string U_OcrCode2 { get; set; }

        string U_OcrCode3 { get; set; }

        string U_OcrCode4 { get; set; }

        string U_OcrCode5 { get; set; }

        string U_Project { get; set; }

        YesNoType U_AcptLowerQty { get; set; }

        DateTime U_StartDate { get; set; }

        DateTime U_EndDate { get; set; }

        YesNoType U_Locked { get; }

        double U_ResidualQty { get; }

        ItemOriginType U_Origin { get; set; }

        double U_ItemCost { get; set; }

        double U_FixedCost { get; set; }

        double U_VariableCost { get; set; }

        double U_ItemResources { get; set; }

        double U_CostTotal { get; set; }

        YesNoType U_SubRecepitItem { get; set; }

        string U_BOMBaseCode { get; }

        /// <summary>
        /// U_Yield is the only property here flagged Autogenerate, yet it still has a setter.
        /// </summary>
        [AppEnginePropertyAttribute(Autogenerate = true)]
        double U_Yield { get; set; }

        double U_ActCost { get; set; }

        string U_BinCode { get; set; }

        int U_BaseWIPLineNum { get; set; }

        #region Methods

        /// <summary>
        /// The interface does not tie the two methods together, so whether ExplodePhantom checks
        /// CanExplode first is decided by the implementation.
        /// </summary>
        bool CanExplode();

        void ExplodePhantom();

        #endregion Methods
    }
}
