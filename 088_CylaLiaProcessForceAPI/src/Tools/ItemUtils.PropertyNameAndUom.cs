/*
 * Each helper looks up one value in a user table by a code and returns it as a string, using the
 * caller's Token for the query. Three methods run the same single-field query on "@CT_PF_OIPR",
 * keyed by U_PrpCode, and differ only in the column they read (U_PrpName, Code or U_UoM);
 * GetWordCode reads Code from "@CT_PF_OWRD" through one static call instead.
 */
using CylaLia.Core.DI.Database;
using System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class ItemDetails
        {
            /// <summary>
            /// function to get item property name
            /// </summary>
            /// <param name="PropertyCode">code for property</param>
            public static string GetItemDetailPropertyName(string Token, string PropertyCode)
            {
                // A new QueryManager is built per call, so no query state is shared between the
                // lookups.
                var q = new QueryManager();
                q.SimpleTableName = "@CT_PF_OIPR";
                q.SetSimpleResultFields(new string[] { "U_PrpName" });
                q.SetSimpleWhereFields(new string[] { "U_PrpCode" });
                // The parameters array lines up by position with the where fields, so PropertyCode
                // fills U_PrpCode.
                var rs = q.ExecuteSimpleParameters(Token, new object[] { PropertyCode });
                // When no row matches, the method returns string.Empty rather than null, and still
                // releases the recordset first.
                if (rs.RecordCount == 0) { rs.CleanMemory(); return string.Empty; }
                // Only the first field of the current row is read, so if several rows match, the
                // rest are ignored.
                object r = rs.Fields.Item(0).Value;
                rs.CleanMemory();
                // Convert.ToString gives an empty string for a null value.
                return Convert.ToString(r);
            }


            /// <summary>
            /// function to get item property table code
            /// </summary>
            /// <param name="PropertyCode">code for property</param>
            public static string GetItemDetailPropertyTableCode(string Token, string PropertyCode)
            {
                var q = new QueryManager();
                q.SimpleTableName = "@CT_PF_OIPR"; ;
                q.SetSimpleResultFields(new string[] { "Code" });
                q.SetSimpleWhereFields(new string[] { "U_PrpCode" });
                var rs = q.ExecuteSimpleParameters(Token, new object[] { PropertyCode });
                if (rs.RecordCount == 0) { rs.CleanMemory(); return string.Empty; }
                object r = rs.Fields.Item(0).Value;
                rs.CleanMemory();
                return Convert.ToString(r);
            }



            /// <summary>
            /// function to get item property unit of measure
            /// </summary>
            /// <param name="PropertyCode">code for property</param>
            public static string GetItemDetailPropertyUOM(string Token, string PropertyCode)
            {
                var q = new QueryManager();
                q.SimpleTableName = "@CT_PF_OIPR"; ;
                q.SetSimpleResultFields(new string[] { "U_UoM" });
                q.SetSimpleWhereFields(new string[] { "U_PrpCode" });
                var rs = q.ExecuteSimpleParameters(Token, new object[] { PropertyCode });
                if (rs.RecordCount == 0) { rs.CleanMemory(); return string.Empty; }
                object r = rs.Fields.Item(0).Value;
                rs.CleanMemory();
                return Convert.ToString(r);
            }

            public static string GetWordCode(string Token, string WordCode)
            {
                // The arguments are table, result field, where field and value, so this looks up
                // Code where U_WordCode equals WordCode.
                string Code = QueryManager.ExecuteSimpleQuery<string>(Token, "@CT_PF_OWRD", "Code", "U_WordCode", WordCode);
                return Code;
            }

            
        }
    }
}
