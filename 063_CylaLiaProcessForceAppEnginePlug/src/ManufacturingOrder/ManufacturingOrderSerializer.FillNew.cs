/*
 * Copies a manufacturing order model onto a ProcessForce UDO document for a new record, and builds
 * model item rows back from UDO item rows. FillNew hands off to FillNewExtended. That method
 * writes the header fields first, then the user-defined fields, then the seven child collections
 * in a fixed order: Items, Coproducts, Scraps, Phantoms, SalesOrders, RoutingOperations and
 * Attachments. For each collection, existing UDO rows may be deleted, and then each model row is
 * written through a row serializer made for that collection. AddItemToModel works the other way:
 * it reads one UDO item row into a new model row and appends it to model.Items.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.AppEngine.Base.Infrastructure.Models;
using CylaLia.ProcessForce.API.Documents.ManufacturingOrder;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.ManufacturingOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.ManufacturingOrder
{
    public partial class ManufacturingOrderSerializer : ProcessForceUdoBeanSerializer<Models.Models.ManufacturingOrder.ManufacturingOrder, API.Documents.ManufacturingOrder.IManufacturingOrder>
    {
        /// <summary>A new order is filled as FillNewExtended fills it (the controllers call FillNew).</summary>
        public override IManufacturingOrder FillNew(IManufacturingOrder udo, Models.Models.ManufacturingOrder.ManufacturingOrder model) => FillNewExtended(udo, model);

        /// <summary>
        /// Fills the caller's udo in place and returns that same instance. As a side effect, the
        /// model's null child lists are replaced with empty lists. The model's WithDefauls flag
        /// decides whether rows the UDO already holds are kept or cleared before the model's rows
        /// are written.
        /// </summary>
        protected override API.Documents.ManufacturingOrder.IManufacturingOrder FillNewExtended(IManufacturingOrder udo, Models.Models.ManufacturingOrder.ManufacturingOrder model)
        {
            // These header fields are assigned through the string indexer with no null check, so
            // every one of them is written whatever the model holds. The typed properties further
            // down are set only when the model has a value.
            udo["DocEntry"] = model.DocEntry;
            udo["DocNum"] = model.DocNum;
            udo["Period"] = model.Period;
            udo["Instance"] = model.Instance;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            udo["Status"] = model.Status;
            udo["U_BatchSize"] = model.U_BatchSize;
            udo["U_ActualQty"] = model.U_ActualQty;
            udo["U_InventoryUoM"] = model.U_InventoryUoM;
            udo["U_FixedCost"] = model.U_FixedCost;
            udo["U_VariableCost"] = model.U_VariableCost;
            udo["U_ActCost"] = model.U_ActCost;
            udo["U_AbsManTime"] = model.U_AbsManTime;
            udo["U_TotalQty"] = model.U_TotalQty;
            udo["U_ActualYield"] = model.U_ActualYield;
            udo["U_ReworkQty"] = model.U_ReworkQty;
            // Each typed property from here on is copied only when the model value is not null, so
            // a null model field leaves the UDO's current value in place. For example, a
            // U_ItemCode of "A1" is written, while a null one is skipped.
            if (model.U_ItemCode != null)
            {
                udo.U_ItemCode = ((string)model.U_ItemCode);
            }
            if (model.U_BOMCode != null)
            {
                udo.U_BOMCode = ((string)model.U_BOMCode);
            }
            if (model.U_RtgCode != null)
            {
                udo.U_RtgCode = ((string)model.U_RtgCode);
            }
            if (model.U_RtgName != null)
            {
                udo.U_RtgName = ((string)model.U_RtgName);
            }
            if (model.Series != null)
            {
                // The cast unwraps the model value for the int property. A model Series of 5 sets
                // udo.Series to 5.
                udo.Series = ((int)model.Series);
            }
            if (model.U_Description != null)
            {
                udo.U_Description = ((string)model.U_Description);
            }
            if (model.U_Status != null)
            {
                // The model value is cast to the API's ManufacturingOrderStatus enumeration that
                // the UDO property expects.
                udo.U_Status = ((global::CylaLia.ProcessForce.API.Enumerators.ManufacturingOrderStatus)model.U_Status);
            }
            if (model.U_Revision != null)
            {
                udo.U_Revision = ((string)model.U_Revision);
            }
            if (model.U_RevisionName != null)
            {
                udo.U_RevisionName = ((string)model.U_RevisionName);
            }
            if (model.U_Quantity != null)
            {
                udo.U_Quantity = ((double)model.U_Quantity);
            }
            if (model.U_RequiredDate != null)
            {
                // Date fields and their separate time fields are both assigned as DateTime values.
                udo.U_RequiredDate = ((DateTime)model.U_RequiredDate);
            }
            if (model.U_RequiredTime != null)
            {
                udo.U_RequiredTime = ((DateTime)model.U_RequiredTime);
            }
            if (model.U_PlannedStartDate != null)
            {
                udo.U_PlannedStartDate = ((DateTime)model.U_PlannedStartDate);
            }
            if (model.U_PlannedStartTime != null)
            {
                udo.U_PlannedStartTime = ((DateTime)model.U_PlannedStartTime);
            }
            if (model.U_PlannedEndDate != null)
            {
                udo.U_PlannedEndDate = ((DateTime)model.U_PlannedEndDate);
            }
            if (model.U_PlannedEndTime != null)
            {
                udo.U_PlannedEndTime = ((DateTime)model.U_PlannedEndTime);
            }
            if (model.U_Priority != null)
            {
                udo.U_Priority = ((int)model.U_Priority);
            }
            if (model.U_SchedulingMtd != null)
            {
                // The cast targets the scheduling-method enumeration declared in the API's
                // manufacturing order namespace, not the API.Enumerators namespace that the other
                // enum fields use.
                udo.U_SchedulingMtd = ((global::CylaLia.ProcessForce.API.Documents.ManufacturingOrder.PF_MORSchedulingMthd)model.U_SchedulingMtd);
            }
            if (model.U_Warehouse != null)
            {
                udo.U_Warehouse = ((string)model.U_Warehouse);
            }
            if (model.U_Factor != null)
            {
                // U_Factor is copied here only as a header value. Nothing in this method uses it
                // to scale the child rows.
                udo.U_Factor = ((double)model.U_Factor);
            }
            if (model.U_OcrCode != null)
            {
                udo.U_OcrCode = ((string)model.U_OcrCode);
            }
            if (model.U_OcrCode2 != null)
            {
                udo.U_OcrCode2 = ((string)model.U_OcrCode2);
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = ((string)model.U_Remarks);
            }
            if (model.U_OcrCode3 != null)
            {
                udo.U_OcrCode3 = ((string)model.U_OcrCode3);
            }
            if (model.U_OcrCode4 != null)
            {
                udo.U_OcrCode4 = ((string)model.U_OcrCode4);
            }
            if (model.U_OcrCode5 != null)
            {
                udo.U_OcrCode5 = ((string)model.U_OcrCode5);
            }
            if (model.U_Project != null)
            {
                udo.U_Project = ((string)model.U_Project);
            }
            if (model.U_ItemCost != null)
            {
                udo.U_ItemCost = ((double)model.U_ItemCost);
            }
            if (model.U_ItemResources != null)
            {
                udo.U_ItemResources = ((double)model.U_ItemResources);
            }
            if (model.U_CostTotal != null)
            {
                udo.U_CostTotal = ((double)model.U_CostTotal);
            }
            if (model.U_Price != null)
            {
                udo.U_Price = ((double)model.U_Price);
            }
            if (model.U_ProdType != null)
            {
                // The production type is cast to the API's ProductionType enumeration.
                udo.U_ProdType = ((global::CylaLia.ProcessForce.API.Enumerators.ProductionType)model.U_ProdType);
            }
            if (model.U_ParentMorDocEntry != null)
            {
                // The parent order's DocEntry and DocNum are copied as two separate ints. Nothing
                // here checks that they refer to the same order.
                udo.U_ParentMorDocEntry = ((int)model.U_ParentMorDocEntry);
            }
            if (model.U_ParentMorDocNum != null)
            {
                udo.U_ParentMorDocNum = ((int)model.U_ParentMorDocNum);
            }
            if (model.U_CloseDate != null)
            {
                udo.U_CloseDate = ((DateTime)model.U_CloseDate);
            }
            if (model.U_SubcontractorCode != null)
            {
                udo.U_SubcontractorCode = ((string)model.U_SubcontractorCode);
            }
            if (model.U_JrnlTransId != null)
            {
                udo.U_JrnlTransId = ((int)model.U_JrnlTransId);
            }
            if (model.U_Yield != null)
            {
                udo.U_Yield = ((double)model.U_Yield);
            }
            if (model.U_ItemYield != null)
            {
                udo.U_ItemYield = ((double)model.U_ItemYield);
            }
            if (model.U_CoproductYield != null)
            {
                udo.U_CoproductYield = ((double)model.U_CoproductYield);
            }
            if (model.U_ScrapYield != null)
            {
                udo.U_ScrapYield = ((double)model.U_ScrapYield);
            }
            if (model.U_YieldFormula != null)
            {
                udo.U_YieldFormula = ((string)model.U_YieldFormula);
            }
            if (model.U_ItemFormula != null)
            {
                udo.U_ItemFormula = ((string)model.U_ItemFormula);
            }
            if (model.U_ScrapFormula != null)
            {
                udo.U_ScrapFormula = ((string)model.U_ScrapFormula);
            }
            if (model.U_CoproductFormula != null)
            {
                udo.U_CoproductFormula = ((string)model.U_CoproductFormula);
            }
            if (model.U_Instructions != null)
            {
                udo.U_Instructions = ((string)model.U_Instructions);
            }
            if (model.U_TechInstructions != null)
            {
                udo.U_TechInstructions = ((string)model.U_TechInstructions);
            }
            if (model.U_DistNumber != null)
            {
                udo.U_DistNumber = ((string)model.U_DistNumber);
            }
            if (model.U_Classification != null)
            {
                udo.U_Classification = ((string)model.U_Classification);
            }
            if (model.U_Freeze != null)
            {
                // U_Freeze and U_IsRescheduled are both cast to the API's YesNoType enumeration.
                udo.U_Freeze = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_Freeze);
            }
            if (model.U_RecommendationStartDate != null)
            {
                udo.U_RecommendationStartDate = ((DateTime)model.U_RecommendationStartDate);
            }
            if (model.U_RecommendationStartTime != null)
            {
                udo.U_RecommendationStartTime = ((DateTime)model.U_RecommendationStartTime);
            }
            if (model.U_RecommendationEndDate != null)
            {
                udo.U_RecommendationEndDate = ((DateTime)model.U_RecommendationEndDate);
            }
            if (model.U_RecommendationEndTime != null)
            {
                udo.U_RecommendationEndTime = ((DateTime)model.U_RecommendationEndTime);
            }
            if (model.U_IsRescheduled != null)
            {
                udo.U_IsRescheduled = ((global::CylaLia.ProcessForce.API.Enumerators.YesNoType)model.U_IsRescheduled);
            }
            // User-defined fields are written after all the header fields and before any child
            // rows.
            UDFsToUdo(udo, model, true);
            // A null Items list is replaced on the caller's model itself. Without it, the ForEach
            // below would throw on a model sent without rows.
            if (model.Items == null)
                model.Items = new List<Models.Models.ManufacturingOrder.ManufacturingOrderItems>();
            // Gets the child rows currently held by the Items collection through its master bean.
            // These are the rows that may be deleted below.
            var udoItemsc = ((API.Core.IAdvancedUDOChildBean)udo.Items).IMasterBean.Childs;
            // When WithDefauls is false, every existing row is deleted by its CurrentPosition,
            // highest position first. OrderByDescending reads all positions before the first
            // delete. Deleting from the end means earlier positions do not shift: rows at 0, 1 and
            // 2 are removed as 2, then 1, then 0. When WithDefauls is true, the rows are kept and
            // the model's rows are filled alongside them.
            if (!model.WithDefauls.Value)
                foreach (var pos in udoItemsc
                .Select(i => ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i))
                    udo.Items.DelRowAtPos(pos);
            // Every model row is passed to FillRow with the Items collection and a new
            // ManufacturingOrderItemsSerializer created for that row. The rows are handled in list
            // order.
            model.Items.ForEach(item => FillRow(udo.Items, item, new ManufacturingOrderItemsSerializer()));
            // Coproducts follows the same steps as Items: a null list becomes empty, existing rows
            // may be cleared, then each model row is filled.
            if (model.Coproducts == null)
                model.Coproducts = new List<Models.Models.ManufacturingOrder.ManufacturingOrderCoproducts>();
            var udoCoproductsc = ((API.Core.IAdvancedUDOChildBean)udo.Coproducts).IMasterBean.Childs;
            // The same WithDefauls check controls clearing for this collection and for each of the
            // collections after it.
            if (!model.WithDefauls.Value)
                foreach (var pos in udoCoproductsc
                .Select(i => ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i))
                    udo.Coproducts.DelRowAtPos(pos);
            model.Coproducts.ForEach(item => FillRow(udo.Coproducts, item, new ManufacturingOrderCoproductsSerializer()));
            // Scraps is handled the same way, with ManufacturingOrderScrapsSerializer for its
            // rows.
            if (model.Scraps == null)
                model.Scraps = new List<Models.Models.ManufacturingOrder.ManufacturingOrderScraps>();
            var udoScrapsc = ((API.Core.IAdvancedUDOChildBean)udo.Scraps).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var pos in udoScrapsc
                .Select(i => ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i))
                    udo.Scraps.DelRowAtPos(pos);
            model.Scraps.ForEach(item => FillRow(udo.Scraps, item, new ManufacturingOrderScrapsSerializer()));
            // Phantoms is handled the same way, with ManufacturingOrderPhantomsSerializer for its
            // rows.
            if (model.Phantoms == null)
                model.Phantoms = new List<Models.Models.ManufacturingOrder.ManufacturingOrderPhantoms>();
            var udoPhantomsc = ((API.Core.IAdvancedUDOChildBean)udo.Phantoms).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var pos in udoPhantomsc
                .Select(i => ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i))
                    udo.Phantoms.DelRowAtPos(pos);
            model.Phantoms.ForEach(item => FillRow(udo.Phantoms, item, new ManufacturingOrderPhantomsSerializer()));
            // SalesOrders is handled the same way, with ManufacturingOrderSalesOrdersSerializer
            // for its rows.
            if (model.SalesOrders == null)
                model.SalesOrders = new List<Models.Models.ManufacturingOrder.ManufacturingOrderSalesOrders>();
            var udoSalesOrdersc = ((API.Core.IAdvancedUDOChildBean)udo.SalesOrders).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var pos in udoSalesOrdersc
                .Select(i => ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i))
                    udo.SalesOrders.DelRowAtPos(pos);
            model.SalesOrders.ForEach(item => FillRow(udo.SalesOrders, item, new ManufacturingOrderSalesOrdersSerializer()));
            // RoutingOperations is handled the same way, with
            // ManufacturingOrderRoutingOperationsSerializer for its rows.
            if (model.RoutingOperations == null)
                model.RoutingOperations = new List<Models.Models.ManufacturingOrder.ManufacturingOrderRoutingOperations>();
            var udoRoutingOperationsc = ((API.Core.IAdvancedUDOChildBean)udo.RoutingOperations).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var pos in udoRoutingOperationsc
                .Select(i => ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i))
                    udo.RoutingOperations.DelRowAtPos(pos);
            model.RoutingOperations.ForEach(item => FillRow(udo.RoutingOperations, item, new ManufacturingOrderRoutingOperationsSerializer()));
            // Attachments is the last collection filled. It uses the same null-to-empty step and
            // the same optional clearing.
            if (model.Attachments == null)
                model.Attachments = new List<Models.Models.ManufacturingOrder.ManufacturingOrderAttachments>();
            var udoAttachmentsc = ((API.Core.IAdvancedUDOChildBean)udo.Attachments).IMasterBean.Childs;
            if (!model.WithDefauls.Value)
                foreach (var pos in udoAttachmentsc
                .Select(i => ((API.Core.IAdvancedUDOChildBean)i).CurrentPosition)
                .OrderByDescending(i => i))
                    udo.Attachments.DelRowAtPos(pos);
            model.Attachments.ForEach(item => FillRow(udo.Attachments, item, new ManufacturingOrderAttachmentsSerializer()));
            // The returned object is the udo that was passed in, now holding the header, the
            // user-defined fields and all seven child collections.
            return udo;
        }

        /// <summary>
        /// Builds one model item from a UDO item row and appends it to model.Items. model.Items
        /// must already exist, because the method adds to it without a null check.
        /// </summary>
        private void AddItemToModel(Models.Models.ManufacturingOrder.ManufacturingOrder model, IManufacturingOrderItems udoItems)
        {
            Models.Models.ManufacturingOrder.ManufacturingOrderItems i = new Models.Models.ManufacturingOrder.ManufacturingOrderItems();
            // The new row is added to the list before its fields are set. If a later cast throws,
            // the list still holds a partly filled row.
            model.Items.Add(i);
            // Fields are copied without null checks, unlike the header fill above. Each UDO value
            // is assigned directly, with a string cast where the model field is a string.
            i.U_Sequence = (udoItems.U_Sequence);
            i.U_ItemCode = ((string)udoItems.U_ItemCode);
            i.U_Description = ((string)udoItems.U_Description);
            i.U_Revision = ((string)udoItems.U_Revision);
            i.U_Factor = (udoItems.U_Factor);
            i.U_FactorDescription = ((string)udoItems.U_FactorDescription);
            i.U_Quantity = (udoItems.U_Quantity);
            i.U_Result = (udoItems.U_Result);
            i.U_BatchResult = (udoItems.U_BatchResult);
            i.U_Formula = ((string)udoItems.U_Formula);
            i.U_InventoryUoM = ((string)udoItems.U_InventoryUoM);
            i.U_Type = ((string)udoItems.U_Type);
            i.U_ScrapPercentage = (udoItems.U_ScrapPercentage);
            i.U_IssueType = ((string)udoItems.U_IssueType);
            i.U_Remarks = ((string)udoItems.U_Remarks);
            i.U_BaseQty = (udoItems.U_BaseQty);
            i.U_PlannedQty = (udoItems.U_PlannedQty);
            i.U_ActualQty = (udoItems.U_ActualQty);
            i.U_WhsCode = ((string)udoItems.U_WhsCode);
            i.U_Editable = ((string)udoItems.U_Editable);
            i.U_BaseLine = (udoItems.U_BaseLine);
            i.U_OcrCode = ((string)udoItems.U_OcrCode);
            i.U_OcrCode2 = ((string)udoItems.U_OcrCode2);
            i.U_OcrCode3 = ((string)udoItems.U_OcrCode3);
            i.U_OcrCode4 = ((string)udoItems.U_OcrCode4);
            i.U_OcrCode5 = ((string)udoItems.U_OcrCode5);
            i.U_Project = ((string)udoItems.U_Project);
            // U_AcptLowerQty is cast to the model's nullable YesNoType.
            i.U_AcptLowerQty = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_AcptLowerQty));
            i.U_StartDate = (udoItems.U_StartDate);
            i.U_EndDate = (udoItems.U_EndDate);
            // U_Locked is cast to the non-nullable YesNoType, unlike the nullable casts used for
            // U_AcptLowerQty and U_SubRecepitItem.
            i.U_Locked = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType)(udoItems.U_Locked));
            i.U_ResidualQty = (udoItems.U_ResidualQty);
            // The origin is cast to the model's nullable ItemOriginType enumeration.
            i.U_Origin = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.ItemOriginType?)(udoItems.U_Origin));
            i.U_ItemCost = (udoItems.U_ItemCost);
            i.U_FixedCost = (udoItems.U_FixedCost);
            i.U_VariableCost = (udoItems.U_VariableCost);
            i.U_ItemResources = (udoItems.U_ItemResources);
            i.U_CostTotal = (udoItems.U_CostTotal);
            i.U_SubRecepitItem = ((global::CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums.YesNoType?)(udoItems.U_SubRecepitItem));
            i.U_BOMBaseCode = ((string)udoItems.U_BOMBaseCode);
            i.U_Yield = (udoItems.U_Yield);
            i.U_ActCost = (udoItems.U_ActCost);
            i.U_BinCode = ((string)udoItems.U_BinCode);
            // Both the base WIP line number and the row's own line number are copied, so the model
            // row keeps its link to the source line.
            i.U_BaseWIPLineNum = (udoItems.U_BaseWIPLineNum);
            i.U_LineNum = (udoItems.U_LineNum);
            // User-defined fields are copied last, after all the named fields have been set on the
            // new row.
            UDFsToModel(udoItems, i);
        }
    }
}
