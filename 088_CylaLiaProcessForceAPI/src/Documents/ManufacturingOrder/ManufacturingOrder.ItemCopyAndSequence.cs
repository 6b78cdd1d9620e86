/*
 * Builds manufacturing order component and phantom lines from bill of materials data, and checks
 * bin codes and backflush rules on the lines. CopyItem fills one row of Items, gives it the next
 * sequence number from the shared previousItemsSequenceNumber counter, rewrites formula references
 * from the source sequence to the new one, and logs a before/after snapshot in _items. The
 * AddPhantomOnPhantomBillOfMaterials overloads fill Phantoms the same way, using their own
 * sequence counter. Since both counters are fields, lines are numbered in the order these methods
 * are called. The validation methods throw an exception with a translated message on the first
 * line that breaks a rule.
 */
using System;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents;
using CylaLia.ProcessForce.API.Documents.BillOfMaterials;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.Core.DI.Attributes;
using CylaLia.ProcessForce.API.Tools;
using CylaLia.Core.Translations;
using System.Data.SqlClient;
using static CylaLia.ProcessForce.API.Tools.ItemUtils;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.Scheduling.Task;
using CylaLia.ProcessForce.API.Tools.MRP.Obj;
using CylaLia.ProcessForce.API.Tools.MRP;
namespace CylaLia.ProcessForce.API.Documents.ManufacturingOrder;

