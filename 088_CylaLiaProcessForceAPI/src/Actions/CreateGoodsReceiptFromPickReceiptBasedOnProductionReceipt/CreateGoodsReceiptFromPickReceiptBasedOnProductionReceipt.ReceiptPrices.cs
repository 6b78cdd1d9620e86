/*
 * Works out the prices written back to the reevaluation lines held in reevalInformation when goods
 * are received, and provides two lookups: one on the item master and one for subcontracting base
 * documents. UpdateProdReceiptPrices reads the receipt valuation type for the session Token. It
 * then leaves prices to Costing, prices each line from item costing, or spreads a dynamic cost
 * across lines. For the dynamic case it calls GetFixedVariableValue to add fixed and variable
 * overhead per line.
 */
namespace CylaLia.ProcessForce.API.Actions.CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
{
    using System.Linq;
    using CylaLia.Core.DI.Database;
    using CylaLia.ProcessForce.API.Core;
    using CylaLia.ProcessForce.API.Enumerators;
    using CylaLia.ProcessForce.API.Queries;
    using SAPbobsCOM;
    using Tools;

    internal partial class CreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt : PFAction, ICreateGoodsReceiptFromPickReceiptBasedOnProductionReceipt
    {
        /// <summary>
        /// All four outputs start at zero and stay zero when no row is found, so a line with no
        /// overhead setup gets no overhead added.
        /// </summary>
        private void GetFixedVariableValue(string ItemCode, string revision, string Warehouse, out decimal fixedValue, out decimal fixedPercent, out decimal overheadValue, out decimal overheadPercent)
        {
            fixedPercent = 0;
            fixedValue = 0;
            overheadPercent = 0;
            overheadValue = 0;
            // The query takes warehouse before revision, unlike this method's own parameter order.
            using (var rs = Queries.Query.CostingQueries.GetFixedVariableValueForItem(Token, ItemCode, Warehouse, revision))
            {
                if (rs.RecordCount == 0)
                {
                    return;
                }

                // Only the first returned row is read.
                fixedPercent = (decimal)rs.Fields.Item("U_FixOHPrct").Value;
                fixedValue = (decimal)rs.Fields.Item("U_FixOH").Value;
                overheadValue = (decimal)rs.Fields.Item("U_VarOH").Value;
                overheadPercent = (decimal)rs.Fields.Item("U_VarOHPrct").Value;
            }
        }

