/*
 * Resolves an item's four yield formulas (main, co-product, by-product, scrap) and keeps a
 * per-token cache of IContainer objects. GetYieldFormulas first reads the item's own formula row;
 * its inherit flag decides whether the values come from that row or from the default columns of
 * the @CT_PF_CONFIG table. AddContainer and RemoveContainer share _containerCache, keyed by token.
 */
using CylaLia.Core.DI.Tools;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using StructureMap;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            [Log]
            public static YieldFormulasClass GetYieldFormulas(string token, string itemCode)
            {
                YieldFormulasClass ret = new YieldFormulasClass();

                // The finally block below disposes this result even when a field read throws.
                var yieldFormulas = Queries.Query.TechnologyQueries.GetAllFormulaYieldsBasedOnItemCode(token, itemCode);
                try
                {
                    var inheritFmla = yieldFormulas.Fields.Item("U_InheritFmla").Value;

                    // Only the exact string "Y" selects the configuration defaults; any other
                    // value, including an empty one, uses the item's own formula fields.
                    if (inheritFmla.ToString() == "Y")
                    {
                        var qm = new QueryManager();
                        qm.SimpleTableName = "@CT_PF_CONFIG";
                        // These four default columns line up one-to-one with the four properties
                        // set below.
                        qm.SetSimpleResultFields(new string[]
                        {
                    "U_Dflt_YieldFormula",
                    "U_Dflt_CYieldFormula",
                    "U_Dflt_IYieldFormula",
                    "U_Dflt_SYieldFormula"
                        });
                        // The result set is disposed as soon as the four defaults have been copied
                        // from its current row.
                        using (var resultSet = qm.ExecuteSimpleParameters(token))
                        {
                            ret.YieldFormula = resultSet.Fields.Item("U_Dflt_YieldFormula").Value;
                            ret.CoProductYieldFormula = resultSet.Fields.Item("U_Dflt_CYieldFormula").Value;
                            ret.ByProductYieldFormula = resultSet.Fields.Item("U_Dflt_IYieldFormula").Value;
                            ret.ScrapYieldFormula = resultSet.Fields.Item("U_Dflt_SYieldFormula").Value;
                        }
                    }
                    else
                    {
                        // This is the same four-way mapping as the defaults, but it reads the
                        // item's own columns.
                        ret.YieldFormula = yieldFormulas.Fields.Item("U_YieldFml").Value;
                        ret.CoProductYieldFormula = yieldFormulas.Fields.Item("U_CoPrYFml").Value;
                        ret.ByProductYieldFormula = yieldFormulas.Fields.Item("U_ByPrYFml").Value;
                        ret.ScrapYieldFormula = yieldFormulas.Fields.Item("U_ScrYFml").Value;
                    }
                }
                finally
                {
                    yieldFormulas?.Dispose();
                }

                return ret;
            }

            public partial class YieldFormulasClass
            {
            }
        }

        public partial class Costing
        {
            [Log]
            public static void AddContainer(string token, IContainer container)
            {
                IContainer cacheContainer = null;
                // An existing entry for the token is kept, and a second container for that token
                // is ignored; call RemoveContainer first to replace it.
                if (_containerCache.TryGetValue(token, out cacheContainer) == false)
                {
                    _containerCache.Add(token, container);
                }
            }

            [Log]
            public static void RemoveContainer(string token)
            {
                IContainer cacheContainer = null;
                // Removing a token that isn't cached does nothing.
                if (_containerCache.TryGetValue(token, out cacheContainer) == true)
                {
                    _containerCache.Remove(token);
                }
            }
        }
    }
}