internal partial class ManufacturingOrder : ExtendedUDO, IManufacturingOrder
{
    void CopyItem(IBillOfMaterialItems item, string bomCode, ref int level, double quantity, double @yield, string guid, double level2Factor)
    {
        (Items as ManufacturingOrderItems).RaiseEvents = false;
        Items.SetCurrentLine(Items.Count - 1);

        // If the last row already holds data, a blank row is appended first, so the copy never
        // overwrites an existing line.
        if ((Items as ManufacturingOrderItems).IsRowFilled())
            Items.Add();

        int phantomBaseLine = 0;

        // Levels above 1 are components expanded from a phantom bill of materials, so they also
        // take the line number of the phantom row they belong to.
        if (level > 1)
        {
            var sequence = GetItemsSequenceNumber();
            Items.U_Sequence = sequence;

            // For example, with previous sequence 20 the row gets 30, and a source formula
            // "U_Quantity(10)*2" from sequence 10 becomes "U_Quantity(30)*2".
            Items.U_Formula = FixFormulaSequenceEx(item.U_Formula, item.U_Sequence, sequence);

            previousItemsSequenceNumber = sequence;

            // This takes the last filled phantom row. If there is none, phantomBaseLine stays 0.
            var phantom = Phantoms.LastOrDefault(p => p.IsRowFilled());
            if (phantom != null)
                phantomBaseLine = phantom.U_LineNum;
        }
        else
        {
            var sequence = GetItemsSequenceNumber();
            previousItemsSequenceNumber = sequence;
            Items.U_Sequence = sequence;
            Items.U_Formula = FixFormulaSequenceEx(item.U_Formula, item.U_Sequence, sequence);
        }

        // When this returns true, each literal "U_Factor()" in the renumbered formula is replaced
        // by sequenceAddition. The same replacement is made on the source formula kept as
        // FormulaBefore.
        bool shouldAdjustFormula = NeedReplaceFactorInFormula(level, level2Factor, Items.U_Formula, out string sequenceAddition);

        if (shouldAdjustFormula)
        {
            var newFormula = Items.U_Formula.Replace("U_Factor()", sequenceAddition);
            Items.U_Formula = newFormula;
        }

        var itemRevInformaion = DataProvider.GetItemRevInformation(item.U_ItemCode, item.U_Revision);

        var pItems = Items as ManufacturingOrderItems;
        pItems.U_BOMBaseCode = bomCode;
        (Items as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_ItemCode", item.U_ItemCode);
        Items.U_Description = itemRevInformaion.ItemName;
        (Items as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_WhsCode", item.U_WhsCode);
        (Items as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_Revision", item.U_Revision);
        (Items as ManufacturingOrderItems).RevisionName = itemRevInformaion.RevisionName;
        Items.U_Factor = item.U_Factor;
        Items.U_FactorDescription = item.U_FactorDescription;
        // The bill of materials quantity is scaled by the requested quantity, for example 2 per
        // unit × 5 = 10.
        Items.U_Quantity = item.U_Quantity * quantity;
        Items.U_ScrapPercentage = item.U_ScrapPercentage;
        Items.U_SubRecepitItem = item.U_SubRecepitItem;

        Items.U_Yield = item.U_Yield;

        // Costs are looked up only when the order is not being loaded just for MRP properties.
        if (IsLoadOnlyNeededForMRPProperites == false)
        {
            var costs = GetItemCostEx(Items.U_ItemCode, Items.U_WhsCode, Items.U_Revision);
            pItems.U_FixedCost = costs.Item1;
            pItems.U_VariableCost = costs.Item2;
            pItems.U_ItemCost = costs.Item3;
            pItems.U_ItemResources = costs.Item4;
            // The four costs are summed as decimal before converting back, so 0.1 + 0.2 gives
            // exactly 0.3 instead of the double result 0.30000000000000004.
            pItems.U_CostTotal = (double)((decimal)pItems.U_ItemCost + (decimal)pItems.U_ItemResources + (decimal)pItems.U_FixedCost + (decimal)pItems.U_VariableCost);
        }

        Items.U_InventoryUoM = itemRevInformaion.InventoryUoM;
        Items.U_Type = itemRevInformaion.ProcrmMthd;
        Items.U_IssueType = item.U_IssueType;
        Items.U_Remarks = item.U_Remarks;
        Items.U_BaseLine = item.U_LineNum;
        Items.U_OcrCode = item.U_OcrCode;
        Items.U_OcrCode2 = item.U_OcrCode2;
        Items.U_OcrCode3 = item.U_OcrCode3;
        Items.U_OcrCode4 = item.U_OcrCode4;
        Items.U_OcrCode5 = item.U_OcrCode5;
        Items.U_Project = item.U_Project;
        Items.U_BinCode = item.U_BinCode;
        Items.U_AcptLowerQty = itemRevInformaion.AcpLoverQty ? YesNoType.Yes : YesNoType.No;
        (Items as ManufacturingOrderItems).U_ResidualQty = 0;
        // Only user-defined fields present on both rows are copied. A value is copied only when
        // the types match and it is non-null and non-empty. An exception on one field is
        // swallowed, so the remaining fields are still copied.
        var itemUserDefinedFields = Items.UDFItems.getUDFNames();
        foreach (var udf in item.UDFItems.getUDFNames().Where(p => itemUserDefinedFields.Contains(p)))
        {
            try
            {
                if (Items.UDFItems.Item(udf).GetValueType()==item.UDFItems.Item(udf).GetValueType()
                    &&  item.UDFItems.Item(udf).Value != null
                    && !string.IsNullOrEmpty(item.UDFItems.Item(udf).Value.ToString()))
                    Items.UDFItems.Item(udf).Value = item.UDFItems.Item(udf).Value;
            }
            catch
            {
            }     
        }

        // Level 1 rows come straight from the bill of materials. Deeper rows are marked as phantom
        // and linked to the phantom row through its line number. For level 0 or below, the origin
        // is left unchanged.
        if (level == 1)
            Items.U_Origin = ItemOriginType.BOM;
        else if (level > 1)
        {
            Items.U_Origin = ItemOriginType.Phantom;
            Items.U_BaseWIPLineNum = phantomBaseLine;
            pItems.PhantomBOMCode = bomCode;
        }

        ItemData information = new ItemData();
        information.Guid = guid;
        information.Type = "Items";
        information.Level = level;
        information.ChildBean = Items as ChildBeans;

        if (shouldAdjustFormula)
        {
            var newFormula = item.U_Formula.Replace("U_Factor()", sequenceAddition);
            information.FormulaBefore = newFormula;
        }
        else
            information.FormulaBefore = item.U_Formula;
        information.SequenceBefore = item.U_Sequence;

        information.SequenceAfter = Items.U_Sequence;
        _items.Add(information);

        // A trailing blank row is appended after the filled one.
        if ((Items as ManufacturingOrderItems).IsRowFilled())
            Items.Add();

        (Items as ManufacturingOrderItems).RaiseEvents = true;
    }

    Tuple<double, double, double, double> GetItemCostEx(string itemCode, string whsCode, string revision)
        => DataProvider.GetItemCostEx(itemCode, whsCode, revision);

    void CheckItemsBinCodes()
    {
        foreach (var item in Items)
        {
            if (!string.IsNullOrEmpty(item.U_BinCode))
            {
                // A bin cannot be set on a line whose issue type is "M", compared
                // case-insensitively.
                if (item.U_IssueType.Equals("M", StringComparison.InvariantCultureIgnoreCase))
                {
                    throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_CannotSetBinWithManual"),
                        item.U_ItemCode, CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, item.U_ItemCode)));
                }

                // The warehouse and bin pair must exist in OBIN. If no row matches, the line is
                // rejected.
                QueryManager binCodeExists = new QueryManager();
                binCodeExists.SimpleTableName = "OBIN";
                binCodeExists.SetSimpleResultFields("AbsEntry");
                binCodeExists.SetSimpleWhereFields("WhsCode", "BinCode");
                using (var rs = binCodeExists.ExecuteSimpleParameters(Token, item.U_WhsCode, item.U_BinCode))
                {
                    if (rs.RecordCount < 1)
                    {
                        throw new Exception(string.Format(Translation.GetTranslatedMessage("CT_PF_BinIsNotInWhs"),
                            item.U_BinCode, item.U_WhsCode, item.U_ItemCode, CylaLia.Core.DI.Tools.ItemUtils.GetItemName(Token, item.U_ItemCode)));
                    }
                }
            }
        }
    }
    string GetItemInventoryOfMeasure(string itemCode)
        => CylaLia.Core.DI.Tools.ItemUtils.GetItemUnitOfMesure(Token, itemCode);

