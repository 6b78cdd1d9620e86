/*
 * Static lookups over the ProcessForce user tables for routings, IO properties, resources, bills
 * of materials and per-item formulas. Each query method builds a new QueryManager, sets one table,
 * the result columns and the where columns, then calls ExecuteSimpleParameters with the token
 * followed by the key values and disposes the record set when done. The four routing and
 * IO-property lookups return an empty string when the key is null or empty or when no row matches.
 * GetSpecificFormula picks a formula column by formula type and uses the company default unless
 * the item turns inheritance off.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static string GetRoutingName(string Token, string RtgCode)
            {
                if (string.IsNullOrEmpty(RtgCode))
                    return string.Empty;
                QueryManager Q = new CylaLia.Core.DI.Database.QueryManager();
                Q.SimpleTableName = "@CT_PF_ORTG";
                Q.SetSimpleResultFields(new string[] { "U_RtgName" });
                Q.SetSimpleWhereFields(new string[] { "U_RtgCode" });

                // Values after the token bind by position to the where fields set above, so here
                // RtgCode is matched against U_RtgCode.
                using (var r = Q.ExecuteSimpleParameters(Token, RtgCode))
                {
                    // Checking for zero rows before touching Fields means an unknown routing code
                    // gives an empty string instead of a field read on an empty set.
                    if (r.RecordCount == 0) return string.Empty;
                    return r.Fields.Item("U_RtgName").Value;
                }
            }

            /// <summary>
            /// Same lookup as GetRoutingName but returns the table's Code column, turning a routing
            /// code into the row key.
            /// </summary>
            public static string GetRoutingCode(string Token, string RtgCode)
            {
                if (string.IsNullOrEmpty(RtgCode))
                    return string.Empty;
                QueryManager Q = new CylaLia.Core.DI.Database.QueryManager();
                Q.SimpleTableName = "@CT_PF_ORTG";
                Q.SetSimpleResultFields(new string[] { "Code" });
                Q.SetSimpleWhereFields(new string[] { "U_RtgCode" });

                using (var r = Q.ExecuteSimpleParameters(Token, RtgCode))
                {
                    if (r.RecordCount == 0) return string.Empty;
                    return r.Fields.Item("Code").Value;
                }
            }

            public static string GetIOPropertyName(string Token, string prpCode)
            {
                if (string.IsNullOrEmpty(prpCode))
                    return string.Empty;
                QueryManager Q = new CylaLia.Core.DI.Database.QueryManager();
                Q.SimpleTableName = "@CT_PF_OIOP";
                Q.SetSimpleResultFields(new string[] { "U_PrpName" });
                Q.SetSimpleWhereFields(new string[] { "U_PrpCode" });

                using (var r = Q.ExecuteSimpleParameters(Token, prpCode))
                {
                    if (r.RecordCount == 0) return string.Empty;
                    return r.Fields.Item("U_PrpName").Value;
                }
            }

            /// <summary>
            /// Same query as GetIOPropertyName but returns the row's Code column.
            /// </summary>
            public static string GetIOPropertyCode(string Token, string prpCode)
            {
                if (string.IsNullOrEmpty(prpCode))
                    return string.Empty;
                QueryManager Q = new CylaLia.Core.DI.Database.QueryManager();
                Q.SimpleTableName = "@CT_PF_OIOP";
                Q.SetSimpleResultFields(new string[] { "Code" });
                Q.SetSimpleWhereFields(new string[] { "U_PrpCode" });

                using (var r = Q.ExecuteSimpleParameters(Token, prpCode))
                {
                    if (r.RecordCount == 0) return string.Empty;
                    return r.Fields.Item("Code").Value;
                }
            }

            public static int GetNumberOfResources(string Token, string ResourceCode)
            {
                QueryManager Q = new CylaLia.Core.DI.Database.QueryManager();
                Q.SimpleTableName = "@CT_PF_ORSC";
                Q.SetSimpleResultFields(new string[] { "U_ResourceCount" });
                Q.SetSimpleWhereFields(new string[] { "U_RscCode  " });

                using (var r = Q.ExecuteSimpleParameters(Token, ResourceCode))
                {
                    return r.Fields.Item("U_ResourceCount").Value;
                }
            }
            public static ResourceType GetResourceType(string Token, string rscCode)
            {
                QueryManager Q = new CylaLia.Core.DI.Database.QueryManager();
                Q.SimpleTableName = "@CT_PF_ORSC";
                Q.SetSimpleResultFields(new string[] { "U_RscType " });
                Q.SetSimpleWhereFields(new string[] { "U_RscCode" });
                using (var r = Q.ExecuteSimpleParameters(Token, rscCode))
                {
                    // "M" gives Machine, "L" gives Labour and "T" gives Tool; any other letter,
                    // including an empty one, also falls back to Machine.
                    switch ((string)r.Fields.Item("U_RscType").Value)
                    {
                        case "M":
                            return ResourceType.Machine;
                        case "L":
                            return ResourceType.Labour;
                        case "T":
                            return ResourceType.Tool;
                        default:
                            return ResourceType.Machine;
                    }
                }
            }
            /// <summary>
            /// Looks up the BOM header batch size for an item and revision; when no header row
            /// exists the method returns 1, so callers dividing by the batch size never get zero
            /// from that path.
            /// </summary>
            public static double GetBillOfMaterialsBatchSize(string token, string itemCode, string revCode)
            {
                QueryManager q = new QueryManager();
                q.SimpleTableName = "@CT_PF_OBOM";
                q.SetSimpleResultFields(new string[] { "U_BatchSize" });
                // Order matters: itemCode binds to U_ItemCode and revCode to U_Revision, matching
                // the two arguments passed below.
                q.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
                using (var r = q.ExecuteSimpleParameters(token, itemCode, revCode))
                {
                    if (r.RecordCount == 0)
                    {
                        return 1;
                    }
                    return r.Fields.Item("U_BatchSize").Value;
                }
            }

            /// <summary>
            /// Returns the formula code for the chosen formula type, either the item's own value or
            /// the company-wide default, and empty for an unrecognised type.
            /// </summary>
            public static string GetSpecificFormula(string token, string itemCode, FormulaType ftype)
            {
                string fieldKey;
                string defaultKey = string.Empty;
                // Each case sets both the item column to read and the company default, fetching
                // the default before the item row is known to need it.
                switch (ftype)
                {
                    case FormulaType.ItemsFormula:
                        fieldKey = "U_ItemsFml";
                        defaultKey = ProcessForceCompany.GetItemsDefaultFormula(token);
                        break;
                    case FormulaType.CoProductFormula:
                        fieldKey = "U_CoPrFml";
                        defaultKey = ProcessForceCompany.GetCoProductsDefaultFormula(token);
                        break;
                    case FormulaType.ScrapFormula:
                        defaultKey = ProcessForceCompany.GetScrapsDefaultFormula(token);
                        fieldKey = "U_ScrapFml";
                        break;
                    case FormulaType.PhantomFormula:
                        defaultKey = ProcessForceCompany.GetPhantomsDefaultFormula(token);
                        fieldKey = "U_PhanFml";
                        break;
                    default:
                        return string.Empty;
                }
                using (var r = CylaLia.ProcessForce.API.Queries.Query.TechnologyQueries.GetAllFormulaBasedOnItemCode(token,itemCode))
                {
                    string formulaInheritance = r.Fields.Item("U_InheritFmla").Value.ToString();

                    string codeValue = r.Fields.Item(fieldKey).Value.ToString();
                    // Only an exact "N" keeps the item's own formula; any other flag value falls
                    // through to the default. Example: with U_InheritFmla "Y" and ScrapFormula,
                    // the result is GetScrapsDefaultFormula, whatever U_ScrapFml holds.
                    if (formulaInheritance == "N") 
                    {
                        return codeValue;
                    } 
                    else return defaultKey;

                }
            }
        }

    }
}
