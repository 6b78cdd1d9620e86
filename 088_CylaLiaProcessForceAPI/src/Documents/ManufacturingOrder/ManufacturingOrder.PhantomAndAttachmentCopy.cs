/*
 * Copies bill-of-materials data into the manufacturing order: phantom lines, scrap lines,
 * attachments and the default routing. It also rewrites formula references so that copied formulas
 * point at the lines' new sequence numbers. RewireFormulas finds references through ParseFormula
 * and maps each line's SequenceBefore to its SequenceAfter. Phantom numbering relies on the shared
 * previousPhantomsSequenceNumber field, which each CopyPhantom call reads and then advances, so
 * the numbers follow the order of the calls. The level argument separates the top bill of
 * materials (1) from nested ones (greater than 1).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using CylaLia.Core;
using CylaLia.Core.DI;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.ManufacturingOrder;
using CylaLia.ProcessForce.API.Documents._Production_Planing_._Manufacturing_Order_.ManufacturingOrder.Exception;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Exceptions;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.Scheduling.Task;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder
{
    internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
    {
        /// <summary>
        /// Type chooses which list has its formulas rewritten, and any value other than "Items" or
        /// "CoProducts" selects scraps. The references inside a formula can point into any of the
        /// three lists, which is why all three are passed in.
        /// </summary>
        private void RewireFormulas(IEnumerable<ItemData> items, IEnumerable<ItemData> coproducts, IEnumerable<ItemData> scraps, string Type)
        {
            // Builds a reference such as masterData.name(sequence), used both to find the original
            // text and to write the replacement with the new sequence.
            var sFormula = "{0}.{1}({2})";
            IEnumerable<ItemData> source;
            switch (Type)
            {
                case "Items":
                    source = items;
                    break;
                case "CoProducts":
                    source = coproducts;
                    break;
                default:
                    source = scraps;
                    break;
            }

            foreach (var i in source)
            {
                try
                {
                    // Keyed by the original reference text, so a reference that appears several
                    // times in one formula is resolved only once; each value holds the placeholder
                    // and the final text.
                    Dictionary<string, Tuple<string, string>> dictionary = new Dictionary<string, Tuple<string, string>>();
                    var formula = i.FormulaBefore;
                    foreach (Match x in ParseFormula(formula))
                    {
                        var g = x.Groups;
                        var masterData = g["masterData"].Value;
                        var items2 = g["Items"].Value;
                        var sequenceNumber = g["Sequence"].Value;
                        // A sequence that is not a number makes int.Parse throw, and the catch
                        // below rethrows it with the line's details.
                        var positionValue = int.Parse(sequenceNumber);
                        var toReplace = string.Format(sFormula, masterData, items2, sequenceNumber);
                        // References with sequence "0" are left as they are.
                        if (!dictionary.ContainsKey(toReplace) && sequenceNumber != "0")
                        {
                            var items1 = items;
                            // Any masterData other than "CoProducts" or "Scraps" is looked up
                            // among the items.
                            switch (masterData)
                            {
                                case "CoProducts":
                                    items1 = coproducts;
                                    break;
                                case "Scraps":
                                    items1 = scraps;
                                    break;
                            }
                            // If no line had the referenced old sequence, the formula cannot be
                            // rewired and the whole rewrite fails.
                            var posDef = items1.FirstOrDefault(p => p.SequenceBefore == positionValue);
                            if (posDef == null)
                            {
                                throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_FormulaSequenceDontExists"), positionValue, items2, masterData));
                            }

                            var replaceWith = string.Format(sFormula, masterData, items2, posDef.SequenceAfter);
                            var g1 = Guid.NewGuid().ToString();
                            formula = formula.Replace(toReplace, g1);
                            dictionary.Add(toReplace, new Tuple<string, string>(g1, replaceWith));
                        }
                    }

                    // Second phase: every placeholder is swapped for its final reference, so each
                    // reference is rewritten exactly once.
                    foreach (var z in dictionary)
                    {
                        formula = formula.Replace(z.Value.Item1, z.Value.Item2);
                    }

                    // The rewired formula is written straight into the child line's U_Formula
                    // field.
                    i.ChildBean.FieldDictionary["U_Formula"].Value = formula;
                }
                catch (Exception E)
                {
                    // Rebuilds the error with the failing line's item code, revision and sequence,
                    // followed by the order's own item code and revision. Only "Items",
                    // "CoProducts" and "Scraps" fill these values.
                    var msg = string.Empty;
                    var itemCode = string.Empty;
                    var rev = string.Empty;
                    var seq = 0;
                    switch (Type)
                    {
                        case "Items":
                            msg = Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderRewriteFromulaExceptionForItem");
                            var item = i.ChildBean as IManufacturingOrderItems;
                            itemCode = item.U_ItemCode;
                            rev = item.U_Revision;
                            seq = item.U_Sequence;
                            break;
                        case "CoProducts":
                            msg = Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderRewriteFromulaExceptionForCoproduct");
                            var c = i.ChildBean as IManufacturingOrderCoproducts;
                            itemCode = c.U_ItemCode;
                            rev = c.U_Revision;
                            seq = c.U_Sequence;
                            break;
                        case "Scraps":
                            msg = Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderRewriteFromulaExceptionForScrap");
                            var s = i.ChildBean as IManufacturingOrderScraps;
                            itemCode = s.U_ItemCode;
                            rev = s.U_Revision;
                            seq = s.U_Sequence;
                            break;
                    }

                    // The inner exception's message is appended, so the specific cause, such as a
                    // missing sequence, stays visible.
                    throw new Exception(string.Format(msg, itemCode, rev, seq.ToString(), U_ItemCode, U_Revision) + string.Format(" {0}", E.Message));
                }
            }
        }

        /// <summary>
        /// The named groups masterData, Items and Sequence in RegexChilds are the ones
        /// RewireFormulas reads.
        /// </summary>
        private MatchCollection ParseFormula(string formula)
        {
            return Regex.Matches(formula, RegexChilds);
        }

        /// <summary>
        /// Level 1 sets the order's own routing code. Deeper levels instead copy that routing's
        /// operations into the order.
        /// </summary>
        private void SetActiveRouting(IBillOfMaterial billOfMaterials, ref int level)
        {
            var routing = billOfMaterials.Routings
                .Where(p => p.U_IsDefault == "Y")
                .Select(p => p.U_RtgCode);
            // The query is deferred, so Count and First each enumerate it. When several routings
            // are flagged as default, only the first is used.
            if (routing.Count() > 0)
            {
                QueryManager qManager = new QueryManager();
                qManager.SimpleTableName = "@CT_PF_ORTG";
                qManager.SetSimpleResultFields("U_Active");
                qManager.SetSimpleWhereFields("U_RtgCode");
                string isActive = string.Empty;
                // Reads U_Active for the routing from @CT_PF_ORTG, and the using block disposes
                // the recordset.
                using (CTRecordset rc = qManager.ExecuteSimpleParameters(Token, routing.First()))
                {
                    isActive = rc.Fields.Item("U_Active").Value;
                }

                // "Y" applies the routing and "N" throws; any other value does neither.
                if (isActive.Trim() == "Y")
                {
                    if (level == 1)
                    {
                        this.U_RtgCode = routing.First();
                    }
                    else if (level > 1)
                    {
                        CopyRoutingOperationsChild(billOfMaterials, routing.First());
                    }
                }
                else if (isActive.Trim() == "N")
                {
                    throw new RoutingNotActiveException(Translation.GetTranslatedMessage("CT_PF_ManufacturingOrderCopyBillOfMaterialsRoutingNotActive"));
                }
            }
        }

        /// <summary>
        /// Phantoms are copied in ascending U_Sequence. Because each copied line takes the next
        /// counter value, the new numbering keeps the source order. Lines with an empty item code
        /// are skipped and use no number.
        /// </summary>
        private void CopyPhantoms(IBillOfMaterial billOfMaterials, ref int level, string guid)
        {
            foreach (IBillOfMaterialPhantoms phantom in billOfMaterials.Phantoms.OrderBy(p => p.U_Sequence))
            {
                if (!this.IsEmpty(phantom.U_ItemCode))
                {
                    CopyPhantom(phantom, ref level, guid);
                }
            }
        }

        /// <summary>
        /// Copies only attachment lines that have both a file name and a path.
        /// </summary>
        private void CopyAttachments(IBillOfMaterial bom)
        {
            for (int i = 0; i < bom.Attachments.Count; i++)
            {
                bom.Attachments.SetCurrentLine(i);
                if (!string.IsNullOrEmpty(bom.Attachments.U_AttFileName) &&
                    !string.IsNullOrEmpty(bom.Attachments.U_AttPath))
                {
                    // Fills the order's last attachment line before calling Add.
                    this.Attachments.SetCurrentLine(this.Attachments.Count - 1);
                    this.Attachments.U_AttDate = bom.Attachments.U_AttDate;
                    this.Attachments.U_AttFileName = bom.Attachments.U_AttFileName;
                    this.Attachments.U_AttPath = bom.Attachments.U_AttPath;
                    this.Attachments.U_FullPath = bom.Attachments.U_FullPath;
                    this.Attachments.Add();
                }
            }
        }

        private void CopyPhantom(IBillOfMaterialPhantoms phantom, ref int level, string guid)
        {
            (Phantoms as ManufacturingOrderPhantoms).RaiseEvents = false;
            // Both branches take the next sequence and store it back in the counter.
            // FixFormulaSequence adjusts the phantom's formula to that new number.
            if (level > 1)
            {
                int num = GetPhantomsSequenceNumber();
                Phantoms.U_Sequence = num;
                Phantoms.U_Formula = FixFormulaSequence(phantom.U_Formula, num);
                Phantoms.U_Revision = phantom.U_Revision;
                previousPhantomsSequenceNumber = num;

            }
            else
            {
                int sequenceNumber = GetPhantomsSequenceNumber();
                Phantoms.U_Sequence = sequenceNumber;
                Phantoms.U_Formula = FixFormulaSequence(phantom.U_Formula, sequenceNumber);
                Phantoms.U_Revision = phantom.U_Revision;
                previousPhantomsSequenceNumber = sequenceNumber;

            }

            (Phantoms as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_ItemCode", phantom.U_ItemCode);
            Phantoms.U_Description = phantom.U_Description;
            Phantoms.U_Factor = phantom.U_Factor;
            Phantoms.U_FactorDescription = phantom.U_FactorDescription;
            Phantoms.U_Quantity = phantom.U_Quantity;
            Phantoms.U_Remarks = phantom.U_Remarks;
            Phantoms.U_BaseLine = phantom.U_LineNum;
            // The inventory unit of measure is looked up from the item code, not copied from the
            // source line.
            Phantoms.U_InventoryUoM = this.GetItemInventoryOfMeasure(phantom.U_ItemCode);

            (Phantoms as ManufacturingOrderPhantoms).RevisionName = Tools.ItemUtils.ItemDetails.GetRevisionName(this.Token, Phantoms.U_ItemCode, Phantoms.U_Revision);

            // User-defined fields are copied by name, only when both sides have the same value
            // type and the source value is neither null nor empty. An error on one field is
            // swallowed so the rest still copy.
            foreach (var udfName in phantom.UDFItems.getUDFNames())
            {
                try
                {
                    if (Phantoms.UDFItems.Item(udfName).GetValueType() == phantom.UDFItems.Item(udfName).GetValueType()
                        && (phantom.UDFItems.Item(udfName).Value != null) && !string.IsNullOrEmpty(phantom.UDFItems.Item(udfName).Value.ToString()))
                        Phantoms.UDFItems.Item(udfName).Value = phantom.UDFItems.Item(udfName).Value;
                }
                catch
                {
                }
            }

            // The origin is BOM at level 1 and Phantom at deeper levels; a level below 1 leaves it
            // unset.
            if (level == 1)
            {
                Phantoms.U_Origin = ItemOriginType.BOM;
            }
            else if (level > 1)
            {
                Phantoms.U_Origin = ItemOriginType.Phantom;
            }

            // Add commits the filled line, and only afterwards are events turned back on, so the
            // field assignments above run without event handling.
            this.Phantoms.Add();
            (Phantoms as ManufacturingOrderPhantoms).RaiseEvents = true;
        }

        /// <summary>
        /// Only computes the next number, 10 above the last one, for example 30 after 20. The
        /// caller must store it in previousPhantomsSequenceNumber for the following call to
        /// advance.
        /// </summary>
        private int GetPhantomsSequenceNumber()
        {
            return previousPhantomsSequenceNumber + 10;
        }

        /// <summary>
        /// Works like CopyPhantoms for scraps, skipping empty item codes. It passes quantity,
        /// yield, guid and level2Factor unchanged to CopyScrap.
        /// </summary>
        private void CopyScraps(IBillOfMaterial billOfMaterials, ref int level, double quantity, double yield, string guid, double level2Factor)
        {
            foreach (IBillOfMaterialScraps scrap in billOfMaterials.Scraps.OrderBy(p => p.U_Sequence))
            {
                if (!IsEmpty(scrap.U_ItemCode))
                {
                    CopyScrap(scrap, ref level, quantity, yield, guid, level2Factor);
                }
            }
        }
    }
}