    /// <summary>
    /// Every U_name(digits) reference is replaced with the one given number. For example, with 30,
    /// "U_Qty(10)+U_Scrap(20)" becomes "U_Qty(30)+U_Scrap(30)".
    /// </summary>
    string FixFormulaSequence(string formula, int sequenceNumber)
    {
        return Regex.Replace(formula, @"(U_\w+)\([0-9]+\)", string.Format("$1({0})", sequenceNumber.ToString()));
    }
    string FixFormulaSequenceEx(string formula, int oldSequenceNumber, int sequenceNumber)
    {
        // The old number is an int, so the pattern holds only digits and needs no escaping. With
        // old 10 and new 30, "U_Quantity(10)+U_Quantity(100)" becomes
        // "U_Quantity(30)+U_Quantity(100)", because the closing parenthesis must follow 10
        // directly.
        string patter = @"(U_\w+)\({0}\)";
        patter = string.Format(patter, oldSequenceNumber);

        return Regex.Replace(formula, patter, string.Format("$1({0})", sequenceNumber.ToString()));
    }
    /// <summary>
    /// Sequence numbers step by 10 from the last one assigned, for example 20 → 30. The counter is
    /// only advanced by the callers.
    /// </summary>
    int GetItemsSequenceNumber()
        => previousItemsSequenceNumber + 10;

