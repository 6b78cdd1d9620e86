/*
 * Copies costing values, held as string dictionaries, into line fields of either a costed bill of
 * materials object or an item costing object. Each CopyData overload walks every key/value pair
 * and skips keys with the Collapsed, Hidden or Level prefixes and any empty values. A switch then
 * routes each remaining known key to one line field, and unknown keys are dropped. The
 * bill-of-materials overload stores every value as text, while the item-costing overload parses
 * quantities and cost figures into double fields using invariant culture. The isResource flag
 * decides whether a row copies its time (Quantity) or its inventory quantity (InvQty).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using CylaLia.Core.DI;
using CylaLia.ProcessForce.API.Documents.Costing.CostedBillOfMaterials;
using CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials {
    internal partial class CostedBillOfMaterialsDataSaver {
        /// <summary>
        /// These settings are set once by the constructor from its arguments, and neither CopyData
        /// overload reads them.
        /// </summary>
        private string Token { get; set; }
        private CostedBillOfMaterialsDataManager DataManager { get; set; }
        private string CostCategoryCode { get; set; }
        private double FinalGoodBatchSize { get; set; }
        private YesNoType UseRealRawMaterialCosts { get; set; }
        private YesNoType UseFinalGoodBatchSize { get; set; }
        private YesNoType UseOwnCoproductCosts { get; set; }
        private YesNoType UseOwnScrapCosts { get; set; }

        /// <summary>
        /// These are static, so one pair of formats is shared by every instance of the class in the
        /// process rather than held per saver.
        /// </summary>
        private static NumberFormatInfo PriceNumberFormat;
        private static NumberFormatInfo QuantityNumberFormat;

        /// <summary>
        /// All eight arguments are stored as given with no checks, so a null token, null data
        /// manager or empty category code is accepted here.
        /// </summary>
        public CostedBillOfMaterialsDataSaver(string token, CostedBillOfMaterialsDataManager dataManager, string costCategoryCode, double finalGoodBatchSize, 
            YesNoType useRealRawMaterialCosts, YesNoType useFinalGoodBatchSize, YesNoType useCoproductCosts, YesNoType useScrapCosts) {
            Token = token;
            DataManager = dataManager;
            CostCategoryCode = costCategoryCode;
            FinalGoodBatchSize = finalGoodBatchSize;
            UseRealRawMaterialCosts = useRealRawMaterialCosts;
            UseFinalGoodBatchSize = useFinalGoodBatchSize;
            UseOwnCoproductCosts = useCoproductCosts;
            UseOwnScrapCosts = useScrapCosts;
            // This is called only after every property has been assigned, so any of them it reads
            // already hold the constructor arguments.
            InitializeDecimalPlaces();
        }

        /// <summary>
        /// Writes into udo.Lines and assigns every matched value as text, so nothing is parsed and
        /// a non-numeric cost string is stored as it is. The isResource default of false treats the
        /// row as a material row.
        /// </summary>
        internal void CopyData(Dictionary<string, string> source, ref ICostedBillOfMaterials udo, bool isResource = false) {
            foreach (KeyValuePair<string, string> item in source) {
                // The prefix check runs before the value check, so a key such as "LevelX" or
                // "HiddenFlag" never reaches the switch, even when its value is not empty.
                if(item.Key.StartsWith("Collapsed") || item.Key.StartsWith("Hidden") || item.Key.StartsWith("Level")) {
                    continue;
                }

                // A null or empty value leaves the target field untouched, so a missing cost keeps
                // whatever the line already held instead of clearing it.
                if (!string.IsNullOrEmpty(item.Value)) {
                    // Matching is exact and case-sensitive, so a key written as "itemcode" falls
                    // to default and is dropped.
                    switch (item.Key) {
                        case "Guid":
                            udo.Lines.U_Guid = item.Value;
                            break;
                        case "ParGuid":
                            udo.Lines.U_ParentGuid = item.Value;
                            break;
                        case "BomLineNo":
                            udo.Lines.U_BomLineNo = item.Value;
                            break;
                        case "InvUoM":
                            udo.Lines.U_InventoryUoM = item.Value;
                            break;
                        case "ItemCode":
                            udo.Lines.U_ItemCode = item.Value;
                            break;
                        case "RevCode":
                            udo.Lines.U_RevCode = item.Value;
                            break;
                        case "WhsCode":
                            udo.Lines.U_WhsCode = item.Value;
                            break;
                        // Quantity is taken only for resource rows. It is stored both as given and
                        // as the result of GetResourceTimeInSeconds. For material rows it is
                        // ignored, and InvQty supplies the quantity instead.
                        case "Quantity":
                            if (!isResource) {
                                break;
                            }
                            udo.Lines.U_RscTime = item.Value;
                            udo.Lines.U_RscTimeInSec = this.GetResourceTimeInSeconds(item.Value);
                            break;
                        // This mirrors the Quantity case: InvQty is copied only for non-resource
                        // rows, so a resource row never sets U_Quantity from this dictionary.
                        case "InvQty":
                            if (isResource) {
                                break;
                            }
                            udo.Lines.U_Quantity = item.Value;
                            break;
                        case "CostingType":
                            udo.Lines.U_CostingType = item.Value;
                            break;
                        case "CostingPriceListId":
                            udo.Lines.U_CostingPriceListId = item.Value ;
                            break;
                        // The Atl, Ll, Ca and Tc groups each have Mat, Res, Fix, Var and Total
                        // keys, and each key maps to exactly one line field of the same group and
                        // kind.
                        case "AtlMat":
                            udo.Lines.U_ATLMaterial = item.Value;
                            break;
                        case "AtlRes":
                            udo.Lines.U_ATLResources = item.Value;
                            break;
                        case "AtlFix":
                            udo.Lines.U_ATLFixOH = item.Value;
                            break;
                        case "AtlVar":
                            udo.Lines.U_ATLVarOH = item.Value;
                            break;
                        case "AtlTotal":
                            udo.Lines.U_ATLTotal = item.Value;
                            break;
                        case "LlMat":
                            udo.Lines.U_LLMaterial = item.Value;
                            break;
                        case "LlRes":
                            udo.Lines.U_LLResources = item.Value;
                            break;
                        case "LlFix":
                            udo.Lines.U_LLFixOH = item.Value;
                            break;
                        case "LlVar":
                            udo.Lines.U_LLVarOH = item.Value;
                            break;
                        case "LlTotal":
                            udo.Lines.U_LLTotal = item.Value;
                            break;
                        case "CaMat":
                            udo.Lines.U_CAMaterial = item.Value;
                            break;
                        case "CaRes":
                            udo.Lines.U_CAResources = item.Value;
                            break;
                        case "CaFix":
                            udo.Lines.U_CAFixOH = item.Value;
                            break;
                        case "CaVar":
                            udo.Lines.U_CAVarOH = item.Value;
                            break;
                        case "CaTotal":
                            udo.Lines.U_CATotal = item.Value;
                            break;
                        case "TcMat":
                            udo.Lines.U_TCMaterial = item.Value;
                            break;
                        case "TcRes":
                            udo.Lines.U_TCResources = item.Value;
                            break;
                        case "TcFix":
                            udo.Lines.U_TCFixOH = item.Value;
                            break;
                        case "TcVar":
                            udo.Lines.U_TCVarOH = item.Value;
                            break;
                        case "TcTotal":
                            udo.Lines.U_TCTotal = item.Value;
                            break;
                        // Any other key is ignored silently, so a misspelled key is lost without
                        // an error.
                        default:
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// Uses the same key routing and skip rules as the other overload but writes to
        /// udo.CostedBomLines. Quantity and cost keys become doubles, while the GUIDs, codes, UoM,
        /// CostingType and CostingPriceListId stay strings.
        /// </summary>
        internal void CopyData(Dictionary<string, string> source, ref CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.IItemCosting udo, bool isResource = false) {
            foreach (KeyValuePair<string, string> item in source) {
                // These are the same skipped prefixes as in the bill-of-materials overload, so
                // both targets ignore the same keys.
                if(item.Key.StartsWith("Collapsed") || item.Key.StartsWith("Hidden") || item.Key.StartsWith("Level")) {
                    continue;
                }

                if (!string.IsNullOrEmpty(item.Value)) {
                    switch (item.Key) {
                        case "Guid":
                            udo.CostedBomLines.U_Guid = item.Value;
                            break;
                        case "ParGuid":
                            udo.CostedBomLines.U_ParentGuid = item.Value;
                            break;
                        case "BomLineNo":
                            udo.CostedBomLines.U_BomLineNo = item.Value;
                            break;
                        case "InvUoM":
                            udo.CostedBomLines.U_InventoryUoM = item.Value;
                            break;
                        case "ItemCode":
                            udo.CostedBomLines.U_ItemCode = item.Value;
                            break;
                        case "RevCode":
                            udo.CostedBomLines.U_RevCode = item.Value;
                            break;
                        case "WhsCode":
                            udo.CostedBomLines.U_WhsCode = item.Value;
                            break;
                        // Resource time is still stored as text together with its seconds value,
                        // even though the other numbers in this overload are parsed.
                        case "Quantity":
                            if (!isResource) {
                                break;
                            }
                            udo.CostedBomLines.U_RscTime = item.Value;
                            udo.CostedBomLines.U_RscTimeInSec = this.GetResourceTimeInSeconds(item.Value);
                            break;
                        // This applies only to non-resource rows, as in the other overload.
                        case "InvQty":
                            if (isResource) {
                                break;
                            }
                            udo.CostedBomLines.U_QuantityEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "CostingType":
                            udo.CostedBomLines.U_CostingType = item.Value;
                            break;
                        case "CostingPriceListId":
                            udo.CostedBomLines.U_CostingPriceListId = item.Value;
                            break;
                        // Every cost figure uses the same invariant parse, which accepts a comma
                        // group separator, so "1,250.5" becomes 1250.5 and "12,5" becomes 125
                        // rather than 12.5.
                        case "AtlMat":
                            udo.CostedBomLines.U_ATLMaterialEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "AtlRes":
                            udo.CostedBomLines.U_ATLResourcesEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "AtlFix":
                            udo.CostedBomLines.U_ATLFixOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "AtlVar":
                            udo.CostedBomLines.U_ATLVarOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "AtlTotal":
                            udo.CostedBomLines.U_ATLTotalEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "LlMat":
                            udo.CostedBomLines.U_LLMaterialEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "LlRes":
                            udo.CostedBomLines.U_LLResourcesEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "LlFix":
                            udo.CostedBomLines.U_LLFixOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "LlVar":
                            udo.CostedBomLines.U_LLVarOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "LlTotal":
                            udo.CostedBomLines.U_LLTotalEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "CaMat":
                            udo.CostedBomLines.U_CAMaterialEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "CaRes":
                            udo.CostedBomLines.U_CAResourcesEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "CaFix":
                            udo.CostedBomLines.U_CAFixOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "CaVar":
                            udo.CostedBomLines.U_CAVarOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "CaTotal":
                            udo.CostedBomLines.U_CATotalEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "TcMat":
                            udo.CostedBomLines.U_TCMaterialEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "TcRes":
                            udo.CostedBomLines.U_TCResourcesEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "TcFix":
                            udo.CostedBomLines.U_TCFixOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "TcVar":
                            udo.CostedBomLines.U_TCVarOHEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        case "TcTotal":
                            udo.CostedBomLines.U_TCTotalEx = Convert.ToDouble(item.Value, CultureInfo.InvariantCulture);
                            break;
                        // Unknown keys are dropped here too, so a key that is valid for one target
                        // but not handled here is ignored silently.
                        default:
                            break;
                    }
                }
            }
        }
    }
}
