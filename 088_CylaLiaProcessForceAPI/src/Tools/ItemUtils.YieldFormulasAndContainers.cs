/*
 * Works out the four yield formulas for an item and keeps a cache of containers keyed by token.
 * GetYieldFormulas reads the item's technology record; when that record says to inherit, it takes
 * all four formulas from the default columns of the @CT_PF_CONFIG table instead of from the
 * record's own columns. AddContainer and RemoveContainer change the token cache only when the
 * token is absent or present, respectively.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Queries;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using StructureMap;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static YieldFormulasClass GetYieldFormulas(string token, string itemCode)
            {
                YieldFormulasClass yieldFormulas = new YieldFormulasClass();
                // The recordset is disposed when the block ends, after all four values have been
                // copied into yieldFormulas, so the result never depends on an open recordset.
                using (CTRecordset recordset = Query.TechnologyQueries.GetAllFormulaYieldsBasedOnItemCode(token, itemCode))
                {
                    dynamic toInherite = recordset.Fields.Item("U_InheritFmla").Value;
                    // Only the exact string "Y" selects the configured defaults; any other value,
                    // including an empty one, uses the item's own formula columns.
                    if (toInherite.ToString() == "Y")
                    {
                        QueryManager queryManager = new QueryManager();
                        queryManager.SimpleTableName = "@CT_PF_CONFIG";
                        queryManager.SetSimpleResultFields(new string[] {
                            "U_Dflt_YieldFormula", "U_Dflt_CYieldFormula", "U_Dflt_IYieldFormula", "U_Dflt_SYieldFormula"
                        });
                        // No filter parameters are set, so the defaults come from whichever row
                        // the returned configuration recordset is positioned on.
                        using (var configRecordset = queryManager.ExecuteSimpleParameters(token))
                        {
                            yieldFormulas.YieldFormula = configRecordset.Fields.Item("U_Dflt_YieldFormula").Value;
                            yieldFormulas.CoProductYieldFormula = configRecordset.Fields.Item("U_Dflt_CYieldFormula").Value;
                            yieldFormulas.ByProductYieldFormula = configRecordset.Fields.Item("U_Dflt_IYieldFormula").Value;
                            yieldFormulas.ScrapYieldFormula = configRecordset.Fields.Item("U_Dflt_SYieldFormula").Value;
                        }
                    }
                    else
                    {
                        yieldFormulas.YieldFormula = recordset.Fields.Item("U_YieldFml").Value;
                        yieldFormulas.CoProductYieldFormula = recordset.Fields.Item("U_CoPrYFml").Value;
                        yieldFormulas.ByProductYieldFormula = recordset.Fields.Item("U_ByPrYFml").Value;
                        yieldFormulas.ScrapYieldFormula = recordset.Fields.Item("U_ScrYFml").Value;
                    }
                }
                return yieldFormulas;
            }

            public Technology()
            {
            }

            public partial class YieldFormulasClass
            {
                public YieldFormulasClass()
                {
                }
            }
        }

        public partial class Costing
        {
            /// <summary>
            /// A second call with the same token keeps the first container and ignores the new one.
            /// </summary>
            public static void AddContainer(string token, IContainer container)
            {
                IContainer res;
                if (!_containerCache.TryGetValue(token, out res))
                    _containerCache.Add(token, container);
            }

            /// <summary>
            /// Removing a token that is not cached does nothing.
            /// </summary>
            public static void RemoveContainer(string token)
            {
                IContainer res;
                if (_containerCache.TryGetValue(token, out res))
                    _containerCache.Remove(token);
            }
        }
    }
}