    void ValidateNonStockItemsMustBeBackflush()
    {
        // Internal updates skip this check.
        if (InternalUpdate)
            return;

        // Only filled rows with issue type exactly "M" are checked. Unlike the bin check, this
        // comparison is case-sensitive.
        var itemLines = Items.Where(p => (p as ManufacturingOrderItems).IsRowFilled()
                                    && p.U_IssueType == "M").Select(k => k.U_ItemCode);
        if (itemLines.Any())
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "OITM";
            queryManager.SetSimpleResultFields("ItemCode");
            queryManager.SetSimpleWhereFields("ItemCode", "InvntItem");
            // All collected item codes go into a single IN query against OITM with InvntItem "N".
            // If any match is found, the whole order is rejected.
            using (var rst = queryManager.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(itemLines), "N"))
            {
                if (rst.RecordCount != 0)
                {
                    throw new UDOException(Translation.GetTranslatedMessage("CT_PF_MOR_NonStockBackflush"), "ManufacturingOrder");
                }
            }
        }
    }

    /// <summary>
    /// Copies a bill of materials item into the current phantom row. The formula is built from
    /// phantomFormula with the new sequence, the counter is advanced, and the row is committed with
    /// Phantoms.Add().
    /// </summary>
    void AddPhantomOnPhantomBillOfMaterials(IBillOfMaterialItems item)
    {
        var sequence = GetPhantomsSequenceNumber();

        Phantoms.U_Sequence = sequence;
        (Phantoms as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_ItemCode", item.U_ItemCode);
        Phantoms.U_Description = item.U_Description;
        Phantoms.U_Formula = string.Format(phantomFormula, sequence);
        Phantoms.U_Factor = item.U_Factor;
        Phantoms.U_FactorDescription = item.U_FactorDescription;
        Phantoms.U_Quantity = item.U_Quantity;
        Phantoms.U_Remarks = item.U_Remarks;
        Phantoms.U_BaseLine = item.U_LineNum;
        Phantoms.U_InventoryUoM = item.U_InventoryUoM;
        Phantoms.U_Origin = ItemOriginType.Phantom;
        Phantoms.U_Revision = item.U_Revision;
        (Phantoms as ManufacturingOrderPhantoms).RevisionName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetRevisionName(Token, Phantoms.U_ItemCode, Phantoms.U_Revision);

        previousPhantomsSequenceNumber = sequence;
        Phantoms.Add();
    }
    /// <summary>
    /// Fills a phantom row from an existing order item line, like the other overload.
    /// </summary>
    void AddPhantomOnPhantomBillOfMaterials(ManufacturingOrderItems item)
    {
        var sequence = GetPhantomsSequenceNumber();

        Phantoms.U_Sequence = sequence;
        (Phantoms as ChildBeans).FieldDictionary.SetValueWithoutHandling("U_ItemCode", item.U_ItemCode);
        Phantoms.U_Description = item.U_Description;
        Phantoms.U_Formula = string.Format(phantomFormula, sequence);
        Phantoms.U_Factor = item.U_Factor;
        Phantoms.U_FactorDescription = item.U_FactorDescription;
        Phantoms.U_Quantity = item.U_Quantity;
        Phantoms.U_Remarks = item.U_Remarks;
        Phantoms.U_BaseLine = item.U_LineNum;
        Phantoms.U_InventoryUoM = item.U_InventoryUoM;
        Phantoms.U_Origin = ItemOriginType.Phantom;
        Phantoms.U_Revision = item.U_Revision;
        (Phantoms as ManufacturingOrderPhantoms).RevisionName = CylaLia.ProcessForce.API.Tools.ItemUtils.ItemDetails.GetRevisionName(Token, Phantoms.U_ItemCode, Phantoms.U_Revision);

        previousPhantomsSequenceNumber = sequence;
        Phantoms.Add();
        // The source row is then deleted from Items at its current position, so the line ends up
        // only in Phantoms.
        Items.DelRowAtPos(item.CurrentPos);
    }
}
