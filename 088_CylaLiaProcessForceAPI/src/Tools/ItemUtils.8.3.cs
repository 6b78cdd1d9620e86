namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public class Technology
        {
            /// <summary>
            /// Returns the main, co-product, by-product and scrap yield formulas for the item. All
            /// four always come from the same source, either the item or the defaults.
            /// </summary>
            public static YieldFormulasClass GetYieldFormulas(string token, string itemCode)
            {
                YieldFormulasClass yieldFormulasClass = new YieldFormulasClass();
                using (CylaLia.Core.DI.Database.CTRecordset rs = Queries.Query.TechnologyQueries.GetAllFormulaYieldsBasedOnItemCode(token, itemCode))
                {
                    dynamic UInheritFormula = rs.Fields.Item("U_InheritFmla").Value;
                    // Only the exact value "Y" switches to the configured defaults. Any other
                    // value, including "N" or empty, uses the formulas stored on the item itself.
                    if (UInheritFormula.ToString() == "Y")
                    {
                        CylaLia.Core.DI.Database.QueryManager queryManager = new CylaLia.Core.DI.Database.QueryManager();
                        queryManager.SimpleTableName = "@CT_PF_CONFIG";
                        queryManager.SetSimpleResultFields("U_Dflt_YieldFormula","U_Dflt_CYieldFormula","U_Dflt_IYieldFormula","U_Dflt_SYieldFormula");
                        // The defaults are taken from the current row of the configuration table,
                        // not from the item.
                        using (CylaLia.Core.DI.Database.CTRecordset rs2 = (CylaLia.Core.DI.Database.CTRecordset)queryManager.ExecuteSimpleParameters(token))
                        {
                            yieldFormulasClass.YieldFormula = rs2.Fields.Item("U_Dflt_YieldFormula").Value;
                            yieldFormulasClass.CoProductYieldFormula = rs2.Fields.Item("U_Dflt_CYieldFormula").Value;
                            yieldFormulasClass.ByProductYieldFormula = rs2.Fields.Item("U_Dflt_IYieldFormula").Value;
                            yieldFormulasClass.ScrapYieldFormula = rs2.Fields.Item("U_Dflt_SYieldFormula").Value;
                        }
                    }
                    else
                    {
                        yieldFormulasClass.YieldFormula = rs.Fields.Item("U_YieldFml").Value;
                        yieldFormulasClass.CoProductYieldFormula = rs.Fields.Item("U_CoPrYFml").Value;
                        yieldFormulasClass.ByProductYieldFormula = rs.Fields.Item("U_ByPrYFml").Value;
                        yieldFormulasClass.ScrapYieldFormula = rs.Fields.Item("U_ScrYFml").Value;
                    }
                }
                return yieldFormulasClass;
            }

            public class YieldFormulasClass
            {
                public string YieldFormula { get; set; }
                public string CoProductYieldFormula { get; set; }
                public string ByProductYieldFormula { get; set; }
                public string ScrapYieldFormula { get; set; }
            }
        }

        public partial class Costing
        {
            public static CylaLia.ProcessForce.API.Tools.ItemUtils.Costing.ResourceCostingData GetResourceCost(string Token, string ResurceCode)
            {
                ResourceCostingData resourceCostingData = new ResourceCostingData();
                using (CylaLia.Core.DI.Database.CTRecordset rs = CylaLia.ProcessForce.API.Queries.Query.CostingQueries.GetResourceCosts(Token, ResurceCode))
                {
                    // Cost rates are read only when the resource has exactly four cost rows; any
                    // other count, including zero, returns an empty ResourceCostingData with
                    // nothing filled in.
                    if (rs.RecordCount == 4)
                    {
                        string CostType = string.Empty;
                        for (int i = 0; i < rs.RecordCount; i++)
                        {
                            CostType = rs.Fields.Item("U_CostType").Value;
                            // Each cost type fills its own bucket: QT is queue, ST is setup, RT is
                            // run and TT is stock. An unknown type is skipped but still uses up
                            // one of the four rows, and a repeated type overwrites the earlier
                            // row's values.
                            switch (CostType)
                            {
                                case "QT":
                                    resourceCostingData.QueueCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    resourceCostingData.QueueCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    resourceCostingData.QueueCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "ST":
                                    resourceCostingData.SetupCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    resourceCostingData.SetupCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    resourceCostingData.SetupCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "RT":
                                    resourceCostingData.RunCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    resourceCostingData.RunCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    resourceCostingData.RunCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                case "TT":
                                    resourceCostingData.StockCost.HourRate = rs.Fields.Item("U_HourRate").Value;
                                    resourceCostingData.StockCost.FixedCost = rs.Fields.Item("U_FixOHSubTotal").Value;
                                    resourceCostingData.StockCost.VariableCost = rs.Fields.Item("U_VarOHSubTotal").Value;
                                    break;
                                default:
                                    break;
                            }
                            // MoveNext must stay at the end of the loop body, because the fields
                            // above always read the current row; without it the same row would be
                            // read four times.
                            rs.MoveNext();
                        }
                        return resourceCostingData;
                    }
                    return new ResourceCostingData();
                }
            }
        }
    }
}
