/*
 * Looks up single values from ProcessForce user tables: an input/output property code, a
 * resource's count and type, and a bill of materials batch size. Each method names one table, the
 * field to read and the fields to filter on, then runs the query with the token followed by the
 * key values and reads one field of the first result. The query manager and recordset are disposed
 * by using blocks on every return path. Where no row matches, some methods return a fixed fallback
 * instead: an empty string for the property code, and a batch size of 1.
 */
using System;
using Newtonsoft.Json;
using CylaLia.ProcessForce.API.Core;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static string GetIOPropertyCode(string Token, string prpCode)
            {
                // A null or empty property code returns an empty string without opening a query.
                if (String.IsNullOrEmpty(prpCode))
                    return String.Empty;

                using (var qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_OIOP";
                    qm.SetSimpleResultFields("Code");
                    qm.SetSimpleWhereFields("U_PrpCode");
                    using (var rs = qm.ExecuteSimpleParameters(Token, prpCode))
                    {
                        // With no matching row the field is not read, and an empty string is
                        // returned.
                        if (rs.RecordCount == 0)
                            return String.Empty;

                        return rs.Fields.Item("Code").Value;
                    }
                }
            }

            public static int GetNumberOfResources(string Token, string ResourceCode)
            {
                using (var qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_ORSC";
                    qm.SetSimpleResultFields("U_ResourceCount");
                    qm.SetSimpleWhereFields("U_RscCode  ");
                    // The resource code is the only filter value, paired with the single where
                    // field set above.
                    using (var rs = qm.ExecuteSimpleParameters(Token, ResourceCode))
                    {
                        return rs.Fields.Item("U_ResourceCount").Value;
                        
                    }
                }
               
            }

            public static CylaLia.ProcessForce.API.Enumerators.ResourceType GetResourceType(string Token,string rscCode)
            {
                using (var qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_ORSC";
                    qm.SetSimpleResultFields("U_RscType ");
                    qm.SetSimpleWhereFields("U_RscCode");
                    using (var rs = qm.ExecuteSimpleParameters(Token, rscCode))
                    {
                        // Codes "M", "L" and "T" map to Machine, Labour and Tool; any other value,
                        // for example "X", falls back to Machine.
                        switch (rs.Fields.Item("U_RscType").Value)
                        {
                            case "M":
                                return CylaLia.ProcessForce.API.Enumerators.ResourceType.Machine; 
                            case "L":
                                return CylaLia.ProcessForce.API.Enumerators.ResourceType.Labour;
                            case "T":
                                return CylaLia.ProcessForce.API.Enumerators.ResourceType.Tool;
                            default:
                                return  CylaLia.ProcessForce.API.Enumerators.ResourceType.Machine;
                        }
                    }
                }
            }

            public static double GetBillOfMaterialsBatchSize(string token,string itemCode,string revCode)
            {
                using (var qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_OBOM";
                    qm.SetSimpleResultFields("U_BatchSize");
                    // The two where fields pair in order with itemCode and revCode passed after
                    // the token below.
                    qm.SetSimpleWhereFields("U_ItemCode", "U_Revision");
                    using (var rs = qm.ExecuteSimpleParameters(token, itemCode, revCode))
                    {
                        // With no bill of materials row for this item and revision, a batch size
                        // of 1 is returned.
                        if (rs.RecordCount == 0)
                            return 1;
                        return rs.Fields.Item("U_BatchSize").Value;
                    }
                }
            }
        }
    }
}
