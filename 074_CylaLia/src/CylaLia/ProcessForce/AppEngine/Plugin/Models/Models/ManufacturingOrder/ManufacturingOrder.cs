/*
 * Models one manufacturing order keyed by a read-only DocEntry. It holds read-only document
 * fields, the produced item, revision, quantity and warehouse, required, planned and
 * recommendation date/time pairs, and routing, BOM and cost-centre codes. Cost and yield figures
 * follow, along with seven contained child lists for items, coproducts, scraps, phantoms, sales
 * orders, routing operations and attachments. Clone returns a shallow MemberwiseClone copy.
 */
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using Microsoft.AspNet.OData.Builder;
namespace CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder
{
    public class ManufacturingOrder : AppEngineUdo, ICloneable
    {
        /// <summary>
        /// DocEntry, DocNum, Period and Instance are read-only non-nullable ints, so each reads 0
        /// on a new order; only Series below is nullable and editable.
        /// </summary>
        [ReadOnly(true)]
        [Key]
        public int DocEntry { get; set; }
        [ReadOnly(true)]
        public int DocNum { get; set; }
        [ReadOnly(true)]
        public int Period { get; set; }
        [ReadOnly(true)]
        public int Instance { get; set; }

        public int? Series { get; set; }
        [ReadOnly(true)]
        public string Object { get; set; }
        [ReadOnly(true)]
        public int LogInst { get; set; }
        [ReadOnly(true)]
        public int UserSign { get; set; }
        /// <summary>
        /// Status is a read-only string, separate from the editable U_Status enum below.
        /// </summary>
        [ReadOnly(true)]
        public string Status { get; set; }
        public string U_ItemCode { get; set; }
        public string U_Description { get; set; }
        public Enums.ManufacturingOrderStatus? U_Status { get; set; }
        public string U_Revision { get; set; }
        public string U_RevisionName { get; set; }
        public double? U_Quantity { get; set; }
        /// <summary>
        /// Batch size, actual quantity and inventory unit are read-only; being non-nullable, the
        /// two quantities read 0 on a new instance.
        /// </summary>
        [ReadOnly(true)]
        public double U_BatchSize { get; set; }
        [ReadOnly(true)]
        public double U_ActualQty { get; set; }
        [ReadOnly(true)]
        public string U_InventoryUoM { get; set; }
        /// <summary>
        /// Each moment is split into a Date and a Time property, both DateTime?, and the same split
        /// holds for planned start, planned end and the recommendation start and end values.
        /// </summary>
        public DateTime? U_RequiredDate { get; set; }
        public DateTime? U_RequiredTime { get; set; }
        public DateTime? U_PlannedStartDate { get; set; }
        public DateTime? U_PlannedStartTime { get; set; }
        public DateTime? U_PlannedEndDate { get; set; }
        public DateTime? U_PlannedEndTime { get; set; }
        public int? U_Priority { get; set; }
        public Enums.PF_MORSchedulingMthd? U_SchedulingMtd { get; set; }
        public string U_Warehouse { get; set; }
        public double? U_Factor { get; set; }
        public string U_BOMCode { get; set; }
        public string U_RtgCode { get; set; }
        public string U_RtgName { get; set; }
        public string U_OcrCode { get; set; }
        public string U_OcrCode2 { get; set; }
        public string U_Remarks { get; set; }
        public string U_OcrCode3 { get; set; }
        public string U_OcrCode4 { get; set; }
        public string U_OcrCode5 { get; set; }
        public string U_Project { get; set; }
        /// <summary>
        /// Fixed, variable and actual costs are read-only doubles, while item cost, resources,
        /// total and price below are nullable and editable.
        /// </summary>
        [ReadOnly(true)]
        public double U_FixedCost { get; set; }
        [ReadOnly(true)]
        public double U_VariableCost { get; set; }
        [ReadOnly(true)]
        public double U_ActCost { get; set; }
        public double? U_ItemCost { get; set; }
        public double? U_ItemResources { get; set; }
        public double? U_CostTotal { get; set; }
        public double? U_Price { get; set; }
        public Enums.ProductionType? U_ProdType { get; set; }
        /// <summary>
        /// U_ParentMorDocEntry and U_ParentMorDocNum are nullable ints, so an order can leave both
        /// null.
        /// </summary>
        public int? U_ParentMorDocEntry { get; set; }
        public int? U_ParentMorDocNum { get; set; }
        /// <summary>
        /// U_AbsManTime is a read-only TimeSpan, which is TimeSpan.Zero on a new instance.
        /// </summary>
        [ReadOnly(true)]
        public TimeSpan U_AbsManTime { get; set; }
        public DateTime? U_CloseDate { get; set; }
        public string U_SubcontractorCode { get; set; }
        public int? U_JrnlTransId { get; set; }
        [ReadOnly(true)]
        public double U_TotalQty { get; set; }
        [ReadOnly(true)]
        public double U_ActualYield { get; set; }
        /// <summary>
        /// The editable yields are double? and can be null, unlike the read-only U_ActualYield and
        /// U_TotalQty above, which read 0 until filled; the formula strings below are plain text
        /// with nothing evaluated here.
        /// </summary>
        public double? U_Yield { get; set; }
        public double? U_ItemYield { get; set; }
        public double? U_CoproductYield { get; set; }
        public double? U_ScrapYield { get; set; }
        public string U_YieldFormula { get; set; }
        public string U_ItemFormula { get; set; }
        public string U_ScrapFormula { get; set; }
        public string U_CoproductFormula { get; set; }
        public string U_Instructions { get; set; }
        public string U_TechInstructions { get; set; }
        public string U_DistNumber { get; set; }
        public string U_Classification { get; set; }
        public Enums.YesNoType? U_Freeze { get; set; }
        [ReadOnly(true)]
        public double U_ReworkQty { get; set; }
        public DateTime? U_RecommendationStartDate { get; set; }
        public DateTime? U_RecommendationStartTime { get; set; }
        public DateTime? U_RecommendationEndDate { get; set; }
        public DateTime? U_RecommendationEndTime { get; set; }
        public Enums.YesNoType? U_IsRescheduled { get; set; }

        /// <summary>
        /// Each [Contained] list is an OData containment navigation, so its child rows are
        /// addressed through this order; each list is null until assigned.
        /// </summary>
        [Contained]
        public List<ManufacturingOrderItems> Items { get; set; }
        [Contained]
        public List<ManufacturingOrderCoproducts> Coproducts { get; set; }
        [Contained]
        public List<ManufacturingOrderScraps> Scraps { get; set; }
        [Contained]
        public List<ManufacturingOrderPhantoms> Phantoms { get; set; }
        [Contained]
        public List<ManufacturingOrderSalesOrders> SalesOrders { get; set; }
        [Contained]
        public List<ManufacturingOrderRoutingOperations> RoutingOperations { get; set; }
        [Contained]
        public List<ManufacturingOrderAttachments> Attachments { get; set; }
        object ICloneable.Clone()
        {
            return (ManufacturingOrder)this.MemberwiseClone();
        }

        /// <summary>
        /// MemberwiseClone is shallow: the copy shares all seven child lists with the original, so
        /// adding to Items on one shows on the other.
        /// </summary>
        public ManufacturingOrder Clone()
        {
            return (ManufacturingOrder)this.MemberwiseClone();
        }

    }
}