        /// <summary>
        /// Returns false only for the Costing type, leaving lines untouched; otherwise returns
        /// true. ItemBackflushDocEntry and ScrCopDocEntry are used only by the Dynamic case.
        /// </summary>
        private bool UpdateProdReceiptPrices(int ItemBackflushDocEntry, int ScrCopDocEntry)
        {
            ReceiptEvaluationType type = Tools.ItemUtils.GetReceiptReevaluationType(Token);
            switch (type)
            {
                case ReceiptEvaluationType.Costing: //dont alter value as they will be calculated in Costing
                    return false;

                case ReceiptEvaluationType.ItemCosting:
                    foreach (var line in reevalInformation)
                    {
                        // For example, a costing price of 12.5 and a receipt quantity of 4 give a
                        // line total of 50 and U_Price 12.5.
                        double octPrice = Tools.ItemUtils.Costing.GetReceiptPriceExForHeader(Token, line.ItemCode, line.WhsCode, line.Revision, line.RoutingCode);
                        line.TotalLineValue = octPrice * line.ReceiptQuantity;
                        line.Update = true;
                        line.RequiredItemLine.U_Price = octPrice;
                    }

                    break;

                case ReceiptEvaluationType.Dynamic:
                    // Grouping by MorDocEntry means one cost query per group, with that cost
                    // shared only among the group's lines.
                    foreach (var grouppedLines in reevalInformation.GroupBy(p => new
                    {
                        p.MorDocEntry
                    }).Select(p => new
                    {
                        p.Key,
                        Lines = p
                    }))
                    {
                        using (var rs = Queries.Query.SystemQueries.GetDynamicCostForReceipt(Token, grouppedLines.Key.MorDocEntry, ItemBackflushDocEntry, ScrCopDocEntry))
                        {
                            decimal ttTotalCost = 0;
                            if (rs.RecordCount == 0)
                            {
                                ttTotalCost = 0;
                            }

                            // The first field is negated and then floored at zero, so a value of
                            // -300 yields a cost of 300, while a positive value yields 0.
                            ttTotalCost = (decimal)rs.Fields.Item(0).Value * -1;
                            if (ttTotalCost < 0)
                            {
                                ttTotalCost = 0;
                            }

                            var totalQty = grouppedLines.Lines.Sum(p => (decimal)p.ReceiptQuantity);

                            //loosing accuracy to count /qty per line
                            foreach (var line in grouppedLines.Lines)
                            {
                                decimal cost = 0;
                                decimal FixedValue;
                                decimal FixedPercent;
                                decimal OverheadValue;
                                decimal OverheadPercent;
                                GetFixedVariableValue(line.ItemCode, line.Revision, line.WhsCode, out FixedValue, out FixedPercent, out OverheadValue, out OverheadPercent);
                                if (cost < 0)
                                {
                                    cost = 0;
                                }

                                // Each line gets a share in proportion to its quantity. For
                                // example, a cost of 300, a line quantity of 2 and a group total
                                // of 6 give 100. With FixedValue 5, FixedPercent 10, OverheadValue
                                // 0 and OverheadPercent 20, this becomes 100 + 15 + 20 = 135, and
                                // U_Price becomes 67.5.
                                decimal lineCost = ttTotalCost * (decimal)line.ReceiptQuantity / totalQty;
                                // A zero share leaves cost at zero, so fixed amounts are not added
                                // to lines with no share.
                                if (lineCost != 0)
                                {
                                    cost = lineCost + (FixedValue + (FixedPercent / 100) * lineCost) + (OverheadValue + (OverheadPercent / 100) * lineCost);
                                }

                                line.TotalLineValue = (double)cost;
                                // U_Price is the unit price and needs a nonzero ReceiptQuantity.
                                line.RequiredItemLine.U_Price = (double)(cost / (decimal)line.ReceiptQuantity);
                                line.Update = true;
                            }

                            // Rounding and overhead can make the lines differ from the group cost.
                            // Only a positive shortfall is added, to the first line's total only
                            // (its U_Price is unchanged); an excess from overhead is kept.
                            var LinesTotal = grouppedLines.Lines.Sum(p => p.TotalLineValue);
                            var diff = (double)ttTotalCost - LinesTotal;
                            if (diff > 0)
                            {
                                grouppedLines.Lines.First().TotalLineValue += diff;
                            }
                        }
                    }

                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns true for labour items (ItemType "L") or for items that are both non-inventory
        /// and issued by method "B". The first row is read without checking that the item exists.
        /// </summary>
        private bool CheckNonStockItem(string tokem, string ItemCode)
        {
            var qm = new QueryManager();

            qm.SimpleTableName = "OITM";
            qm.SetSimpleResultFields("ItemType", "InvntItem", "IssueMthd");
            qm.SetSimpleWhereFields("ItemCode");

            using (var rs = qm.ExecuteSimpleParameters(tokem, ItemCode))
            {
                dynamic itemType = rs.Fields.Item("ItemType").Value;
                if (itemType == "L")//labour
                {
                    return true;
                }

                dynamic invntItem = rs.Fields.Item("InvntItem").Value;
                dynamic isueMethod = rs.Fields.Item("IssueMthd").Value;

                return invntItem == "N" && isueMethod == "B";
            }
        }

        /// <summary>
        /// Looks first for an open purchase order line whose U_DocEntry, U_ItemType "IT" and
        /// U_LineNum point back to the given document line, and then for a purchase request line.
        /// All outputs stay zero when neither is found.
        /// </summary>
        private void GetSubContractingBaseReferences(int DocEntry, int LineNum, out int BaseEntry, out int BaseLine, out int basetype)
        {
            BaseEntry = 0;
            BaseLine = 0;
            basetype = 0;

            var docEntryString = DocEntry.ToString();
            var qm = new QueryManager();
            qm.SimpleTableName = "POR1";
            qm.SetSimpleResultFields("DocEntry", "LineNum");

            qm.SetSimpleWhereFields("U_DocEntry", "U_ItemType", "U_LineNum", "LineStatus");
            using (var rs = qm.ExecuteSimpleParameters(Token, docEntryString, "IT", LineNum, "O"))
            {
                if (rs.RecordCount > 0)
                {
                    BaseEntry = rs.Fields.Item(0).Value;
                    BaseLine = rs.Fields.Item(1).Value;
                    basetype = (int)BoObjectTypes.oPurchaseOrders;
                    return;
                }
            }
            // Only the table changes, so the result and where fields set above still apply to the
            // purchase request lines.
            qm.SimpleTableName = "PRQ1";
            using (var rs = qm.ExecuteSimpleParameters(Token, docEntryString, "IT", LineNum, "O"))
            {
                if (rs.RecordCount > 0)
                {
                    BaseEntry = rs.Fields.Item(0).Value;
                    BaseLine = rs.Fields.Item(1).Value;
                    basetype = (int)BoObjectTypes.oPurchaseRequest;
                }
            }
        }
    }
}
