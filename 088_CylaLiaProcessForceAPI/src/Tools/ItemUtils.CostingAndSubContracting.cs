/*
 * Reads costing and subcontracting settings from the database. Each helper builds a query, reads a
 * value from the returned recordset and disposes the recordset before returning. The Costing
 * helpers return a receipt price taken from a costing query, check whether an item has positive
 * OnHand in a warehouse row of OITW, and map a cost code to its category Code. The SubContracting
 * helpers each read one field from the @CT_PF_CONFIG table with no where condition, taking the
 * first column of the current row. The remaining constructors give new objects zeroed cost entries
 * or the stored revision details.
 */
using CylaLia.Core.DI.Database;
using CQ =CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.ProcessForce.API.Documents;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Costing
        {
            /// <summary>
            /// Returns 0 when the item, warehouse or revision code is null or empty; Routing is not
            /// checked. Otherwise the price is the U_TCTotal field of the query's current row,
            /// passed through GetDoublePrcesision.
            /// </summary>
            public static double GetReceiptPriceExForHeader(string Token, string ItemCode, string WhsCode, string revCode, string Routing)
            {
                if (string.IsNullOrEmpty(ItemCode) || string.IsNullOrEmpty(WhsCode) || string.IsNullOrEmpty(revCode))
                    return 0;
                // The else pairs with this if, whose body is the using statement, so a
                // unit-testing connection type with no database gets 0 without running the query.
                if (CylaLia.Core.Connection.ConnectionHolder.connType != CylaLia.Core.Connection.ConnectionConstans.UnitTestingNoConnectionType)
                    using (CTRecordset rs = CQ.CostingQueries.GetReceiptPriceExForHeader(Token, ItemCode, WhsCode, revCode, Routing))
                        return CylaLia.Core.DI.Tools.ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCTotal").Value);  
                    else
                    return 0;          
            }

            /// <summary>
            /// Unlike the header variant, there is no argument or connection check, so the query
            /// always runs and the price is read from U_TCTotal of its current row.
            /// </summary>
            public static double GetReceiptPriceEx(string Token, string ItemCode, string WhsCode, string revCode)
            {
                using (CTRecordset rs = CQ.CostingQueries.GetReceiptPriceEx(Token, ItemCode, WhsCode, revCode))
                    return CylaLia.Core.DI.Tools.ItemUtils.GetDoublePrcesision(rs.Fields.Item("U_TCTotal").Value);
            }
            /// <summary>
            /// Returns true only when a row for this item and warehouse exists and its OnHand is
            /// above 0. A missing row or stock of 0 or less gives false.
            /// </summary>
            public static bool IsItemOnStock(string token, string itemCode, string warehouse)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "OITW";
                qm.SetSimpleResultFields("OnHand");
                qm.SetSimpleWhereFields("ItemCode", "WhsCode");
                try
                {
                    using (CTRecordset rs = qm.ExecuteSimpleParameters(token, itemCode, warehouse))
                    {
                        if (rs.RecordCount == 0)
                            return false;
                        if (rs.Fields.Item("OnHand").Value > 0)
                            return true;
                        return false;
                    }
                }
                catch
                {
                    // Any exception from building, running or reading the query is reported as not
                    // on stock instead of being thrown to the caller.
                    return false;
                }
            }

            /// <summary>
            /// Returns an empty string when no category row has this U_CostCode. Otherwise it
            /// returns the Code field of the current row.
            /// </summary>
            public static string GetCostCategoryTableCode( string token, string categoryCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OCCT";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_CostCode");
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, categoryCode))
                {
                    if (rs.RecordCount == 0)
                        return "";
                    return rs.Fields.Item("Code").Value;
                }
            }

            public partial class ResourceCostingData
            {
                /// <summary>
                /// Creates all four cost entries so that callers can set their fields without null
                /// checks.
                /// </summary>
                public ResourceCostingData()
                {
                    QueueCost  = new  ResourceCostEntry();
                    SetupCost = new ResourceCostEntry();
                    RunCost = new ResourceCostEntry();
                    StockCost = new ResourceCostEntry();
                }
            }
            public partial class ResourceCostEntry
            {
                public ResourceCostEntry()
                {
                    HourRate = 0;
                    FixedCost = 0;
                    VariableCost = 0;
                }
            }
        }

        public partial class SubContracting
        {

            /// <summary>
            /// Only a stored value of exactly "Y" gives true. Any other stored value gives false.
            /// </summary>
            public static bool CreateProcurmentDocuments(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProCreateDocSchMOR");
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token ))
                {
                    return rs.Fields.Item(0).Value == "Y";                
                }
            }

            /// <summary>
            /// A stored "PR" is cast to enum value 1, and any other stored value is cast to 0.
            /// </summary>
            public static ProcurmentDocumentType GetProcurmentDocumentType(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProDocType");
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token ))
                {
                    return (ProcurmentDocumentType)(rs.Fields.Item(0).Value == "PR" ? 1 : 0);
                }
            }

            /// <summary>
            /// Returns the U_ProSrsPurReq field from the first column of the configuration query.
            /// </summary>
            public static int GetProcurmentRequestSeries(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProSrsPurReq");
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
                {
                    return rs.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Same pattern as the request series, but reads U_ProSrsPurOrd.
            /// </summary>
            public static int GetProcurmentOrderSeries(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProSrsPurOrd");
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
                {
                    return rs.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Same pattern, but reads U_ProSrsGoodsRcpPO.
            /// </summary>
            public static int GetGoodsReceiptPOSeries(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProSrsGoodsRcpPO");
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
                {
                    return rs.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Same pattern, but reads U_ProSrsGoodsReturn.
            /// </summary>
            public static int GetGoodsReturnSeries(string token)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_CONFIG";
                qm.SetSimpleResultFields("U_ProSrsGoodsReturn");
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token))
                {
                    return rs.Fields.Item(0).Value;
                }
            }


        }

        public partial class ItemRevisionInfo
        {
            /// <summary>
            /// Stores the three arguments as given, without validation. The error message may be
            /// null or empty.
            /// </summary>
            public ItemRevisionInfo(string itemCode, string revCode, string errorMessage)
            {
                ItemCode = itemCode;
                RevisionCode = revCode;
                ErrorMessage = errorMessage;
            }
        }
    }
}
