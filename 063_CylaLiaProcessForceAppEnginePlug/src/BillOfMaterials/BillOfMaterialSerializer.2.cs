using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    /// <summary>
    /// Copies a BillOfMaterial model onto the document bean. Update and FillNew share the same
    /// field mapping and differ only in how existing child rows are removed before the model's rows
    /// are added.
    /// </summary>
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// Applies the model to an existing document. Header fields that are null in the model keep
        /// their current value on the bean, so this path cannot clear a field to null.
        /// </summary>
        public override IBillOfMaterial Update(IBillOfMaterial udo, BillOfMaterial model)
        {
            // Always assigned, even when null, unlike every other header field below.
            udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_InventoryUoM != null)
                udo.U_InventoryUoM = model.U_InventoryUoM;
            if (model.U_Revision != null)
                udo.U_Revision = model.U_Revision;
            // The cast is only reached after the null check, so unwrapping the nullable never
            // throws here. The same holds for every cast in this method.
            if (model.U_Quantity != null)
                udo.U_Quantity = (double) model.U_Quantity;
            if (model.U_Factor != null)
                udo.U_Factor = (double) model.U_Factor;
            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;
            if (model.U_OccrCode != null)
                udo.U_OccrCode = model.U_OccrCode;
            if (model.U_OcrCode != null)
                udo.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null)
                udo.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null)
                udo.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null)
                udo.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null)
                udo.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Project != null)
                udo.U_Project = model.U_Project;
            if (model.U_BpCode != null)
                udo.U_BpCode = model.U_BpCode;
            if (model.U_Price != null)
                udo.U_Price = (double) model.U_Price;
            if (model.U_PriceList != null)
                udo.U_PriceList = (int) model.U_PriceList;
            if (model.U_Currency != null)
                udo.U_Currency = model.U_Currency;
            if (model.U_Yield != null)
                udo.U_Yield = (double) model.U_Yield;
            if (model.U_ProdType != null)
                udo.U_ProdType = (global::CylaLia.ProcessForce.API.Enumerators.ProductionType)((Models.Enums.ProductionType) model.U_ProdType);
            if (model.U_BatchSize != null)
                udo.U_BatchSize = (double) model.U_BatchSize;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_YieldFormula != null)
                udo.U_YieldFormula = model.U_YieldFormula;
            if (model.U_ItemFormula != null)
                udo.U_ItemFormula = model.U_ItemFormula;
            if (model.U_ScrapFormula != null)
                udo.U_ScrapFormula = model.U_ScrapFormula;
            if (model.U_CoproductFormula != null)
                udo.U_CoproductFormula = model.U_CoproductFormula;
            if (model.U_Instructions != null)
                udo.U_Instructions = model.U_Instructions;
            // Runs after the fixed fields, so a user-defined field mapping that touches the same
            // bean sees the values already set above.
            UDFsToUdo(udo, model);
            // A missing collection is treated as empty. This also writes the empty list back into
            // the caller's model.
            if (model.Items == null)
                model.Items = new System.Collections.Generic.List<BillOfMaterialItems>();

            var itemsMasterBean = (udo.Items as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Positions are deleted highest first because removing a row shifts the rows after it
            // down. For rows at 1, 2 and 3, deleting 3, then 2, then 1 keeps each remaining
            // position valid when it is used.
            foreach (var position in itemsMasterBean.Where(i => !itemsMasterBean.Any(k => k.Code == IMasterBean.RecordCode)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Items.DelRowAtPos(position);
            }
            // New rows are added only after the deletions above. Otherwise the added rows could be
            // picked up by the position list and deleted.
            model.Items.ForEach(i =>
            {
                // When only one of the two sequences is given, the other is set to 0 so both are
                // written as a pair. For example, ScrapSeq 2 with no CoProdSeq yields CoProdSeq 0
                // and ScrapSeq 2. If both are null, neither is written. This mutates the model
                // item.
                if (i.U_CoProdSeq == null && i.U_ScrapSeq != null)
                    i.U_CoProdSeq = 0;
                if (i.U_ScrapSeq == null && i.U_CoProdSeq != null)
                    i.U_ScrapSeq = 0;
                // A line carrying the new-record marker is added with a null code. Any other code
                // is passed through unchanged.
                var children = AddRowAndReturnChildren(udo.Items, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_Type != null)
                    children.U_Type = (Models.Enums.BillOfMaterialsItemType)i.U_Type;
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_Factor1 != null)
                    children.U_Factor1 = (double)i.U_Factor1;
                if (i.U_Factor2 != null)
                    children.U_Factor2 = (double)i.U_Factor2;
                if (i.U_BaseQty != null)
                    children.U_BaseQty = (double)i.U_BaseQty;
                if (i.U_StepNumber != null)
                    children.U_StepNumber = (int)i.U_StepNumber;
                if (i.U_IssueMethod != null)
                    children.U_IssueMethod = (Models.Enums.BillOfMaterialsIssueMethod)i.U_IssueMethod;
                if (i.U_WhsCode != null)
                    children.U_WhsCode = i.U_WhsCode;
                if (i.U_SortOrder != null)
                    children.U_SortOrder = (int)i.U_SortOrder;
                if (i.U_WhsOpen != null)
                    children.U_WhsOpen = (bool)i.U_WhsOpen;
                if (i.U_PlanningItemType != null)
                    children.U_PlanningItemType = (bool)i.U_PlanningItemType;
                if (i.U_CoProdSeq != null)
                    children.U_CoProdSeq = (int)i.U_CoProdSeq;
                if (i.U_ScrapSeq != null)
                    children.U_ScrapSeq = (int)i.U_ScrapSeq;
                // Line-level user-defined fields are applied last, after the fixed fields of the
                // same line.
                UDFsToChildren(children, i);
            });
            // Same rebuild pattern as Items: a null list becomes empty, existing rows are removed
            // highest position first, then model rows are added.
            if (model.CoProducts == null)
                model.CoProducts = new System.Collections.Generic.List<BillOfMaterialCoProducts>();

            var coProductsMasterBean = (udo.CoProducts as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in coProductsMasterBean.Where(i => !coProductsMasterBean.Any(k => k.Code == IMasterBean.RecordCode)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.CoProducts.DelRowAtPos(position);
            }
            model.CoProducts.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.CoProducts, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_FormulaType != null)
                    children.U_FormulaType = (Models.Enums.CoProductsFormulaType)i.U_FormulaType;
                if (i.U_QtyRestrict != null)
                    children.U_QtyRestrict = (double)i.U_QtyRestrict;
                if (i.U_CostRestrict != null)
                    children.U_CostRestrict = (double)i.U_CostRestrict;
                if (i.U_Formula != null)
                    children.U_Formula = i.U_Formula;
                if (i.U_ItemCheck != null)
                    children.U_ItemCheck = (bool)i.U_ItemCheck;
                UDFsToChildren(children, i);
            });
            // Scraps follow the same pattern as CoProducts, with the scrap formula-type enum in
            // place of the co-product one.
            if (model.Scraps == null)
                model.Scraps = new System.Collections.Generic.List<BillOfMaterialScraps>();

            var scrapsMasterBean = (udo.Scraps as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in scrapsMasterBean.Where(i => !scrapsMasterBean.Any(k => k.Code == IMasterBean.RecordCode)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Scraps.DelRowAtPos(position);
            }
            model.Scraps.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Scraps, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_FormulaType != null)
                    children.U_FormulaType = (Models.Enums.ScrapsFormulaType)i.U_FormulaType;
                if (i.U_QtyRestrict != null)
                    children.U_QtyRestrict = (double)i.U_QtyRestrict;
                if (i.U_CostRestrict != null)
                    children.U_CostRestrict = (double)i.U_CostRestrict;
                if (i.U_Formula != null)
                    children.U_Formula = i.U_Formula;
                if (i.U_ItemCheck != null)
                    children.U_ItemCheck = (bool)i.U_ItemCheck;
                UDFsToChildren(children, i);
            });
            // Phantom lines carry quantity, revision, unit of measure, price and formula. Null
            // model values leave the new row's defaults in place.
            if (model.Phantoms == null)
                model.Phantoms = new System.Collections.Generic.List<BillOfMaterialPhantoms>();

            var phantomsMasterBean = (udo.Phantoms as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in phantomsMasterBean.Where(i => !phantomsMasterBean.Any(k => k.Code == IMasterBean.RecordCode)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Phantoms.DelRowAtPos(position);
            }
            model.Phantoms.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Phantoms, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_Qty != null)
                    children.U_Qty = (double)i.U_Qty;
                if (i.U_Revision != null)
                    children.U_Revision = i.U_Revision;
                if (i.U_UoM != null)
                    children.U_UoM = i.U_UoM;
                if (i.U_Price != null)
                    children.U_Price = (double)i.U_Price;
                if (i.U_Formula != null)
                    children.U_Formula = i.U_Formula;
                UDFsToChildren(children, i);
            });
            // The attachment date is written only when present. Otherwise the new row keeps its
            // default date.
            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<BillOfMaterialAttachments>();

            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in attachmentsMasterBean.Where(i => !attachmentsMasterBean.Any(k => k.Code == IMasterBean.RecordCode)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Attachments.DelRowAtPos(position);
            }
            model.Attachments.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Attachments, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_SourcePath != null)
                    children.U_SourcePath = i.U_SourcePath;
                if (i.U_Date != null)
                    children.U_Date = (System.DateTime)i.U_Date;
                if (i.U_AbsEntry != null)
                    children.U_AbsEntry = (int)i.U_AbsEntry;
                UDFsToChildren(children, i);
            });
            // Routing lines map only the routing code, plus their user-defined fields.
            if (model.Routings == null)
                model.Routings = new System.Collections.Generic.List<BillOfMaterialRouting>();

            var routingsMasterBean = (udo.Routings as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in routingsMasterBean.Where(i => !routingsMasterBean.Any(k => k.Code == IMasterBean.RecordCode)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Routings.DelRowAtPos(position);
            }
            model.Routings.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Routings, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_RoutingCode != null)
                    children.U_RoutingCode = i.U_RoutingCode;
                UDFsToChildren(children, i);
            });
            return udo;
        }

        /// <summary>
        /// Fills a newly created document. The header mapping matches Update, but user-defined
        /// fields are applied in new-record mode, and existing child rows are kept or removed
        /// according to WithDefauls.
        /// </summary>
        public override IBillOfMaterial FillNew(IBillOfMaterial udo, BillOfMaterial model)
        {
            udo.U_ItemCode = model.U_ItemCode;
            if (model.U_Description != null)
                udo.U_Description = model.U_Description;
            if (model.U_InventoryUoM != null)
                udo.U_InventoryUoM = model.U_InventoryUoM;
            if (model.U_Revision != null)
                udo.U_Revision = model.U_Revision;
            if (model.U_Quantity != null)
                udo.U_Quantity = (double) model.U_Quantity;
            if (model.U_Factor != null)
                udo.U_Factor = (double) model.U_Factor;
            if (model.U_WhsCode != null)
                udo.U_WhsCode = model.U_WhsCode;
            if (model.U_OccrCode != null)
                udo.U_OccrCode = model.U_OccrCode;
            if (model.U_OcrCode != null)
                udo.U_OcrCode = model.U_OcrCode;
            if (model.U_OcrCode2 != null)
                udo.U_OcrCode2 = model.U_OcrCode2;
            if (model.U_OcrCode3 != null)
                udo.U_OcrCode3 = model.U_OcrCode3;
            if (model.U_OcrCode4 != null)
                udo.U_OcrCode4 = model.U_OcrCode4;
            if (model.U_OcrCode5 != null)
                udo.U_OcrCode5 = model.U_OcrCode5;
            if (model.U_Project != null)
                udo.U_Project = model.U_Project;
            if (model.U_BpCode != null)
                udo.U_BpCode = model.U_BpCode;
            if (model.U_Price != null)
                udo.U_Price = (double) model.U_Price;
            if (model.U_PriceList != null)
                udo.U_PriceList = (int) model.U_PriceList;
            if (model.U_Currency != null)
                udo.U_Currency = model.U_Currency;
            if (model.U_Yield != null)
                udo.U_Yield = (double) model.U_Yield;
            if (model.U_ProdType != null)
                udo.U_ProdType = (global::CylaLia.ProcessForce.API.Enumerators.ProductionType)((Models.Enums.ProductionType) model.U_ProdType);
            if (model.U_BatchSize != null)
                udo.U_BatchSize = (double) model.U_BatchSize;
            if (model.U_Remarks != null)
                udo.U_Remarks = model.U_Remarks;
            if (model.U_YieldFormula != null)
                udo.U_YieldFormula = model.U_YieldFormula;
            if (model.U_ItemFormula != null)
                udo.U_ItemFormula = model.U_ItemFormula;
            if (model.U_ScrapFormula != null)
                udo.U_ScrapFormula = model.U_ScrapFormula;
            if (model.U_CoproductFormula != null)
                udo.U_CoproductFormula = model.U_CoproductFormula;
            if (model.U_Instructions != null)
                udo.U_Instructions = model.U_Instructions;
            // fillNew: true selects the new-record handling of user-defined fields, unlike the
            // call in Update.
            UDFsToUdo(udo, model, fillNew: true);
            if (model.Items == null)
                model.Items = new System.Collections.Generic.List<BillOfMaterialItems>();

            var itemsMasterBean = (udo.Items as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Any value other than true, including null, clears the existing rows. When it is
            // true, rows already on the new bean are kept and model rows are appended after them.
            if (model.WithDefauls != true)
            {
                // Only rows above position 0 are removed, so the row at position 0 is never
                // deleted here. Deletion runs highest position first so earlier positions stay
                // valid.
                foreach (var position in itemsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Items.DelRowAtPos(position);
                }
            }
            // Runs after the optional cleanup, so appended rows are never among the deleted
            // positions.
            model.Items.ForEach(i =>
            {
                // Pairs the two sequences in the same way as in Update. A lone value gets 0 for
                // the missing one, and the model item is changed in place.
                if (i.U_CoProdSeq == null && i.U_ScrapSeq != null)
                    i.U_CoProdSeq = 0;

                if (i.U_ScrapSeq == null && i.U_CoProdSeq != null)
                    i.U_ScrapSeq = 0;

                // The new-record marker maps to a null code. Any other code is handed on as given.
                var children = AddRowAndReturnChildren(udo.Items, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_Type != null)
                    children.U_Type = (Models.Enums.BillOfMaterialsItemType) i.U_Type;
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_Factor1 != null)
                    children.U_Factor1 = (double) i.U_Factor1;
                if (i.U_Factor2 != null)
                    children.U_Factor2 = (double) i.U_Factor2;
                if (i.U_BaseQty != null)
                    children.U_BaseQty = (double) i.U_BaseQty;
                if (i.U_StepNumber != null)
                    children.U_StepNumber = (int) i.U_StepNumber;
                if (i.U_IssueMethod != null)
                    children.U_IssueMethod = (Models.Enums.BillOfMaterialsIssueMethod) i.U_IssueMethod;
                if (i.U_WhsCode != null)
                    children.U_WhsCode = i.U_WhsCode;
                if (i.U_SortOrder != null)
                    children.U_SortOrder = (int) i.U_SortOrder;
                if (i.U_WhsOpen != null)
                    children.U_WhsOpen = (bool) i.U_WhsOpen;
                if (i.U_PlanningItemType != null)
                    children.U_PlanningItemType = (bool) i.U_PlanningItemType;
                if (i.U_CoProdSeq != null)
                    children.U_CoProdSeq = (int) i.U_CoProdSeq;
                if (i.U_ScrapSeq != null)
                    children.U_ScrapSeq = (int) i.U_ScrapSeq;
                UDFsToChildren(children, i);
            });
            if (model.CoProducts == null)
                model.CoProducts = new System.Collections.Generic.List<BillOfMaterialCoProducts>();

            // The same keep-or-clear rule on WithDefauls applies to co-products and to every
            // collection that follows.
            var coProductsMasterBean = (udo.CoProducts as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (model.WithDefauls != true)
            {
                // Position 0 survives, and the rest are removed from the highest position down.
                foreach (var position in coProductsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.CoProducts.DelRowAtPos(position);
                }
            }
            model.CoProducts.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.CoProducts, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_FormulaType != null)
                    children.U_FormulaType = (Models.Enums.CoProductsFormulaType) i.U_FormulaType;
                if (i.U_QtyRestrict != null)
                    children.U_QtyRestrict = (double) i.U_QtyRestrict;
                if (i.U_CostRestrict != null)
                    children.U_CostRestrict = (double) i.U_CostRestrict;
                if (i.U_Formula != null)
                    children.U_Formula = i.U_Formula;
                if (i.U_ItemCheck != null)
                    children.U_ItemCheck = (bool) i.U_ItemCheck;
                UDFsToChildren(children, i);
            });
            if (model.Scraps == null)
                model.Scraps = new System.Collections.Generic.List<BillOfMaterialScraps>();

            // Scraps use the same keep-or-clear rule on WithDefauls as the collections above.
            var scrapsMasterBean = (udo.Scraps as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (model.WithDefauls != true)
            {
                foreach (var position in scrapsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Scraps.DelRowAtPos(position);
                }
            }
            model.Scraps.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Scraps, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_FormulaType != null)
                    children.U_FormulaType = (Models.Enums.ScrapsFormulaType) i.U_FormulaType;
                if (i.U_QtyRestrict != null)
                    children.U_QtyRestrict = (double) i.U_QtyRestrict;
                if (i.U_CostRestrict != null)
                    children.U_CostRestrict = (double) i.U_CostRestrict;
                if (i.U_Formula != null)
                    children.U_Formula = i.U_Formula;
                if (i.U_ItemCheck != null)
                    children.U_ItemCheck = (bool) i.U_ItemCheck;
                UDFsToChildren(children, i);
            });
            if (model.Phantoms == null)
                model.Phantoms = new System.Collections.Generic.List<BillOfMaterialPhantoms>();

            // Phantoms use the same keep-or-clear rule on WithDefauls as the collections above.
            var phantomsMasterBean = (udo.Phantoms as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (model.WithDefauls != true)
            {
                foreach (var position in phantomsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Phantoms.DelRowAtPos(position);
                }
            }
            model.Phantoms.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Phantoms, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_ItemCode != null)
                    children.U_ItemCode = i.U_ItemCode;
                if (i.U_Qty != null)
                    children.U_Qty = (double) i.U_Qty;
                if (i.U_Revision != null)
                    children.U_Revision = i.U_Revision;
                if (i.U_UoM != null)
                    children.U_UoM = i.U_UoM;
                if (i.U_Price != null)
                    children.U_Price = (double) i.U_Price;
                if (i.U_Formula != null)
                    children.U_Formula = i.U_Formula;
                UDFsToChildren(children, i);
            });
            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<BillOfMaterialAttachments>();

            // Attachments use the same keep-or-clear rule on WithDefauls as the collections above.
            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (model.WithDefauls != true)
            {
                foreach (var position in attachmentsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Attachments.DelRowAtPos(position);
                }
            }
            model.Attachments.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Attachments, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_SourcePath != null)
                    children.U_SourcePath = i.U_SourcePath;
                if (i.U_Date != null)
                    children.U_Date = (System.DateTime) i.U_Date;
                if (i.U_AbsEntry != null)
                    children.U_AbsEntry = (int) i.U_AbsEntry;
                UDFsToChildren(children, i);
            });
            if (model.Routings == null)
                model.Routings = new System.Collections.Generic.List<BillOfMaterialRouting>();

            // Routings use the same keep-or-clear rule on WithDefauls. This is the last
            // collection, and the bean is returned after it.
            var routingsMasterBean = (udo.Routings as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            if (model.WithDefauls != true)
            {
                foreach (var position in routingsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Routings.DelRowAtPos(position);
                }
            }
            model.Routings.ForEach(i =>
            {
                var children = AddRowAndReturnChildren(udo.Routings, (i.Code == IMasterBean.NewRecordCode) ? null : i.Code);
                if (i.U_RoutingCode != null)
                    children.U_RoutingCode = i.U_RoutingCode;
                UDFsToChildren(children, i);
            });
            return udo;
        }
    }
}
