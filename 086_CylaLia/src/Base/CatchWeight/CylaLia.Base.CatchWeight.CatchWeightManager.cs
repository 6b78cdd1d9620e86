/*
 * Splits a catch-weight line into one sub-line per unit, each with its own bin allocation and
 * printed label. It also fills catch-weight defaults into workflow variables and document rows,
 * and picks a document executer class from a base document type code. Other members query or
 * delete catch-weight box records, print labels on a background task, and read an item's rest
 * margin. All members are reached through the shared instance returned by Manager, and the class
 * keeps no other state. GetCatchWeightDocumentExecuter calls SetCatchItems first when rows lack
 * the IsCatchItem flag, because SetDefaultVariables and the executers read that flag.
 */
using CylaLia.Base.Extensions;
using CylaLia.Base.Extensions.Warehouse;
using CylaLia.Base.Tools;
using CylaLia.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.LabelPrinting.WebApiData;
using CylaLia.Tools;
using CylaLia.Tools.Documents;
using CylaLia.Tools.Translations;
using CylaLia.Tools.WMSConfiguration;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Model.Printer;
using CylaLia.WebAPI.Tools.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CylaLia.Base.CatchWeight
{
    /// <summary>
    /// Catch weight Manager
    /// </summary>
    public class CatchWeightManager
    {
        /// <summary>
        /// Backing field for the shared instance handed out by Manager; it stays null until the
        /// first read of Manager.
        /// </summary>
        private static CatchWeightManager _manager;

        /// <summary>
        /// Management for Catch Weight
        /// </summary>
        public static CatchWeightManager Manager
        {
            get
            {
                // The instance is built on first access and the same object is returned on every
                // later call.
                if (_manager == null)
                {
                    _manager = new CatchWeightManager();
                }

                return _manager;
            }
        }

        /// <summary>
        /// Add to All sub lines in receipt new transaction
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="to"></param>
        /// <param name="from"></param>
        /// <param name="itm"></param>
        /// <param name="AddNewSubLine"></param>
        /// <param name="printerName"></param>
        /// <param name="traslator"></param>
        public void AddSubLineReceiptTransaction(
            WMSConnection conn,
            BusinessItem to,
            BusinessItem from,
            SubBusinessItemContainer itm,
            Func<WMSConnection, BusinessItem, BusinessItem, SubBusinessItemContainer, SubBusinessItemContainer> AddNewSubLine,
            string printerName,
            Translator traslator
        )
        {
            // Stays empty when the target's transaction kind matches none of the switch cases, and
            // the empty value is then passed to the Printer and to every label.
            string documentType = "";
            string printerType = "";

            TransactionWMS transactionWMSForDocumentType = BusinessItemTools.GetTransactionWMS(to);
            string quantityColumn;
            // The plain Quantity column is used only when the header has InvUoM set to false and
            // BaseDocumentType equal to "22". A missing key, a true flag or any other type falls
            // to QuantityCatchWeight. The cast requires InvUoM to hold a bool.
            if (from.Header.Exists(k => k.Name.EqualsICIC("InvUoM")) && !(bool)from.Header["InvUoM"] && from.Header.Exists(k => k.Name.EqualsICIC("BaseDocumentType")) && from.Header.GetValue<string>("BaseDocumentType").EqualsICIC("22"))
            {
                quantityColumn = "Quantity";
            }
            else
            {
                quantityColumn = "QuantityCatchWeight";
            }
            // The chosen column must hold a whole number: 3 passes, 2.5 throws. The message fills
            // in the unit from UoMCatchWeight.
            if (!CommonTools.Manager.IsInteger(from.GetValue<double>(quantityColumn)))
            {
                throw new Exception(String.Format(traslator.Translate("Partial Inventory Unit invalid. Please enter a whole-number in the {0} field"), from["UoMCatchWeight"]));
            }
            // Maps the target's transaction kind to the label document type used by the printer.
            // The production receipt value also switches off the first splitting branch below.
            switch (transactionWMSForDocumentType)
            {
                case TransactionWMS.IssueWMSTransaction:
                    {
                        documentType = "20_CatchWeight";
                        break;
                    }
                case TransactionWMS.ReceiptWMSTransaction:
                    {
                        documentType = "59_CatchWeight";
                        break;
                    }

                case TransactionWMS.ProductionReceiptWMSTransaction:
                    {
                        documentType = "CT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight";
                        break;
                    }
                default:
                    {
                        documentType = "";
                        break;
                    }
            }
            // One printer is created here and reused for every label printed in the loop.
            CylaLia.WebAPI.Model.Printer.Printer printer = new CylaLia.WebAPI.Model.Printer.Printer(documentType, conn, printerName);
            string itemCode = from["ItemCode"];
            string uom = from["UoM"];
            // Held as dynamic and converted to double below, so the stored value must convert at
            // runtime.
            dynamic qtyQuantity = from["Quantity"];
            bool binEnabled = from["BinEnabled"];
            // Resolves the bin from the header's BinCode and WhsCode and writes the result back
            // into the header. A result of 0 means no bin allocations are added below.
            int binAbsentry = from.Header["BinAbsEntry"] = conn.BinAbsEntry(from.Header.GetValue<string>("BinCode"), from.Header.GetValue<string>("WhsCode"));
            // First branch: the line's UoM is not the item's inventory UoM and this is not a
            // production receipt. The split follows the line Quantity, one sub-line per started
            // unit, and the catch-weight total is spread across them. Otherwise the split follows
            // QuantityCatchWeight.
            if (!uom.EqualsICIC(conn.GetInventoryUoM(itemCode)) && !documentType.EqualsICIC("CT_WMS_SAPPRODUCTIONRECEIPT_CatchWeight"))
            {
                double baseQtyUom = from["QuantityCatchWeight"];
                double qtyUom = qtyQuantity;

                // Counts a started unit as a sub-line, e.g. Quantity 2.5 gives 3 sub-lines.
                int eachCount = (int)Math.Ceiling(qtyUom);
                // The part of the quantity left after the whole units. For example, for
                // Quantity 2.5 this is 2.5 - 2 = 0.5, which the last sub-line takes.
                double restQty = qtyUom - (eachCount - 1);
                // Catch weight per full unit, e.g. QuantityCatchWeight 10 over Quantity 2.5 gives
                // 4, rounded to the configured quantity precision.
                double qtyToLabel = Math.Round(baseQtyUom / qtyUom, FormattingSapSettings.Manager.QtyPrecision);
                for (int i = 0; i < eachCount; i++)
                {
                    if ((eachCount - 1) == i)
                    {
                        // A whole quantity leaves restQty at 1, so the last sub-line is a full
                        // unit.
                        from["Quantity"] = (restQty > 0 ? restQty : 1);
                        // The last sub-line takes whatever catch weight is left, so the parts add
                        // back to the total. With the numbers above, 10 - 2 * 4 = 2, and any
                        // rounding difference also lands here.
                        from["QuantityCatchWeight"] = Math.Round(baseQtyUom - ((eachCount - 1) * qtyToLabel), FormattingSapSettings.Manager.QtyPrecision);
                    }
                    else
                    {
                        // Every sub-line before the last is one full unit carrying the per-unit
                        // catch weight.
                        from["Quantity"] = 1;
                        from["QuantityCatchWeight"] = qtyToLabel;
                    }

                    // The caller's delegate builds the sub-line from the values just written into
                    // from. from is therefore changed on each pass, and after the loop it holds
                    // the last sub-line's values, not the original ones.
                    var resultNewLine = AddNewSubLine(conn, to, from, itm);
                    itm.SubLines.Add(resultNewLine);
                    var lineId = resultNewLine["LineId"];
                    // Each sub-line gets its own allocation, linked by the LineId the delegate
                    // returned, for the sub-line's catch-weight amount.
                    if (binEnabled && binAbsentry != 0)
                    {
                        var binAllocation = new SubBusinessItemContainer();
                        binAllocation["BinAbsEntry"] = binAbsentry;
                        binAllocation["BinCode"] = from["BinCode"];
                        binAllocation["Quantity"] = from["QuantityCatchWeight"];
                        binAllocation["LineId"] = lineId;
                        itm.BinAllocations.Add(binAllocation);
                    }
                    // The new sub-line's user fields become label parameters holding name, string
                    // value and runtime type name. Each value must be non-null, because ToString
                    // and GetType are called on it.
                    List<DictionaryKeyValue> parameters = new List<DictionaryKeyValue>();
                    foreach (var item in resultNewLine.UserFields)
                    {
                        parameters.Add(new DictionaryKeyValue { ParameterKey = item.Name, ParameterValue = item.Value.ToString(), ParameterType = item.Value.GetType().ToString() });
                    }
                    // The sub-line's catch-weight amount goes in both quantity arguments, in the
                    // item's inventory UoM and with the target's CardCode. A missing SupNumber,
                    // ExpDate or MnfDate falls back to an empty string or DateTime.MinValue.
                    printer.PrintingItemLabel(itemCode, from.GetValue<double>("QuantityCatchWeight"), from["DistNumber"], from.GetValue<string>("SupNumber", ""), from.GetValue<DateTime>("ExpDate", DateTime.MinValue), from.GetValue<DateTime>("MnfDate", DateTime.MinValue), from.GetValue<double>("QuantityCatchWeight"), conn.GetInventoryUoM(itemCode), to.GetValue<string>("CardCode", ""), parameters, -1, -1, "N", "A", documentType);
                }
            }
            else
            {
                double baseQtyUom = from["QuantityCatchWeight"];
                double qtyUom = qtyQuantity;

                // Here the count follows the catch-weight quantity, e.g. QuantityCatchWeight 2.5
                // and Quantity 5 give 3 sub-lines, with 5 / 2.5 = 2 per sub-line.
                int eachCount = (int)Math.Ceiling(baseQtyUom);
                double qtyToLabel = Math.Round(qtyUom / baseQtyUom, FormattingSapSettings.Manager.QtyPrecision);
                from["Quantity"] = qtyToLabel;
                from["QuantityCatchWeight"] = qtyToLabel;
                for (int i = 0; i < eachCount; i++)
                {
                    if ((eachCount - 1) == i)
                    {
                        // The last sub-line takes the rest of Quantity, here 5 - 2 * 2 = 1. In
                        // this branch both columns always hold the same number.
                        from["Quantity"] = (qtyUom - ((eachCount - 1) * qtyToLabel));
                        from["QuantityCatchWeight"] = (qtyUom - ((eachCount - 1) * qtyToLabel));
                    }
                    else
                    {
                        from["Quantity"] = qtyToLabel;
                        from["QuantityCatchWeight"] = qtyToLabel;
                    }

                    // As in the first branch, the delegate reads the values just written into
                    // from.
                    var resultNewLine = AddNewSubLine(conn, to, from, itm);
                    itm.SubLines.Add(resultNewLine);
                    var lineId = resultNewLine["LineId"];

                    if (binEnabled && binAbsentry != 0)
                    {
                        var binAllocation = new SubBusinessItemContainer();
                        binAllocation["BinAbsEntry"] = binAbsentry;
                        binAllocation["BinCode"] = from["BinCode"];
                        binAllocation["Quantity"] = from["QuantityCatchWeight"];
                        binAllocation["LineId"] = lineId;
                        itm.BinAllocations.Add(binAllocation);
                    }

                    List<DictionaryKeyValue> parameters = new List<DictionaryKeyValue>();
                    foreach (var item in resultNewLine.UserFields)
                    {
                        parameters.Add(new DictionaryKeyValue { ParameterKey = item.Name, ParameterValue = item.Value.ToString(), ParameterType = item.Value.GetType().ToString() });
                    }
                    // In this branch the label prints the Quantity value in both quantity
                    // arguments, which equals the catch-weight value set above.
                    printer.PrintingItemLabel(itemCode, from.GetValue<double>("Quantity"), from["DistNumber"], from.GetValue<string>("SupNumber", ""), from.GetValue<DateTime>("ExpDate", DateTime.MinValue), from.GetValue<DateTime>("MnfDate", DateTime.MinValue), from.GetValue<double>("Quantity"), conn.GetInventoryUoM(itemCode), to.GetValue<string>("CardCode", ""), parameters, -1, -1, "N", "A", documentType);
                }
            }
        }

        /// <summary>
        /// Prepare variables to catch weight (DefaultBObjectVariables)
        /// </summary>
        /// <param name="defaultBValues"></param>
        /// <param name="itemCode"></param>
        public void PrepareWorkflowObject(WMSConnection conn, Dictionary<string, object> defaultBValues, string itemCode)
        {
            // Items that are not catch-weight items leave the dictionary untouched.
            if (conn.IsCatchWeightItem(itemCode))
            {
                // Sets the catch-weight unit, marks the item and starts the catch-weight quantity
                // at 1.
                defaultBValues["UoMCatchWeight"] = conn.GetCatchWeightInventoryUoM(itemCode);
                defaultBValues["CatchWeightItem"] = true;
                defaultBValues["QuantityCatchWeight"] = 1;
                
                // The cast requires UpDownAlignQtyBox to exist and to hold an int. The value 6 is
                // kept, and any other value is replaced by 0.
                if((int)defaultBValues["UpDownAlignQtyBox"] != 6)
                {
                    defaultBValues["UpDownAlignQtyBox"] = 0; //manuale by Default
                }
                // When InvUoM is present and false, the unit set on the first line of this block
                // is replaced by the item's inventory UoM.
                if(defaultBValues.ContainsKey("InvUoM") && !(bool)defaultBValues["InvUoM"])
                {
                    defaultBValues["UoMCatchWeight"] = conn.GetInventoryUoM(itemCode);
                }
            }
        }

        /// <summary>
        /// Set Default parameter for catch item (isCatchItem)
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="value"></param>
        public void SetCatchItems(WMSConnection conn, BusinessItem value)
        {
            // Only the rows of the first child are read. One call fetches which of their item
            // codes are catch-weight items.
            var catchItem = conn.GetCatchWeightItems(value.Childs[0].Properties.Select(k => k.GetValue<string>("ItemCode")).ToList());
            // Each row is flagged true or false by membership, so rows that already had a flag are
            // overwritten too.
            value.Childs[0].Properties.ForEach(k =>
            {
                k["IsCatchItem"] = catchItem.Contains(k.GetValue<string>("ItemCode"));
            });
        }

        /// <summary>
        /// Prepare variables to catch weight (defaultBobjectVariables)
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="value"></param>
        public void SetDefaultVariables(WMSConnection conn, BusinessItem value)
        {
            //if it's any transaction with breakdown for the line, we need to set QuantityCatchWeight i Sublines
            value.Childs[0].Properties.
                Where(k => k.Properties.Exists(e => e.Name.EqualsICIC("IsCatchItem"))).
                ToList().ForEach(k =>
                {
                    // Only rows that carry an IsCatchItem flag are visited, whether it is true or
                    // false. Sub-lines that already have QuantityCatchWeight keep their value.
                    k.SubLines.ForEach(s =>
                    {
                        //If the QuantityCatchWeight doesn't exists in sublines, We need to set that. we cannot leave empty quantity to send it to SAP
                        if (!s.Properties.Exists(p => p.Name.EqualsICIC("QuantityCatchWeight")))
                        {
                            s["QuantityCatchWeight"] = 1;
                        }
                    });
                });
        }
        /// <summary>
        /// Get Catch Document executer
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="value"></param>
        /// <param name="baseDocType"></param>
        /// <returns></returns>
        public CatchWeightDocument GetCatchWeightDocumentExecuter(WMSConnection conn, BusinessItem value, string baseDocType)
        {
            
            // The flags are fetched only when at least one row lacks IsCatchItem. SetCatchItems
            // then flags every row of the first child.
            if (!value.Childs[0].Properties.All(k => k.Properties.Exists(z => z.Name.EqualsICIC("IsCatchItem"))))
            {
                SetCatchItems(conn, value);
            }

            // Dispatch by base document type code. A code not listed returns null, so callers must
            // handle a missing executer.
            if (baseDocType.EqualsICIC("59") || baseDocType.EqualsICIC("20"))
            {
                return new CatchWeightReceipt(conn, value, baseDocType);
            }
            else if (baseDocType.EqualsICIC("60") || baseDocType.EqualsICIC("21") || baseDocType.EqualsICIC("CT_PF_PickOrder") || baseDocType.EqualsICIC("15") )
            {
                return new CatchWeightIssue(conn, value, baseDocType);
            } else if (baseDocType.EqualsICIC("16"))
            {
                return new Transaction.CatchWeightReturn(conn, value, baseDocType);
            } else if (baseDocType.EqualsICIC("67"))
            {

                return new Transaction.CatchWeightTransfer(conn, value, baseDocType);
            } else if (baseDocType.EqualsICIC("156"))
            {
                return new Transaction.CatchWeightPickAndPack(conn, value, baseDocType);
            } else if (baseDocType.EqualsICIC("CT_PF_PickReceipt"))
            {
                return new Transaction.CatchWeightPickReceipt(conn, value, baseDocType);
            }
            else if (baseDocType.EqualsICIC("1470000065"))
            {
                return new Transaction.CatchWeightStockCounting(conn, value, baseDocType);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Find closer Box to QTY
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="boxesToSkipInResult"></param>
        /// <param name="itemCode"></param>
        /// <param name="whsCode"></param>
        /// <param name="distNumber"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public SimpleBusinessItem FindCloserBox(WMSConnection conn, List<SimpleBusinessItem> boxesToSkipInResult, string itemCode, string whsCode, string distNumber, double qty, bool skipCommit = false)
        {

            // Every skipped box must carry an int DocEntry in its header, or the cast fails.
            var notSelectedBox = boxesToSkipInResult.Select(prp => (int)prp.Header["DocEntry"]).ToList();

            // Adds 0 when nothing is skipped, because SQL does not accept an empty NOT IN list.
            if(notSelectedBox.Count() == 0)
            {
                notSelectedBox.Add(0);
            } 
            // The DocEntry values are written directly into the SQL text as a comma list, e.g.
            // "12,15".
            var concatedByComa = String.Join(",", notSelectedBox);
            // With skipCommit, boxes with status 3 qualify as well as boxes with status 1.
            var skipCommitString = skipCommit ? "OR \"U_Status\" = 3" : "";

            // Takes one open box for the item, warehouse and batch with a positive quantity, the
            // one closest to qty. For qty 5, a 4.8 box beats a 6 box, and equal distances are not
            // ordered further.
            string query = $@"
SELECT 
    TOP 1 ""DocEntry"",
    ""Code"",
    ""U_Quantity"" AS ""Quantity""
    FROM ""@CT_CW_OBTN"" 
WHERE ""U_ItemCode"" = {ParamBuilder.ParseParameter(itemCode)} 
    AND ""U_WhsCode"" = {ParamBuilder.ParseParameter(whsCode)}  
    AND ""U_DistNumber"" = {ParamBuilder.ParseParameter(distNumber)} 
    AND ""U_Quantity"" > 0
    AND (""U_Status"" = 1 {skipCommitString})
    AND ""DocEntry"" NOT IN ({concatedByComa})
ORDER BY ABS(""U_Quantity"" - {ParamBuilder.ParseParameter(qty, 10)})
";
            // Returns the single row. The result when no box matches depends on
            // ExecuteMultiFieldQuery.
            return conn.ExecuteMultiFieldQuery(query);
        }
        /// <summary>
        /// Lists the quantities of boxes booked against one pick list line and batch. Transaction
        /// rows with base type 156 and status 3 are joined to the box table, which supplies each
        /// quantity.
        /// </summary>
        public List<SimpleBusinessItem> GetPickedBoxForPickAndPack(WMSConnection conn, int pickAbsEntry, int pickLineNum, string distNumber)
        {
            var sqlFindBoxes = $@"
SELECT 
    T1.""U_Quantity"" ""Quantity"" 
FROM ""@CT_CW_OBTR"" T0 
    INNER JOIN ""@CT_CW_OBTN"" T1 ON T1.""DocEntry"" = T0.""U_BoxDocEntry""
WHERE
    T0.""U_BaseDocType"" = {ParamBuilder.ParseParameter(156)}
    AND T0.""U_BaseDocEntry"" = {ParamBuilder.ParseParameter(pickAbsEntry)}
    AND T0.""U_BaseLineNum"" = {ParamBuilder.ParseParameter(pickLineNum)}
    AND T0.""U_Status"" = {ParamBuilder.ParseParameter(3)}
    AND T0.""U_DistNumber"" = {ParamBuilder.ParseParameter(distNumber)}";

            return conn.ExecuteList(sqlFindBoxes, out int _);
        }
        /// <summary>
        /// Same lookup for a sales order line, using base type 15 and status 0. The quantity comes
        /// from the transaction row itself, with no join to the box table.
        /// </summary>
        public List<SimpleBusinessItem> GetPickedBoxForSalesOrder(WMSConnection conn, int baseDocEntry, int baseLineNum, string distNumber)
        {
            var sqlFindBoxes = $@"
SELECT 
    T0.""U_Quantity"" ""Quantity"" 
FROM ""@CT_CW_OBTR"" T0 
WHERE
    T0.""U_BaseDocType"" = {ParamBuilder.ParseParameter(15)}
    AND T0.""U_BaseDocEntry"" = {ParamBuilder.ParseParameter(baseDocEntry)}
    AND T0.""U_BaseLineNum"" = {ParamBuilder.ParseParameter(baseLineNum)}
    AND T0.""U_Status"" = {ParamBuilder.ParseParameter(0)}
    AND T0.""U_DistNumber"" = {ParamBuilder.ParseParameter(distNumber)}";

            return conn.ExecuteList(sqlFindBoxes, out int _);
        }

        /// <summary>
        /// Return BoxDocEntry from specific barcode
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public int GetBoxDocEntry(WMSConnection conn, string code)
        {
            // Finds the box by its barcode in Code. The outcome when no box has that code depends
            // on ExecuteScalar.
            return conn.ExecuteScalar<int>($"SELECT \"DocEntry\" FROM \"@CT_CW_OBTN\" WHERE \"Code\" = {ParamBuilder.ParseParameter(code)}");
        }

        /// <summary>
        /// Remove existing box with barcode
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="code"></param>
        public void RemoveBox(WMSConnection conn, string code)
        {
            // A null or empty code deletes nothing.
            if(String.IsNullOrEmpty(code))
            {
                return;
            }
            // Loads the box through its UDO by code and then deletes it, so the key lookup must
            // run before Delete.
            var udo = Core2.CoreManager.GetUDO(conn.Token, "CT_CW_OBTN") as WMS.API.BusinessObjects.CatchWeight.IBatchCatchWeight;
            udo.GetByKey(code);
            udo.Delete();
        }

        /// <summary>
        /// Print catch weight label
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="documentType"></param>
        /// <param name="printerName"></param>
        /// <param name="itemCode"></param>
        /// <param name="inventoryUomQty"></param>
        /// <param name="catchWeightQty"></param>
        /// <param name="distNumber"></param>
        /// <param name="udfs"></param>
        public void PrintingCatchWeightLabel(WMSConnection conn, string documentType, string printerName, string itemCode, double inventoryUomQty, double catchWeightQty, string distNumber, string cardCode = "", BusinessProperties udfs = null)
        {
            // Items that are not catch-weight items print nothing.
            if (conn.IsCatchWeightItem(itemCode))
            {
                // Printing runs on a background task and the method returns without waiting.
                // Exceptions raised inside are not passed back to the caller.
                Task.Run(() =>
                {
                    List<DictionaryKeyValue> parameters = new List<DictionaryKeyValue>();
                    // Without udfs, labels print with an empty parameter list.
                    if (udfs != null)
                    {

                        foreach (var item in udfs)
                        {
                            parameters.Add(new DictionaryKeyValue { ParameterKey = item.Name, ParameterValue = item.Value.ToString(), ParameterType = item.Value.GetType().ToString() });
                        }
                    }
                    var printer = new CylaLia.WebAPI.Model.Printer.Printer(documentType, conn, printerName);
                    // Labels print only when the printer connects and reports add or change
                    // status. Otherwise nothing is printed, and the caller is not told.
                    if (printer.StatusConnect)
                    {
                        if (printer.StatusAdd || printer.StatusChange)
                        {
                            // The split matches the second branch of AddSubLineReceiptTransaction:
                            // catchWeightQty 2.5 and inventoryUomQty 5 give labels of 2, 2 and 1.
                            var eachCount = (int)Math.Ceiling(catchWeightQty);
                            double qtyToLabel = Math.Round(inventoryUomQty / catchWeightQty, FormattingSapSettings.Manager.QtyPrecision);
                            for (int i = 0; i < eachCount; i++)
                            {
                                if ((eachCount - 1) == i)
                                {
                                    // The last label takes the remainder, so the printed amounts
                                    // add back to inventoryUomQty.
                                    double qtyForThisPrint = (inventoryUomQty - ((eachCount - 1) * qtyToLabel));
                                    printer.PrintingItemLabelWithoutTask(itemCode, qtyForThisPrint, distNumber, "", DateTime.MinValue, DateTime.MinValue, qtyForThisPrint, conn.GetInventoryUoM(itemCode), cardCode, parameters, -1, -1, "N", "A", documentType, "", "");
                                }
                                else
                                {
                                    double qtyForThisPrint = qtyToLabel;
                                    printer.PrintingItemLabelWithoutTask(itemCode, qtyForThisPrint, distNumber, "", DateTime.MinValue, DateTime.MinValue, qtyForThisPrint, conn.GetInventoryUoM(itemCode), cardCode, parameters, -1, -1, "N", "A", documentType, "", "");
                                }
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Get Rest margin for specific Item
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="itemCode"></param>
        /// <returns></returns>
        public double GetRestMarginForItem(WMSConnection conn, string itemCode)
        {
            // Reads the item's U_CWRestQtyMargin from OITM. A missing item or empty value is
            // handled by ExecuteScalar.
            return conn.ExecuteScalar<double>($"SELECT \"U_CWRestQtyMargin\" FROM \"OITM\" WHERE \"ItemCode\" = {ParamBuilder.ParseParameter(itemCode)}");
        }
    }
}
