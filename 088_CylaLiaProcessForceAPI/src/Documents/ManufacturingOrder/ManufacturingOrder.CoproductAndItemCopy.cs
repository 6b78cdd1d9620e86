/*
 * Copies bill-of-materials data into a manufacturing order: co-product rows are filled field by
 * field with new sequence numbers and rewritten formulas, and item lists are walked in sequence
 * order, with phantom items expanded into their own sub-BOMs. ExplodeItem expands a single order
 * item in place: it resets the _items, _coproducts and _scraps lists and seeds the phantom and
 * operation counters before handing off to CopyBillOfMaterialsChildsData. Level 1 means the top
 * bill of materials and any higher level means phantom content. The previous*SequenceNumber fields
 * carry numbering from one copied row to the next.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.ProcessForce.API.Core;
using SAPbobsCOM;
using CylaLia.ProcessForce.Scheduling.Task;
using System.Linq;
using CylaLia.ProcessForce.API.Tools.MRP.Data;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core;
using PostSharp.Patterns.Diagnostics;
using PostSharp.Aspects;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder, IUIManufacturingOrder, IManufacturingOrderTask
    {
        /// <summary>
        /// Used only by ExplodeItem to log the failing item code before rethrowing.
        /// </summary>
        private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        #region HelperMethods
        #region CopyItems

        #region CoProducts

        private void CopyCoproduct(IBillOfMaterialCoProducts coproduct, ref int level, double quantity, double yield, string guid, double level2Factor)
        {
            ((ManufacturingOrderCoproducts)Coproducts).RaiseEvents = false;
            // Stays 0 at level 1; at phantom levels it takes U_LineNum of the last filled phantom
            // row and ends up in U_BaseWIPLineNum.
            var operationSequece = 0;
            if (level > 1)
            {
                // The new sequence is the previous one plus 10 (previous 20 gives 30), and it is
                // stored back so the next co-product continues from it. The formula is rewritten
                // from the BOM row's old sequence to the new one.
                var nextNumber = GetCoproductsSequenceNumber();
                Coproducts.U_Sequence = nextNumber;
                Coproducts.U_Formula = FixFormulaSequenceEx(coproduct.U_Formula, coproduct.U_Sequence, nextNumber);
                previousCoproductsSequenceNumber = nextNumber;
                var maxOperationSequece =
                    Phantoms.LastOrDefault(p => p.IsRowFilled());
                if (maxOperationSequece != null)
                {
                    operationSequece = maxOperationSequece.U_LineNum;
                }
            }
            else
            {
                var nextNumber = GetCoproductsSequenceNumber();
                Coproducts.U_Sequence = nextNumber;
                Coproducts.U_Formula = FixFormulaSequenceEx(coproduct.U_Formula, coproduct.U_Sequence, nextNumber);
                previousCoproductsSequenceNumber = nextNumber;
            }

            // At level 2 with factor 2.5, the formula "U_Quantity() * U_Factor()" becomes
            // "U_Quantity() * U_Factor() * 2.5 ". This step is skipped at level 1, when the factor
            // is exactly 1, or when the formula has no U_Factor() call.
            var needReplaceFactorInFormula = NeedReplaceFactorInFormula(level, level2Factor, Coproducts.U_Formula,
                out var replacement);

            if (needReplaceFactorInFormula)
            {
                var fix = Coproducts.U_Formula.Replace("U_Factor()", replacement);
                Coproducts.U_Formula = fix;
            }

            (Coproducts as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_ItemCode", coproduct.U_ItemCode);
            (Coproducts as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_WhsCode", coproduct.U_WhsCode);
            (Coproducts as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_Revision", coproduct.U_Revision);
            // An unknown or deleted item/revision (no item name found) aborts the copy with a
            // UDOException naming the item and its source row.
            var iteminfo = DataProvider.GetItemRevInformation(coproduct.U_ItemCode, coproduct.U_Revision);
            if (iteminfo.ItemName == null)
            {
                throw new UDOException(string.Format("Item {0} does not exist or is deleted\r\nCoProducts-{1}",
                    coproduct.U_ItemCode, coproduct.LineId), UDOCode);
            }
            Coproducts.U_Description = iteminfo.ItemName;
            // Price and cost lookups are skipped when only MRP-relevant properties are being
            // loaded.
            if (!IsLoadOnlyNeededForMRPProperites)
                Coproducts.U_Price = ItemUtils.Costing.GetReceiptPriceEx(Token, coproduct.U_ItemCode, coproduct.U_WhsCode, coproduct.U_Revision);
            Coproducts.U_Factor = coproduct.U_Factor;
            Coproducts.U_FactorDescription = coproduct.U_FactorDescription;
            // The BOM quantity is scaled by the quantity passed in; for example, 2 per BOM with
            // quantity 5 gives 10.
            Coproducts.U_Quantity = coproduct.U_Quantity * quantity;
            Coproducts.U_InventoryUoM = iteminfo.InventoryUoM;
            Coproducts.U_IssueType = coproduct.U_IssueType;
            Coproducts.U_Remarks = coproduct.U_Remarks;
            Coproducts.U_BaseLine = coproduct.U_LineNum;
            ((ManufacturingOrderCoproducts)Coproducts).RevisionName = iteminfo.RevisionName;
            Coproducts.U_OcrCode = coproduct.U_OcrCode;
            Coproducts.U_OcrCode2 = coproduct.U_OcrCode2;
            Coproducts.U_OcrCode3 = coproduct.U_OcrCode3;
            Coproducts.U_OcrCode4 = coproduct.U_OcrCode4;
            Coproducts.U_OcrCode5 = coproduct.U_OcrCode5;
            Coproducts.U_Project = coproduct.U_Project;
            Coproducts.U_Yield = coproduct.U_Yield;
            // A user-defined field is copied only when both sides report the same value type and
            // the source value is non-null and non-empty. Any exception, such as a field missing
            // on the order row, is swallowed so that field is just left unset.
            foreach (var un in coproduct.UDFItems.getUDFNames())
            {
                try
                {
                    if (Coproducts.UDFItems.Item(un).GetValueType() ==
                        coproduct.UDFItems.Item(un).GetValueType() &&
                        coproduct.UDFItems.Item(un).Value != null &&
                        !string.IsNullOrEmpty(coproduct.UDFItems.Item(un).Value.ToString()))
                    {
                        Coproducts.UDFItems.Item(un).Value = coproduct.UDFItems.Item(un).Value;
                    }
                }
                catch
                {
                }
            }

            // The origin tells direct BOM rows from phantom rows. Phantom rows also record their
            // base WIP line and the code of the bill of materials that owns the source row.
            if (level == 1)
            {
                Coproducts.U_Origin = ItemOriginType.BOM;
            }
            else if (level > 1)
            {
                Coproducts.U_Origin = ItemOriginType.Phantom;
                Coproducts.U_BaseWIPLineNum = operationSequece;
                ((ManufacturingOrderCoproducts)Coproducts).PhantomBOMCode = (((ChildBeans)coproduct).BaseUdo as BillOfMaterial).Code;
            }
            if (!IsLoadOnlyNeededForMRPProperites)
            {
                var costResult =
                    GetItemCostEx(Coproducts.U_ItemCode, Coproducts.U_WhsCode,
                        Coproducts.U_Revision);
                Coproducts.U_FixedCost = costResult.Item1;
                Coproducts.U_VariableCost = costResult.Item2;
                Coproducts.U_ItemCost = costResult.Item3;
                Coproducts.U_ItemResources = costResult.Item4;
                // The four cost parts are converted to decimal before adding, so the total is
                // computed in decimal arithmetic and then turned back into a double.
                Coproducts.U_CostTotal = (double)((decimal)Coproducts.U_ItemCost + (decimal)Coproducts.U_ItemResources +
                                         (decimal)Coproducts.U_FixedCost + (decimal)Coproducts.U_VariableCost);
            }

            // Stores the new row together with its formula and sequence before copying and its new
            // sequence, and appends the record to _coproducts.
            var itemData = new ItemData
            {
                Guid = guid,
                Type = "CoProducts",
                Level = level,
                ChildBean = Coproducts as ChildBeans
            };
            if (needReplaceFactorInFormula)
            {

                // FormulaBefore gets the same factor rewrite as the row but keeps the source
                // sequence references.
                var fix = coproduct.U_Formula.Replace("U_Factor()", replacement);
                itemData.FormulaBefore = fix;
            }
            else
            {
                itemData.FormulaBefore = coproduct.U_Formula;
            }

            itemData.SequenceBefore = coproduct.U_Sequence;
            itemData.SequenceAfter = Coproducts.U_Sequence;
            _coproducts.Add(itemData);
            ((ManufacturingOrderCoproducts)Coproducts).RaiseEvents = true;
            Coproducts.Add();
        }

        /// <summary>
        /// Only computes the next number and does not store it; the caller updates
        /// previousCoproductsSequenceNumber.
        /// </summary>
        private int GetCoproductsSequenceNumber()
        {
            return previousCoproductsSequenceNumber + 10;
        }

        #endregion

        internal void ExplodeItem(ManufacturingOrderItems row)
        {
            try
            {
                // An item that has no bill of materials gets only a phantom row (see the else
                // branch) and nothing below it.
                var bomCode = ItemUtils.Technology.GetBomCode(Token, row.U_ItemCode, row.U_Revision);
                if (!string.IsNullOrEmpty(bomCode))
                {
                    // Phantom numbering continues from the highest sequence among filled phantom
                    // rows; a maximum of 0 is raised to 10.
                    if (Phantoms.Any(p => ((ManufacturingOrderPhantoms)p).IsRowFilled()))
                    {
                        var lastphantom =
                            Phantoms.Where(p => ((ManufacturingOrderPhantoms)p).IsRowFilled())
                                .Max(p => p.U_Sequence);
                        if (lastphantom == 0)
                            lastphantom = 10;
                        previousPhantomsSequenceNumber = lastphantom;
                    }

                    var billOfMaterials = GetBillOfMaterialsByCode(Token, bomCode);

                    // The tracking lists are rebuilt for each explosion, so the records describe
                    // only this item's expansion.
                    _items = new List<ItemData>();

                    routingOperationCode =
                        RoutingOperations.Max(p => p.U_RtgOprCode);

                    previousOperationsSequenceNumber =
                        RoutingOperations.Max(p => p.U_OprSequence);

                    _coproducts = new List<ItemData>();
                    _scraps = new List<ItemData>();

                    // Starts at 2 because the expanded row's content is treated as phantom
                    // content, not as a top-level BOM.
                    var level = 2;

                    var quantity = row.U_Quantity;

                    AddPhantomOnPhantomBillOfMaterials(row);
                    CopyBillOfMaterialsChildsData(billOfMaterials, ref level, quantity, row.U_Yield, false, billOfMaterials.U_Factor);
                    // Formulas are recalculated before the yield formula is evaluated, so the
                    // yield can use the updated values.
                    if (RecalcRequired())
                    {
                        RecalcFormulasNew();
                    }

                    if (!string.IsNullOrEmpty(U_YieldFormula))
                    {
                        U_ActualYield = CalculateExpression(U_YieldFormula);
                    }
                }
                else
                {
                    AddPhantomOnPhantomBillOfMaterials(row);
                }
            }
            catch (Exception ex)
            {
                // Logs the item code and then rethrows with the original stack.
                _log.Warn("ItemCode: " + row.U_ItemCode, ex);
                throw;
            }
        }
        /// <summary>
        /// Need add multiply formula when Bill od Material has factor diffrent than 1
        /// </summary>
        private bool NeedReplaceFactorInFormula(int level, double factor, string fomula, out string replacement)
        {
            replacement = string.Empty;
            // Returns true only when level > 1, the factor is not 1 and the formula contains
            // U_Factor(). The replacement is built whenever the first two conditions hold, and it
            // uses the invariant culture so the decimal point is always '.'.
            if (level > 1 && factor != 1)
            {
                replacement = string.Format("U_Factor() * {0} ", factor.ToString(System.Globalization.CultureInfo.InvariantCulture));
                if (fomula.Contains("U_Factor()"))
                    return true;
            }
            return false;
        }
        private void CopyItems(IBillOfMaterial billOfMaterials, ref int level, double quantity, double yield, string guid, double level2Factor)
        {
            var bomCode = billOfMaterials.Code;
            // Items are processed in ascending U_Sequence over a snapshot array.
            foreach (var item in billOfMaterials.Items
                .OrderBy(p => p.U_Sequence)
                .ToArray())
            {
                // Rows with an empty item code are skipped.
                if (IsEmpty(item.U_ItemCode) == false)
                {
                    var itemCode = item.U_ItemCode;
                    if (IsItemPhantomBillOfMaterials(item))
                    {
                        var subbomCode = ItemUtils.Technology.GetBomCode(Token, itemCode, item.U_Revision);
                        if (!string.IsNullOrEmpty(subbomCode))
                        {
                            var subbillOfMaterials = GetBillOfMaterialsByCode(Token, subbomCode);

                            // Holds the sub-BOM object while its parent is changed for a moment
                            // and its children are copied.
                            lock (subbillOfMaterials)
                            {
                                AddPhantomOnPhantomBillOfMaterials(item);


                                // The parent BOM's quantity is set to the incoming quantity (and
                                // its factor to 1 at level 1), and formulas are recalculated so
                                // the phantom item's U_Result gives its scaled quantity. The old
                                // values are then restored and recalculated, which leaves the
                                // source BOM as it was. For example, quantity 4 might make
                                // U_Result 8, so the sub-BOM is copied for 8.
                                var oldQuantity = billOfMaterials.U_Quantity;
                                var oldFactor = billOfMaterials.U_Factor;

                                billOfMaterials.U_Quantity = quantity;
                                if (level == 1)
                                    billOfMaterials.U_Factor = 1;
                                billOfMaterials.U_Quantity = quantity;
                                if (billOfMaterials.RecalcRequired())
                                    billOfMaterials.RecalcFormulasNew();

                                var newQuantity = item.U_Result;

                                billOfMaterials.U_Quantity = oldQuantity;
                                if (level == 1)
                                    billOfMaterials.U_Factor = oldFactor;
                                if (billOfMaterials.RecalcRequired())
                                    billOfMaterials.RecalcFormulasNew();

                                // Sub-BOM children are copied with factor 1 and the phantom flag
                                // set.
                                CopyBillOfMaterialsChildsData(subbillOfMaterials, ref level, newQuantity, item.U_Yield, true, 1);

                            }
                            // Level is passed by reference into the sub-BOM copy and reduced by
                            // one afterwards, before the next sibling is handled.
                            level--;
                        }
                        else
                        {
                            // A phantom item that has no bill of materials still gets its phantom
                            // row but no children.
                            AddPhantomOnPhantomBillOfMaterials(item);
                        }
                    }
                    else
                    {
                        // Ordinary items go to CopyItem with this BOM's code, the current level
                        // and the level-2 factor.
                        CopyItem(item, bomCode, ref level, quantity, yield, guid, level2Factor);
                    }
                }

            }
        }
        #endregion



        #endregion
    }
}
