/*
 * Copies a BillOfMaterial model onto an IBillOfMaterial document, either to change a stored
 * document (Update) or to populate a newly created one (FillNew). Both methods write the header
 * fields first, then the user-defined fields through UDFsToUdo, then the six child collections in
 * a fixed order: Items, CoProducts, Scraps, Phantoms, Attachments and Routings. Update reconciles
 * each collection against the stored rows by U_LineNum, while FillNew clears rows above position 0
 * unless WithDefauls is true and then appends every model row. Rows go through a per-collection
 * serializer via UpdateRow or FillRow, except Routings, which are written inline. Both methods
 * replace null child lists on the passed model with empty lists, so the caller's model is changed
 * too.
 */
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;
using System.Linq;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
    public partial class BillOfMaterialSerializer : ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        /// <summary>
        /// A null model value means "leave this field alone", so Update can never clear a header
        /// field to null. For example, a model with U_Quantity null keeps the stored quantity, and
        /// one with U_Quantity 5 stores 5.0.
        /// </summary>
        public override IBillOfMaterial Update(IBillOfMaterial udo, BillOfMaterial model)
        {
            if (model.U_ItemCode != null)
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
            // User-defined fields are written after the fixed header fields; FillNew passes true
            // as an extra third argument at this point, while Update does not.
            UDFsToUdo(udo, model);
            // A null Items list is treated as empty rather than as "keep", so the deletion loop
            // below removes every stored item row.
            if (model.Items == null)
                model.Items = new System.Collections.Generic.List<BillOfMaterialItems>();

            // The cast requires udo.Items to implement IAdvancedUDOChildBean; otherwise `as`
            // yields null and reading IMasterBean throws.
            var itemsMasterBean = (udo.Items as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Stored rows whose U_LineNum no model row names are deleted, highest position first,
            // because removing a row shifts the rows after it down.
            foreach (var position in itemsMasterBean.Where(i => !model.Items.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Items.DelRowAtPos(position);
            }
            // Each model row then updates the stored row of its U_LineNum through its own
            // serializer, or is added when none matches.
            model.Items.ForEach(i => UpdateRow(udo.Items, i.U_LineNum, i, new BillOfMaterialItemsSerializer()));
            // Same pattern as Items: a null list becomes empty, unmatched rows are removed highest
            // position first, then model rows are updated or added.
            if (model.CoProducts == null)
                model.CoProducts = new System.Collections.Generic.List<BillOfMaterialCoProducts>();

            // Each collection's lookup is quadratic, since every stored row scans the whole model
            // list with Any.
            var coProductsMasterBean = (udo.CoProducts as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in coProductsMasterBean.Where(i => !model.CoProducts.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.CoProducts.DelRowAtPos(position);
            }
            // A new serializer instance is created for every co-product row; none is shared
            // between rows.
            model.CoProducts.ForEach(i => UpdateRow(udo.CoProducts, i.U_LineNum, i, new BillOfMaterialCoProductsSerializer()));
            // Scraps follow the same pattern as CoProducts.
            if (model.Scraps == null)
                model.Scraps = new System.Collections.Generic.List<BillOfMaterialScraps>();

            var scrapsMasterBean = (udo.Scraps as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in scrapsMasterBean.Where(i => !model.Scraps.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Scraps.DelRowAtPos(position);
            }
            model.Scraps.ForEach(i => UpdateRow(udo.Scraps, i.U_LineNum, i, new BillOfMaterialScrapsSerializer()));
            // Phantom lines follow the same pattern.
            if (model.Phantoms == null)
                model.Phantoms = new System.Collections.Generic.List<BillOfMaterialPhantoms>();

            var phantomsMasterBean = (udo.Phantoms as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in phantomsMasterBean.Where(i => !model.Phantoms.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Phantoms.DelRowAtPos(position);
            }
            model.Phantoms.ForEach(i => UpdateRow(udo.Phantoms, i.U_LineNum, i, new BillOfMaterialPhantomsSerializer()));
            // Attachments follow the same pattern.
            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<BillOfMaterialAttachments>();

            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in attachmentsMasterBean.Where(i => !model.Attachments.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Attachments.DelRowAtPos(position);
            }
            model.Attachments.ForEach(i => UpdateRow(udo.Attachments, i.U_LineNum, i, new BillOfMaterialAttachmentsSerializer()));
            // Routings are reconciled and deleted like the other collections, but matching rows
            // are written inline below instead of through UpdateRow.
            if (model.Routings == null)
                model.Routings = new System.Collections.Generic.List<BillOfMaterialRouting>();

            var routingsMasterBean = (udo.Routings as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            foreach (var position in routingsMasterBean.Where(i => !model.Routings.Any(x => x.U_LineNum == i.U_LineNum)).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
            {
                udo.Routings.DelRowAtPos(position);
            }
            model.Routings.ForEach(i =>
            {
                // FirstOrDefault picks the first stored routing with this U_LineNum, so when line
                // numbers repeat, only that first row is updated.
                var row = (udo.Routings as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs.FirstOrDefault(r => r.U_LineNum == i.U_LineNum);
                // The writes below go through udo.Routings itself, so they land on whichever row
                // is current after Add or SetCurrentLine; that choice must come before them.
                if (row == null)
                    udo.Routings.Add();
                else
                    udo.Routings.SetCurrentLine((row as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition);
                // A null routing code leaves the field of the current row as it is.
                if (i.U_RtgCode != null)
                    udo.Routings.U_RtgCode = i.U_RtgCode;
                // The routing row's user-defined fields go to the same current routing row.
                UDFsToUdo(udo.Routings, i);
            });
            // The same document instance that was passed in is returned, changed in place.
            return udo;
        }

        /// <summary>
        /// Fills a newly created document. The header mapping matches Update, but existing child
        /// rows are kept or removed according to WithDefauls and every model row is added.
        /// </summary>
        public override IBillOfMaterial FillNew(IBillOfMaterial udo, BillOfMaterial model)
        {
            // Unlike Update, U_ItemCode is assigned without a null check, so a null model value is
            // written as null.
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
            // The extra argument true is the only difference from the user-defined field call in
            // Update.
            UDFsToUdo(udo, model, true);
            // A null Items list becomes empty, so no item rows are added for it.
            if (model.Items == null)
                model.Items = new System.Collections.Generic.List<BillOfMaterialItems>();

            var itemsMasterBean = (udo.Items as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // The check is `!= true`, so both null and false lead to the deletion loop; only an
            // explicit true keeps the rows already on the new document.
            if (model.WithDefauls != true)
            {
                // Only positions above 0 are deleted, so the row at position 0 survives even when
                // WithDefauls is not true. Example: rows at positions 0, 1 and 2 lead to deleting
                // 2, then 1, leaving row 0 before the model rows are filled.
                foreach (var position in itemsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Items.DelRowAtPos(position);
                }
            }
            // Model rows are filled in list order, one FillRow call each, with no matching on
            // U_LineNum.
            model.Items.ForEach(i => FillRow(udo.Items, i, new BillOfMaterialItemsSerializer()));
            if (model.CoProducts == null)
                model.CoProducts = new System.Collections.Generic.List<BillOfMaterialCoProducts>();

            var coProductsMasterBean = (udo.CoProducts as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Co-products follow the same rule as Items: everything above position 0 is dropped
            // unless WithDefauls is true.
            if (model.WithDefauls != true)
            {
                foreach (var position in coProductsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.CoProducts.DelRowAtPos(position);
                }
            }
            model.CoProducts.ForEach(i => FillRow(udo.CoProducts, i, new BillOfMaterialCoProductsSerializer()));
            if (model.Scraps == null)
                model.Scraps = new System.Collections.Generic.List<BillOfMaterialScraps>();

            var scrapsMasterBean = (udo.Scraps as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Scrap rows are cleared with the same position-above-0 rule.
            if (model.WithDefauls != true)
            {
                foreach (var position in scrapsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Scraps.DelRowAtPos(position);
                }
            }
            model.Scraps.ForEach(i => FillRow(udo.Scraps, i, new BillOfMaterialScrapsSerializer()));
            if (model.Phantoms == null)
                model.Phantoms = new System.Collections.Generic.List<BillOfMaterialPhantoms>();

            var phantomsMasterBean = (udo.Phantoms as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Phantom rows are cleared with the same position-above-0 rule.
            if (model.WithDefauls != true)
            {
                foreach (var position in phantomsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Phantoms.DelRowAtPos(position);
                }
            }
            model.Phantoms.ForEach(i => FillRow(udo.Phantoms, i, new BillOfMaterialPhantomsSerializer()));
            if (model.Attachments == null)
                model.Attachments = new System.Collections.Generic.List<BillOfMaterialAttachments>();

            var attachmentsMasterBean = (udo.Attachments as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Attachment rows are cleared with the same position-above-0 rule.
            if (model.WithDefauls != true)
            {
                foreach (var position in attachmentsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Attachments.DelRowAtPos(position);
                }
            }
            model.Attachments.ForEach(i => FillRow(udo.Attachments, i, new BillOfMaterialAttachmentsSerializer()));
            if (model.Routings == null)
                model.Routings = new System.Collections.Generic.List<BillOfMaterialRouting>();

            var routingsMasterBean = (udo.Routings as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).IMasterBean.Childs;
            // Routing rows are cleared with the same rule, even though routings are written inline
            // afterwards.
            if (model.WithDefauls != true)
            {
                foreach (var position in routingsMasterBean.Where(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition > 0).Select(i => (i as CylaLia.ProcessForce.API.Core.IAdvancedUDOChildBean).CurrentPosition).OrderByDescending(i => i))
                {
                    udo.Routings.DelRowAtPos(position);
                }
            }
            model.Routings.ForEach(i =>
            {
                // Every model routing is appended with Add; the model U_LineNum is not consulted
                // here, unlike in Update.
                udo.Routings.Add();
                // The code is set on the row just made current by Add, and only when the model
                // gives one.
                if (i.U_RtgCode != null)
                    udo.Routings.U_RtgCode = i.U_RtgCode;
                UDFsToUdo(udo.Routings, i);
            });
            // The filled document is the same instance that was passed in.
            return udo;
        }
    }
}
