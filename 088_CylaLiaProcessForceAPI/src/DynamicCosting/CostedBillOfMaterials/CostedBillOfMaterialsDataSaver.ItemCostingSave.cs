/*
 * Rebuilds the costed bill-of-materials lines of an item costing document from rolled-up cost data
 * held in DataManager. SaveData picks the target by UDO type. On the item costing path it finds
 * the record for the current BOM and cost category, loads it, stores a serialized configuration
 * snapshot and clears the line collection. It then writes the final-good line at level 0 and hands
 * the level and line counters by ref to the SaveData overload that writes the child rows, before
 * calling Update. CopyData maps string-keyed row values onto typed line fields, and
 * GetResourceTimeInSeconds turns a delimited duration into seconds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CylaLia.Core.DI.Database;
using CylaLia.Core.Translations;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp.Data;
using CylaLia.ProcessForce.API.Documents.Costing.ItemCosting;
using CylaLia.ProcessForce.API.DynamicCosting.RollUp;
using CylaLia.ProcessForce.API.Queries.CostedBillOfMaterials;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials
{
    internal partial class CostedBillOfMaterialsDataSaver
    {
        #region CopyData
        /// <summary>
        /// Copies a row's key/value map onto the given line. Keys starting with Collapsed, Hidden
        /// or Level are skipped, and so are null or empty values, which leave the field unchanged.
        /// Unknown keys are ignored. isResource picks whether Quantity (resource time) or InvQty
        /// (material quantity) is used.
        /// </summary>
        internal void CopyData(Dictionary<string, string> source, ref CostedBomLine line, bool isResource = false)
        {
            foreach (var pair in source)
            {
                if (!pair.Key.StartsWith("Collapsed")
                    && !pair.Key.StartsWith("Hidden")
                    && !pair.Key.StartsWith("Level")
                    && !string.IsNullOrEmpty(pair.Value))
                {
                    // Each case ends in continue, which moves the foreach on to the next pair
                    // rather than just leaving the switch.
                    switch (pair.Key)
                    {
                        case "Guid":
                            line.U_Guid = pair.Value;
                            continue;
                        case "ParGuid":
                            line.U_ParentGuid = pair.Value;
                            continue;
                        case "BomLineNo":
                            line.U_BomLineNo = pair.Value;
                            continue;
                        case "InvUoM":
                            line.U_InventoryUoM = pair.Value;
                            continue;
                        case "ItemCode":
                            line.U_ItemCode = pair.Value;
                            continue;
                        case "RevCode":
                            line.U_RevCode = pair.Value;
                            continue;
                        case "WhsCode":
                            line.U_WhsCode = pair.Value;
                            continue;
                        case "Quantity":
                            // For a resource line, Quantity holds time text; it is stored both as
                            // written and converted to seconds. Non-resource lines ignore this
                            // key.
                            if (!isResource) continue;
                            line.U_RscTime = pair.Value;
                            line.U_RscTimeInSec = GetResourceTimeInSeconds(pair.Value);
                            continue;
                        case "InvQty":
                            // Resource lines never set U_Quantity from InvQty, so their only
                            // quantity is the resource time above.
                            if (isResource) continue;
                            // Parsed with the invariant culture, so "12.5" reads as 12.5 whatever
                            // the server locale is; non-numeric text throws FormatException.
                            line.U_Quantity = Convert.ToDouble(pair.Value,
                                CultureInfo.InvariantCulture);
                            continue;
                        case "CostingType":
                            line.U_CostingType = pair.Value;
                            continue;
                        case "CostingPriceListId":
                            line.U_CostingPriceListId = pair.Value;
                            continue;
                        // Four groups (Atl, Ll, Ca, Tc) of five components each (Mat, Res, Fix,
                        // Var, Total), all parsed the same invariant way.
                        case "AtlMat":
                            line.U_ATLMaterial = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "AtlRes":
                            line.U_ATLResources = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "AtlFix":
                            line.U_ATLFixOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "AtlVar":
                            line.U_ATLVarOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "AtlTotal":
                            line.U_ATLTotal = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "LlMat":
                            line.U_LLMaterial = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "LlRes":
                            line.U_LLResources = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "LlFix":
                            line.U_LLFixOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "LlVar":
                            line.U_LLVarOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "LlTotal":
                            line.U_LLTotal = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "CaMat":
                            line.U_CAMaterial = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "CaRes":
                            line.U_CAResources = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "CaFix":
                            line.U_CAFixOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "CaVar":
                            line.U_CAVarOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "CaTotal":
                            line.U_CATotal = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "TcMat":
                            line.U_TCMaterial = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "TcRes":
                            line.U_TCResources = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "TcFix":
                            line.U_TCFixOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "TcVar":
                            line.U_TCVarOH = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        case "TcTotal":
                            line.U_TCTotal = Convert.ToDouble(pair.Value, CultureInfo.InvariantCulture);
                            continue;
                        default:
                            continue;
                    }
                }
            }
        }

        /// <summary>
        /// Splits on ':' and '.' and reverses the parts, so the last part is read as thousandths of
        /// a second. The parts before it are read as seconds, minutes, hours, then days for every
        /// further part. Example: "01:02:03.500" reversed is [500, 03, 02, 01], giving 0.5 + 3 +
        /// 120 + 3600 = 3723.5, returned as "3723.5". A value with no separator, such as "90",
        /// gives "0.09".
        /// </summary>
        private string GetResourceTimeInSeconds(string value)
        {
            if (string.IsNullOrEmpty(value)) return "0";

            var splittedValue = value.Split(new[] { ':', '.' });

            if (splittedValue.Length == 0) return "0";

            var valueList = new List<string>(splittedValue);
            valueList.Reverse();

            var valueListCount = valueList.Count;
            double timeInSeconds = 0;

            for (var i = 0; i < valueListCount; i++)
            {
                // An empty or non-integer part, as in "1::2", makes Convert.ToInt32 throw
                // FormatException.
                if (i == 0)
                    timeInSeconds += (Convert.ToInt32(valueList[i], CultureInfo.InvariantCulture) / 1000.0);
                else if (i == 1)
                    timeInSeconds += Convert.ToInt32(valueList[i], CultureInfo.InvariantCulture);
                else if (i == 2)
                    timeInSeconds += Convert.ToInt32(valueList[i], CultureInfo.InvariantCulture) * 60;
                else if (i == 3)
                    timeInSeconds += Convert.ToInt32(valueList[i], CultureInfo.InvariantCulture) * 60 * 60;
                else
                    timeInSeconds += Convert.ToInt32(valueList[i], CultureInfo.InvariantCulture) * 60 * 60 * 24;
            }

            // "0.###" keeps at most three decimals and drops trailing zeros, so 3723.500 becomes
            // "3723.5" and 60.0 becomes "60".
            return timeInSeconds.ToString("0.###", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Deletes rows from the end toward the start so that earlier positions stay valid while
        /// rows are removed.
        /// </summary>
        private void ClearCostedBomLinesCollection(IItemCosting udo)
        {
            // Starting at Count - 2 leaves the last row in place. SaveDataToItemCostingUdoObject
            // then selects that row with SetCurrentLine(Count - 1) and fills it as the final-good
            // line.
            for (var i = udo.CostedBomLines.Count - 1 - 1; i >= 0; i--)
                udo.CostedBomLines.DelRowAtPos(i);
        }
        #endregion
        #region GetConfiguration
        /// <summary>
        /// Snapshots the costing inputs from DataManager.Data together with the routing code. The
        /// four Yes/No settings become booleans, and the result is serialized into the string
        /// stored in U_SavedCostedBomConf. CostCategoryBatchSize takes OriginalBatchSize, not
        /// BatchSize.
        /// </summary>
        private string GetConfiguration(string routingCode)
        {
            return new SavedCostedBomConfiguration
            {
                WarehouseCode = DataManager.Data.WarehouseCode,
                RoutingCode = routingCode,
                Quantity = DataManager.Data.Quantity,
                BatchSize = DataManager.Data.BatchSize,
                CostCategoryBatchSize = DataManager.Data.OriginalBatchSize,
                Yield = DataManager.Data.Yield,
                WereRealRawMaterialsCostsUsed = UseRealRawMaterialCosts == Enumerators.YesNoType.Yes,
                WasFinalGoodRelatedBatchSizeUsed = UseFinalGoodBatchSize == Enumerators.YesNoType.Yes,
                WereOwnCoproductsCostsUsed = UseOwnCoproductCosts == Enumerators.YesNoType.Yes,
                WereOwnScrapCostsUsed = UseOwnScrapCosts == Enumerators.YesNoType.Yes
            }.GetConfigurationAsDatabaseValue();
        }
        #endregion
        #region GetBillOfMaterialsCode
        internal string GetBillOfMaterialsCode(string itemCode, string revCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.SimpleTableName = "@CT_PF_OBOM";
            queryManager.SetSimpleResultFields(new[] { "Code" });
            queryManager.SetSimpleWhereFields(new[] { "U_ItemCode", "U_Revision" });

            using (CTRecordset recordset = queryManager.ExecuteSimpleParameters(Token, (object)itemCode, (object)revCode))
                return recordset.RecordCount == 0 ? "" : (string)recordset.Fields.Item((object)"Code").Value;
        }
        #endregion
        #region SaveData
        /// <summary>
        /// Any UdoType other than the two handled here does nothing.
        /// </summary>
        internal void SaveData(UdoType udoType, bool switchRouting, string routingCode)
        {
            switch (udoType)
            {
                case UdoType.ItemCosting:
                    SaveDataToItemCostingUdoObject(switchRouting, routingCode);
                    return;
                case UdoType.CostedBom:
                    SaveDataToCostedBomUdoObject(switchRouting, routingCode);
                    return;
            }
        }

        private void SaveDataToItemCostingUdoObject(bool switchRouting, string routingCode)
        {
            try
            {
                var itemCostingId = new CostedBillOfMaterialsQueries().GetItemCostingId(Token,
                    DataManager.BillOfMaterialsCode, CostCategoryCode);
                // When no item costing record exists for this BOM and cost category, the method
                // returns without saving anything.
                if (string.IsNullOrEmpty(itemCostingId)) return;

                IItemCosting udo = UdoFactoryClass.CreateDocument(string.Empty, ObjectTypes.ItemCosting);
                // A non-zero GetByKey result also ends the save with no changes.
                if (udo.GetByKey(itemCostingId) != 0) return;

                udo.U_SavedCostedBomConf = GetConfiguration(routingCode);
                // The old lines are cleared before they are rebuilt, so the saved lines reflect
                // only this run.
                ClearCostedBomLinesCollection(udo);

                var currentBomLevel = 0;
                var currentBomLineNumber = 0;
                // Builds the root row's value map; its Type is then forced to FinalGood before it
                // is copied.
                var dataRowValues =
                    GetRowData(DataManager.Data, currentBomLineNumber, 1, DataManager.BillOfMaterialsCode, 1d);
                dataRowValues["Type"] = ItemType.FinalGood.ToString();
                var line = udo.CostedBomLines;
                // Fills the row that was left after clearing as the final good. It gets level 0,
                // the BOM code found by item and revision (empty if none), and item type "HR".
                line.SetCurrentLine(line.Count - 1);
                line.U_LineLevel = currentBomLevel;
                line.U_LineType = Documents.Costing.ItemCosting.CostedBomLineType.FinalGood;
                line.U_BomCode = GetBillOfMaterialsCode(DataManager.Data.ItemCode, DataManager.Data.RevisionCode);
                line.U_BomItemType = "HR";
                CopyData(dataRowValues, ref line);
                // Add is called only after the root line is filled. Both counters then advance, so
                // the child rows start at line number 1 and level 1.
                udo.CostedBomLines.Add();
                currentBomLineNumber++;
                currentBomLevel++;

                // line and both counters are passed by ref, so the overload keeps working on the
                // same line object and continues the numbering.
                SaveData(ref currentBomLevel, DataManager.Data, ref line, ref currentBomLineNumber, switchRouting,
                    routingCode, 1d);
                // A failed Update throws here; the catch below wraps this exception too.
                if (udo.Update() != 0)
                    throw new Exception(Translation.GetTranslatedMessage(
                        "CT_PF_CostedBillOfMaterialsDataSaver_ItemCostingCouldNotBeUpdatedError", itemCostingId));
            }
            catch (Exception ex)
            {
                // Every failure, including the update error, is rethrown as the general translated
                // message. Only ex.Message is carried over, not the exception object.
                throw new Exception(Translation.GetTranslatedMessage(
                    "CT_PF_CostedBillOfMaterialsDataSaver_AnExceptionOccuredWhileDataWasSavingError", ex.Message));
            }
        }
        #endregion
    }
}
