using System.Collections.Generic;
using System.Linq;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {

        public partial class ItemDetails
        {
            /// <summary>
            /// Retrieves a Code field of an Item Class in CT_PF_OICL for given U_ClsCode value
            /// </summary>
            /// <param name="token">Company DB Connection Token</param>
            /// <param name="code">U_ClsCode value</param>
            /// <returns>Code field of an Item Class from CT_PF_OICL</returns>
            public static string GetItemClassificationTableCode(string token, string code)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OICL";
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_ClsCode");

                using (var ctRecordset = qm.ExecuteSimpleParameters(token, code))
                {
                    // No match gives an empty string, not null. If several rows match, only the
                    // first is read.
                    if (ctRecordset.RecordCount == 0)
                        return "";

                    // Field 0 is Code, the only result field set above.
                    return ctRecordset.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Retrieves a U_ClsName field of an Item Class in CT_PF_OICL for given U_ClsCode value
            /// </summary>
            /// <param name="token">Company DB Connection Token</param>
            /// <param name="code">U_ClsCode value</param>
            /// <returns>U_ClsName field of an Item Class from CT_PF_OICL</returns>
            public static string GetItemClassificationName(string token, string code)
            {
                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OICL";
                qm.SetSimpleResultFields("U_ClsName");
                qm.SetSimpleWhereFields("U_ClsCode");

                using (var ctRecordset = qm.ExecuteSimpleParameters(token, code))
                {
                    if (ctRecordset.RecordCount == 0)
                        return "";

                    return ctRecordset.Fields.Item(0).Value;
                }
            }

            /// <summary>
            /// Retrieves a U_ClsName fields of an Item Class in CT_PF_OICL for given U_ClsCode values.
            /// Returns a Dictionary :  U_ClsCode => U_ClsName
            /// </summary>
            /// <param name="token">Company DB Connection Token</param>
            /// <param name="codes">U_ClsCode values</param>
            /// <returns>U_ClsName fields of an Item Class from CT_PF_OICL in Dictionary</returns>
            public static System.Collections.Generic.Dictionary<string, string> GetItemClassificationNames(string token, IEnumerable<string> codes)
            {
                var names = new System.Collections.Generic.Dictionary<string, string>();
                // An empty set returns an empty map without querying. The codes are enumerated
                // here and again by Distinct, so a lazy sequence runs twice.
                if (!codes.Any()) return names;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OICL";
                qm.SetSimpleResultFields("U_ClsCode", "U_ClsName");
                qm.SetSimpleWhereFields("U_ClsCode");

                using (var ctRecordset = qm.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(codes.Distinct())))
                {
                    var resultsCount = ctRecordset.RecordCount;
                    if (resultsCount == 0) return names;

                    for (var i = 0; i < resultsCount; i++)
                    {
                        // Add throws if the table holds two rows with the same U_ClsCode. Distinct
                        // only removes duplicates from the requested codes, not from the results.
                        // Codes with no matching row are simply absent from the map.
                        names.Add(ctRecordset.Fields.Item("U_ClsCode").Value, ctRecordset.Fields.Item("U_ClsName").Value);
                        // Without advancing, every pass would read the first row again, and the
                        // second Add would throw on the repeated key.
                        ctRecordset.MoveNext();
                    }
                    return names;
                }
            }



            public static System.Collections.Generic.Dictionary<string, string> GetItemGroupNames(string token, IEnumerable<string> codes)
            {
                var names = new System.Collections.Generic.Dictionary<string, string>();
                if (!codes.Any()) return names;

                var qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIGR";
                qm.SetSimpleResultFields("U_GrpCode", "U_GrpName");
                qm.SetSimpleWhereFields("U_GrpCode");

                using (var ctRecordset = qm.ExecuteSimpleParameters(token, QueryManager.GenerateSqlInStatment(codes.Distinct())))
                {
                    var resultsCount = ctRecordset.RecordCount;
                    if (resultsCount == 0) return names;

                    for (var i = 0; i < resultsCount; i++)
                    {
                        names.Add(ctRecordset.Fields.Item("U_GrpCode").Value, ctRecordset.Fields.Item("U_GrpName").Value);
                        ctRecordset.MoveNext();
                    }
                    return names;
                }
            }


        }


    }
}
