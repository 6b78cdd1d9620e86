/*
 * Copies a BillOfMaterial model onto the IBillOfMaterial object it is given and returns that same
 * object. Header fields go first: some are always written, and the rest are written only when the
 * model value is non-null. Then the header user-defined fields are copied, followed by six child
 * collections in a fixed order: Items, CoProducts, Scraps, Phantoms, Attachments and Routings. For
 * each collection, a null model list becomes an empty one. Unless WithDefauls is true, the
 * object's existing rows are deleted before the model's rows are added.
 */
using Enums = CylaLia.ProcessForce.AppEngine.Plugin.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using CylaLia.AppEngine.Base.Infrastructure.Controllers;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.AppEngine.Plugin.Models.Models.BillOfMaterials;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Serializers.Serializers.BillOfMaterials
{
   public partial class BillOfMaterialSerializer: ProcessForceUdoBeanSerializer<BillOfMaterial, IBillOfMaterial>
    {
        protected override IBillOfMaterial FillNewExtended(IBillOfMaterial udo, BillOfMaterial model)
        {
            //here is placed all object related fields!!
            udo["Code"] = model.Code;
            udo["Name"] = model.Name;
            udo["DocEntry"] = model.DocEntry;
            udo["Object"] = model.Object;
            udo["LogInst"] = model.LogInst;
            udo["UserSign"] = model.UserSign;
            // U_ItemCode is written without a null check, unlike the typed fields after it.
            udo.U_ItemCode = model.U_ItemCode;
            // From here on, a null model value leaves the object's current value untouched rather
            // than clearing it, so these fields cannot be blanked through this method.
            if (model.U_Description != null)
            {
                udo.U_Description = model.U_Description;
            }
            if (model.U_InventoryUoM != null)
            {
                udo.U_InventoryUoM = model.U_InventoryUoM;
            }
            if (model.U_Revision != null)
            {
                udo.U_Revision = model.U_Revision;
            }
            if(model.U_Quantity != null)
            {
                // The explicit cast unwraps the value, and it only runs after the null check
                // above.
                udo.U_Quantity = (double) model.U_Quantity;
            }
            if (model.U_Factor != null)
            {
                udo.U_Factor = (double) model.U_Factor;
            }
            if (model.U_WhsCode != null)
            {
                udo.U_WhsCode = model.U_WhsCode;
            }
            if (model.U_OccrCode != null)
            {
                udo.U_OccrCode = model.U_OccrCode;
            }
            if (model.U_OcrCode != null)
            {
                udo.U_OcrCode = model.U_OcrCode;
            }
            if (model.U_OcrCode2 != null)
            {
                udo.U_OcrCode2 = model.U_OcrCode2;
            }
            if (model.U_OcrCode3 != null)
            {
                udo.U_OcrCode3 = model.U_OcrCode3;
            }
            if (model.U_OcrCode4 != null)
            {
                udo.U_OcrCode4 = model.U_OcrCode4;
            }
            if (model.U_OcrCode5 != null)
            {
                udo.U_OcrCode5 = model.U_OcrCode5;
            }
            if (model.U_Project != null)
            {
                udo.U_Project = model.U_Project;
            }
            if (model.U_BpCode != null)
            {
                udo.U_BpCode = model.U_BpCode;
            }
            if(model.U_Price != null)
            {
                udo.U_Price = (double) model.U_Price;
            }
            if(model.U_PriceList != null)
            {
                // U_PriceList is the only field here converted to int, while the other numeric
                // fields become double.
                udo.U_PriceList = (int) model.U_PriceList;
            }
            if (model.U_Currency != null)
            {
                udo.U_Currency = model.U_Currency;
            }
            if(model.U_Yield != null)
            {
                udo.U_Yield = (double) model.U_Yield;
            }
            if(model.U_ProdType != null)
            {
                // The cast converts by numeric value into the API's ProductionType, so the model's
                // value must use the same numbers.
                udo.U_ProdType = (global::CylaLia.ProcessForce.API.Enumerators.ProductionType) model.U_ProdType;
            }
            if(model.U_BatchSize != null)
            {
                udo.U_BatchSize = (double) model.U_BatchSize;
            }
            if (model.U_Remarks != null)
            {
                udo.U_Remarks = model.U_Remarks;
            }
            if (model.U_YieldFormula != null)
            {
                udo.U_YieldFormula = model.U_YieldFormula;
            }
            if (model.U_ItemFormula != null)
            {
                udo.U_ItemFormula = model.U_ItemFormula;
            }
            if (model.U_ScrapFormula != null)
            {
                udo.U_ScrapFormula = model.U_ScrapFormula;
            }
            if (model.U_CoproductFormula != null)
            {
                udo.U_CoproductFormula = model.U_CoproductFormula;
            }
            if (model.U_Instructions != null)
            {
                udo.U_Instructions = model.U_Instructions;
            }


            // Header user-defined fields are copied after the typed fields and before any child
            // collection is touched.
            UDFsToUdo(udo, model, true);



            #region Items

            // Replacing a null list assigns to the model itself, so the caller's model has an
            // empty list after this call and ForEach below never sees null.
            if ((model.Items == null))
            {
                model.Items = new List<BillOfMaterialItems>();
            }
            var udoItems = udo.Items as IAdvancedUDOChildBean;
            // This query is deferred and only runs when the loop below enumerates it; the
            // positions come from the master bean's Childs.
            var existingItemsChildIds = udoItems.IMasterBean.Childs.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition);
            // When WithDefauls is true, existing rows are kept and the model's rows are appended
            // after them; otherwise every listed position is deleted first.
            if (!(bool) model.WithDefauls)
            {
                // OrderByDescending reads all positions before yielding any, so deletions cannot
                // disturb the list being iterated. Deleting from the highest position down keeps
                // lower positions valid: with rows at 0, 1 and 2, the order is 2, 1, 0.
                foreach(var o in existingItemsChildIds.Select(i => i).OrderByDescending(i => i))
                {
                    udo.Items.DelRowAtPos(o);
                }
            }

            // Rows are added in model list order, and each one gets a fresh item serializer that
            // fills that row.
            model.Items.ForEach(e => FillRow(udo.Items, e, new BillOfMaterialItemsSerializer()));
            #endregion

            #region CoProducts

            // CoProducts follow the same replace-or-append pattern as Items, using their own row
            // serializer.
            if (model.CoProducts == null)
            {
                model.CoProducts = new List<BillOfMaterialCoProducts>();
            }
            var udoCoProducts = udo.CoProducts as IAdvancedUDOChildBean;
            var existingCoProductsChildIds = udoCoProducts.IMasterBean.Childs.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition);
            if (!(bool)model.WithDefauls)
            {
                foreach (var o in existingCoProductsChildIds.Select(i => i).OrderByDescending(i => i))
                {
                    udo.CoProducts.DelRowAtPos(o);
                }
            }

            model.CoProducts.ForEach(e => FillRow(udo.CoProducts, e, new BillOfMaterialCoProductsSerializer()));
            #endregion

            #region Scraps

            // Scraps follow the same pattern, so with WithDefauls false the object ends up holding
            // exactly the model's scrap rows.
            if (model.Scraps == null)
            {
                model.Scraps = new List<BillOfMaterialScraps>();
            }
            var udoScraps = udo.Scraps as IAdvancedUDOChildBean;
            var existingScrapsChildIds = udoScraps.IMasterBean.Childs.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition);
            if (!(bool)model.WithDefauls)
            {
                foreach (var o in existingScrapsChildIds.Select(i => i).OrderByDescending(i => i))
                {
                    udo.Scraps.DelRowAtPos(o);
                }
            }

            model.Scraps.ForEach(e => FillRow(udo.Scraps, e, new BillOfMaterialScrapsSerializer()));
            #endregion

            #region Phantoms

            // Phantoms follow the same pattern.
            if (model.Phantoms == null)
            {
                model.Phantoms = new List<BillOfMaterialPhantoms>();
            }
            var udoPhantoms = udo.Phantoms as IAdvancedUDOChildBean;
            var existingPhantomsChildIds = udoPhantoms.IMasterBean.Childs.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition);
            if (!(bool)model.WithDefauls)
            {
                foreach (var o in existingPhantomsChildIds.Select(i => i).OrderByDescending(i => i))
                {
                    udo.Phantoms.DelRowAtPos(o);
                }
            }

            model.Phantoms.ForEach(e => FillRow(udo.Phantoms, e, new BillOfMaterialPhantomsSerializer()));
            #endregion

            #region Attachments

            // Attachments follow the same pattern, and their rows are filled by the attachments
            // serializer.
            if (model.Attachments == null)
            {
                model.Attachments = new List<BillOfMaterialAttachments>();
            }
            var udoAttachments = udo.Attachments as IAdvancedUDOChildBean;
            var existingAttachmentsChildIds = udoAttachments.IMasterBean.Childs.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition);
            if (!(bool)model.WithDefauls)
            {
                foreach (var o in existingAttachmentsChildIds.Select(i => i).OrderByDescending(i => i))
                {
                    udo.Attachments.DelRowAtPos(o);
                }
            }

            model.Attachments.ForEach(e => FillRow(udo.Attachments, e, new BillOfMaterialAttachmentsSerializer()));
            #endregion

            #region Routings

            // Routings clear existing rows the same way, but the new rows are filled inline below
            // instead of through FillRow.
            if (model.Routings == null)
            {
                model.Routings = new List<BillOfMaterialRouting>();
            }
            var udoRoutings = udo.Routings as IAdvancedUDOChildBean;
            var existingRoutingsChildIds = udoRoutings.IMasterBean.Childs.Select(i => (i as IAdvancedUDOChildBean).CurrentPosition);
            if (!(bool)model.WithDefauls)
            {
                foreach (var o in existingRoutingsChildIds.Select(i => i).OrderByDescending(i => i))
                {
                    udo.Routings.DelRowAtPos(o);
                }
            }

            model.Routings.ForEach(e =>
            {
                // Add is called before any field is written, so each model routing gets its own
                // row; an empty Routings list adds no rows.
                udo.Routings.Add();
                // Only the routing code is set directly, and a null code leaves the new row's
                // value unset.
                if (e.U_RtgCode != null)
                    udo.Routings.U_RtgCode = e.U_RtgCode;
                // The routing's user-defined fields are copied without the extra argument that the
                // header call passes.
                UDFsToUdo(udo.Routings, e);
            });
            #endregion

            // The returned object is the same instance received as udo, now modified.
            return udo;
        }
    }
}
