/*
 * Copies bill-of-materials scrap rows into the manufacturing order's scrap collection, and walks a
 * bill's co-products in sequence order. CopyScrap fills the current Scraps row field by field and
 * renumbers its sequence from previousScrapsSequenceNumber in steps of 10. It records the old and
 * new sequence and formula in an ItemData entry on _scraps, then commits the row with Scraps.Add.
 * Event raising on the scrap collection is off while the row is filled and back on at the end.
 */
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.Scheduling.Task;
using System;
using System.Linq;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder,IUIManufacturingOrder,IManufacturingOrderTask, IDoc
    {
        /// <summary>
        /// level is taken by ref but only read here. Level 1 marks a row from the top bill, and a
        /// level above 1 a row reached through a phantom bill.
        /// </summary>
        private void CopyScrap(IBillOfMaterialScraps scrap, ref int level, double quantity, double yield,string guid, double level2Factor)
        {
            (Scraps as ManufacturingOrderScraps).RaiseEvents = false;
            // Stays 0 when level is 1 or when no filled phantom row exists.
            int newBaseLine=0;
            int newSequence;

            // Both branches renumber the same way; only this branch also looks up the phantom base
            // line.
            if (level > 1)
            {
                newSequence = GetScrapsSequenceNumber();
                Scraps.U_Sequence = newSequence;
                // The old and new sequence numbers go in with the formula so FixFormulaSequenceEx
                // can adjust it to the renumbered row.
                Scraps.U_Formula = FixFormulaSequenceEx(scrap.U_Formula, scrap.U_Sequence, newSequence);
                // Storing the number makes the next call continue from it, so successive scraps
                // get 10, 20, 30 when the counter starts at 0.
                previousScrapsSequenceNumber = newSequence;

                // The last filled phantom row is taken as this scrap's phantom parent. The base
                // line is therefore right only if that phantom row was added before this scrap.
                var row = Phantoms.LastOrDefault(p => p.IsRowFilled());
                if (row != null)
                {
                    newBaseLine = row.U_LineNum;
                }

            }
            else
            {
                newSequence = GetScrapsSequenceNumber();
                Scraps.U_Sequence = newSequence;
                Scraps.U_Formula = FixFormulaSequenceEx(scrap.U_Formula,scrap.U_Sequence, newSequence);
                previousScrapsSequenceNumber = newSequence;
            }

            // When this returns true, each literal "U_Factor()" in the renumbered formula is
            // replaced by the newFactor text.
            bool replaceU_Factor = NeedReplaceFactorInFormula(level, level2Factor, Scraps.U_Formula, out string newFactor);
            if (replaceU_Factor)
            {
                string replacedFormula = Scraps.U_Formula.Replace("U_Factor()", newFactor);
                Scraps.U_Formula = replacedFormula;
            }

            var fd = (Scraps as CylaLia.ProcessForce.API.Core.ChildBeans).FieldDictionary;
            // Item code, warehouse, revision and issue type are written through the field
            // dictionary rather than through the row's properties.
            fd.SetValueWithoutHandling("U_ItemCode", scrap.U_ItemCode);

            var itemRevisionInformation = DataProvider.GetItemRevInformation(scrap.U_ItemCode, scrap.U_Revision);
            
            Scraps.U_Description = itemRevisionInformation.ItemName;

            fd.SetValueWithoutHandling("U_WhsCode", scrap.U_WhsCode);
            fd.SetValueWithoutHandling("U_Revision", scrap.U_Revision);
            (Scraps as ManufacturingOrderScraps).RevisionName = itemRevisionInformation.RevisionName;
            if (!IsLoadOnlyNeededForMRPProperites)
            {
                Scraps.U_Price = DataProvider.GetReceiptPrice(scrap.U_ItemCode, scrap.U_WhsCode, scrap.U_Revision);
            }

            Scraps.U_Factor = scrap.U_Factor;
            #region  Factor Description
            Scraps.U_FactorDescription = scrap.U_FactorDescription;
            #endregion
            // Scales by the order quantity: 0.5 per unit with quantity 20 gives 10. The yield
            // argument is not applied here.
            Scraps.U_Quantity = scrap.U_Quantity * quantity;
            fd.SetValueWithoutHandling("U_WhsCode", scrap.U_WhsCode);
            Scraps.U_InventoryUoM = itemRevisionInformation.InventoryUoM; 
            Scraps.U_Type = scrap.U_Type;
            fd.SetValueWithoutHandling("U_IssueType", scrap.U_IssueType);
            Scraps.U_Remarks = scrap.U_Remarks;
            Scraps.U_BaseLine = scrap.U_LineNum;
            Scraps.U_Yield = scrap.U_Yield;
            Scraps.U_OcrCode = scrap.U_OcrCode;
            Scraps.U_OcrCode2 = scrap.U_OcrCode2;
            Scraps.U_OcrCode3 = scrap.U_OcrCode3;
            Scraps.U_OcrCode4 = scrap.U_OcrCode4;
            Scraps.U_OcrCode5 = scrap.U_OcrCode5;
            Scraps.U_Project = scrap.U_Project;

            // A user field is copied only when both sides have the same value type and the source
            // value is non-null with non-empty text. Any exception skips just that field.
            foreach (string udf in scrap.UDFItems.getUDFNames())
            {
                try
                {
                    if (Scraps.UDFItems.Item(udf).GetValueType() == scrap.UDFItems.Item(udf).GetValueType() && scrap.UDFItems.Item(udf).Value != null && !string.IsNullOrEmpty(scrap.UDFItems.Item(udf).Value.ToString()))
                        Scraps.UDFItems.Item(udf).Value = scrap.UDFItems.Item(udf).Value;
                }
                catch
                {
                    continue;
                }
            }
            if (level == 1)
                Scraps.U_Origin = ItemOriginType.BOM;
            else if (level > 1)
            {
                Scraps.U_Origin = ItemOriginType.Phantom;
                Scraps.U_BaseWIPLineNum = newBaseLine;
                (Scraps as ManufacturingOrderScraps).PhantomBOMCode = ((scrap as CylaLia.ProcessForce.API.Core.ChildBeans).BaseUdo as BillOfMaterial).Code;
            }
            
            // Cost lookups, like the price above, are skipped when only MRP properties are loaded.
            if (!IsLoadOnlyNeededForMRPProperites)
            {
                Tuple<double, double, double, double> cost = GetItemCostEx(Scraps.U_ItemCode, Scraps.U_WhsCode, Scraps.U_Revision);
                Scraps.U_FixedCost = cost.Item1;
                Scraps.U_VariableCost = cost.Item2;
                Scraps.U_ItemCost = cost.Item3;
                Scraps.U_ItemResources = cost.Item4;
                // The four parts are summed as decimal before converting back to double.
                Scraps.U_CostTotal = (double)((decimal)Scraps.U_ItemCost + (decimal)Scraps.U_ItemResources + (decimal)Scraps.U_FixedCost + (decimal)Scraps.U_VariableCost);
            }

            ItemData _scrap = new ItemData();
            _scrap.Guid = guid;
            _scrap.Type = "Scraps";
            _scrap.Level = level;
            _scrap.ChildBean = Scraps as CylaLia.ProcessForce.API.Core.ChildBeans;
            if (replaceU_Factor)
            {
                // Applies the same factor substitution to the original bill formula, so
                // FormulaBefore differs from the stored formula only by the sequence rewrite.
                string backup_U_Factor = scrap.U_Formula.Replace("U_Factor()", newFactor);
                _scrap.FormulaBefore = backup_U_Factor;
            }
            else
            {
                _scrap.FormulaBefore = scrap.U_Formula;
            }
            _scrap.SequenceBefore = scrap.U_Sequence;
            _scrap.SequenceAfter = Scraps.U_Sequence;
            _scraps.Add(_scrap);
            // Commits the filled row; the ItemData entry above holds a reference to the same child
            // bean.
            Scraps.Add();
            (Scraps as ManufacturingOrderScraps).RaiseEvents = true;
        }
        private int GetScrapsSequenceNumber()
        {
            // Each call returns the last assigned number plus 10 and does not store it; the caller
            // updates previousScrapsSequenceNumber.
            return previousScrapsSequenceNumber + 10;
        }
        private void CopyCoproducts(IBillOfMaterial billOfMaterials, ref int level, double quantity, double yield, string guid, double level2Factor)
        {
            // Co-products are copied in ascending U_Sequence, so their new numbering follows the
            // bill's order. Rows with an empty item code are skipped.
            foreach (IBillOfMaterialCoProducts coProduct in billOfMaterials.CoProducts.OrderBy(p => p.U_Sequence))
            {
                if (!IsEmpty(coProduct.U_ItemCode))
                    CopyCoproduct(coProduct, ref level, quantity,yield, guid, level2Factor);
            }
        }

    }

}
