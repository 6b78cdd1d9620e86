/*
 * Recalculates a manufacturing order's yield fields from their formulas, then splits each
 * component's full quantity across the routing operations whose rows reference it.
 * RecalcFormulasNew runs the base recalculation, stores four evaluated yields and then calls
 * RecalculateQuantity, which gets each component's full quantity from
 * GetFullQuantityOfMOComponent. CreateManufacturingOrdersForSemiProductNoAddFromMRP builds child
 * orders for filled item rows that have a bill of materials, aren't marked phantom and aren't MRP
 * make items. It recurses into each child, so the returned list holds the whole tree of orders
 * below this one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Data;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : CylaLia.ProcessForce.API.Core.ExtendedUDO, IManufacturingOrder
    {
        public override void RecalcFormulasNew()
        {
            try
            {
                base.RecalcFormulasNew();
                // The four formula and target-field pairs are passed in this order, and Item1 to
                // Item4 are read back in the same order.
                var yields = CalculateExpression(U_YieldFormula, "U_ActualYield", U_ItemFormula, "U_ItemYield", U_CoproductFormula, "U_CoproductYield", U_ScrapFormula, "U_ScrapYield");
                // A non-numeric result aborts with a translated error that carries the result's
                // text; yields stored before the failing one keep their new values.
                if (!yields.Item1.IsNumberValue)
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("FormulaCalculationError", "", yields.Item1.TextValue));
                else
                    FieldDictionary["U_ActualYield"].Value = yields.Item1.NumberValue;

                if (!yields.Item2.IsNumberValue)
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("FormulaCalculationError", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_GANTTChartItems"), yields.Item2.TextValue));
                else
                    FieldDictionary["U_ItemYield"].Value = yields.Item2.NumberValue;

                if (!yields.Item3.IsNumberValue)
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("FormulaCalculationError", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_Coproduct"), yields.Item3.TextValue));
                else
                    FieldDictionary["U_CoproductYield"].Value = yields.Item3.NumberValue;

                if (!yields.Item4.IsNumberValue)
                    throw new Exception(CylaLia.Core.Translations.Translation.GetTranslatedMessage("FormulaCalculationError", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CostedBillOfMaterialsForm_TypeColumnValidValue_Scrap"), yields.Item4.TextValue));
                else
                    FieldDictionary["U_ScrapYield"].Value = yields.Item4.NumberValue;

                // Only reached when all four yields were numeric.
                RecalculateQuantity();
            }
            catch(Exception ex)
            {
                // The bare rethrow keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Within each routing code, filled rows are grouped by item type and base line, and the
        /// component's full quantity is split among a group's rows by U_Ratio.
        /// </summary>
        private void RecalculateQuantity()
        {
            foreach (var rtgCode in RoutingOperationInputOutput.Where(q => (q as ManufacturingOrderRoutingOperationInputOutput).IsRowFilled()).Select(x => x.U_RtgCode).Distinct())
            {
                // The key joins type and base line with "%%", so rows match only when both parts
                // are equal.
                var groups = RoutingOperationInputOutput.Where(q => (q as ManufacturingOrderRoutingOperationInputOutput).IsRowFilled() && q.U_RtgCode == rtgCode).GroupBy(x => $"{x.U_ItemType}%%{x.U_BaseLine}").ToList();
                for (int i = 0; i < groups.Count; i++)
                {
                    var group = groups[i];
                    var count = group.Count();
                    if (count == 0) continue;
                    var gFirst = group.FirstOrDefault();
                    if (gFirst == null) continue;
                    var precision = CylaLia.Core.DI.Tools.ItemUtils.GetQuantity_Precision(Token);
                    // Unknown types or base lines give 0, which makes every row in the group 0.
                    var full = (decimal)GetFullQuantityOfMOComponent(gFirst.U_ItemType.ToString(), gFirst.U_BaseLine);
                    var resultOfDivision = full;
                    var it = 0;
                    // Rows are visited by operation code, so the row with the highest code is the
                    // one that absorbs the remainder.
                    foreach (var subItem in group.OrderBy(x => x.U_RtgOprCode))
                    {
                        it++;
                        var isLast = it == count;
                        // Each share is floored to the quantity precision. For example, with full
                        // 10, three ratios of 1/3 and precision 2, each share is 3.33.
                        var quantity = CylaLia.Core.DI.Tools.ItemUtils.FloorValueToPrecision((decimal)subItem.U_Ratio * full, precision);
                        resultOfDivision -= quantity;
                        // The last row adds whatever is left. In the example that is 10 − 9.99 =
                        // 0.01, giving 3.34, so the group sums to exactly 10.
                        var correctedQuantity = quantity + (isLast ? resultOfDivision : 0m);
                        // Rounding again after the cast to double keeps the stored value at the
                        // precision.
                        subItem.U_Quantity = Math.Round((double)correctedQuantity, precision);
                    }
                }
            }
        }

        /// <summary>
        /// Accepts either a short code or a long name per collection and returns U_Result of the
        /// first row whose U_LineNum equals baseLine; unmatched types or lines fall through to 0.
        /// </summary>
        public double GetFullQuantityOfMOComponent(string itemType, int baseLine)
        {
            try
            {
                var bl = baseLine;
                switch (itemType)
                {
                    case "IT":
                    case "Item":
                        if (Items.Any(x => x.U_LineNum == bl))
                        {
                            return Items.First(x => x.U_LineNum == bl).U_Result;
                        }
                        else
                            break;
                    case "CP":
                    case "Cooproduct":
                        if (Coproducts.Any(x => x.U_LineNum == bl))
                        {
                            return Coproducts.First(x => x.U_LineNum == bl).U_Result;
                        }
                        else
                            break;
                    case "SC":
                    case "Scrap":
                        if (Scraps.Any(x => x.U_LineNum == bl))
                        {
                            return Scraps.First(x => x.U_LineNum == bl).U_Result;
                        }
                        else
                            break;
                    case "PH":
                    case "Phantom":
                        if (Phantoms.Any(x => x.U_LineNum == bl))
                        {
                            return Phantoms.First(x => x.U_LineNum == bl).U_Result;
                        }
                        else
                            break;

                }
                return 0;
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        [Obsolete("Please use GetMorListForSemiProductInternal")]
        public List<IManufacturingOrder> CreateManufacturingOrdersForSemiProductNoAddFromMRP()
        {
            var manufacturingOrderList = new List<IManufacturingOrder>();
            // Recalculating first makes the U_Result values read below current.
            if (RecalcRequired())
                RecalcFormulasNew();

            // This local array shadows the Items property for the rest of the method.
            var Items = this.Items.Where(p => (p as ManufacturingOrderItems).IsRowFilled() &&
                        CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.BillOfMaterialExists(Token, p.U_ItemCode, p.U_Revision, false) &&
                        CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_IDT1", "U_MatPhantom", new String[] { "U_ParentItemCode", "U_Code" }, new object[] { p.U_ItemCode, p.U_Revision }) != "Y").Select(p => new ItemInfo() { ItemCode = p.U_ItemCode, Revision = p.U_Revision, Quantity = (decimal)p.U_Result}).ToArray();

            CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_MrpInSemiCr").Equals("Y", StringComparison.InvariantCultureIgnoreCase);

            // With U_SumSemiFG set to Y, rows with the same item and revision are merged. For
            // example, two rows of item A, revision 1, with quantities 2 and 3 become one row of
            // 5.
            if (CylaLia.Core.DI.Database.QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_CONFIG", "U_SumSemiFG").Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                Items = Items.GroupBy(x => new ItemRevisionKey<string, string>(x.ItemCode, x.Revision)).Select(k => new ItemInfo() { ItemCode = k.Key.ItemCode, Revision = k.Key.Revision, Quantity = k.Sum(w => w.Quantity) }).ToArray();

            PopulateQuantities(ref Items);

            for (int i = 0; i < Items.Length; i++)
            {
                var Item = Items[i];
                // MRP make items are skipped and get no child order.
                if (!CylaLia.Core.DI.Tools.ItemUtils.IsMRPMakeItem(Token, Item.ItemCode))
                {
                    // The child shares this order's data provider and gets its BOM from the item
                    // and revision. It is recalculated before recursion so its own item rows carry
                    // results.
                    var manufacturingOrder = (ManufacturingOrder)CylaLia.ProcessForce.API.Core.Factory.UdoFactoryClass.CreateDocument(Token, CylaLia.ProcessForce.API.Core.ObjectTypes.ManufacturingOrder);
                    manufacturingOrder.DataProvider = DataProvider;
                    manufacturingOrder.U_BOMCode = CylaLia.ProcessForce.API.Tools.ItemUtils.Technology.GetBomCode(Token, Item.ItemCode, Item.Revision);
                    manufacturingOrder.U_Quantity = Item.GetQuantity();
                    if (manufacturingOrder.RecalcRequired())
                        manufacturingOrder.RecalcFormulasNew();
                    manufacturingOrder.Parents.Add(this);
                    manufacturingOrder.U_SchedulingMtd = U_SchedulingMtd;
                    manufacturingOrder.Create = true;
                    // Level is one deeper than the parent's, so it counts depth in the tree.
                    manufacturingOrder.Level = Level + 1;
                    manufacturingOrderList.Add(manufacturingOrder);
                    // The recursion adds the child's descendants right after it, giving a
                    // depth-first order.
                    manufacturingOrderList.AddRange(manufacturingOrder.CreateManufacturingOrdersForSemiProductNoAddFromMRP());
                }
            }
            // Orders are only built and flagged for creation here; none are added.
            return manufacturingOrderList;
        }
    }
}
