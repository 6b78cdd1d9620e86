/*
 * Looks up single values from user tables through QueryManager: the create and update dates of a
 * property row in @CT_PF_OIPR keyed by U_PrpCode, and a revision description in @CT_PF_IDT1 keyed
 * by parent item code and revision code. Each method builds a fresh query, runs it with the
 * caller's Token and the key values, and reads the first record. A missing row gives an empty
 * string, and exceptions reach the caller unchanged.
 */
namespace CylaLia.ProcessForce.API.Tools
{
    using System;
    using CylaLia.Core.DI.Database;
    using CylaLia.Core;
    using PostSharp.Patterns.Diagnostics;

    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {

        public partial class ItemDetails
        {

            /// <summary>
            /// Returns the first ten characters of the stored CreateDate's string form; a value
            /// shorter than ten characters, or one whose first ten are 1899-12-30, counts as no
            /// date and gives an empty string.
            /// </summary>
            public static string GetItemDetailPropertyCreateDate(string Token, string PropertyCode)
            {
                try
                {
                    QueryManager query = new QueryManager();
                    query.SimpleTableName = "@CT_PF_OIPR";
                    query.SetSimpleResultFields("CreateDate");
                    query.SetSimpleWhereFields("U_PrpCode");
                    // PropertyCode fills U_PrpCode, the only where field set above.
                    CTRecordset rs = (CTRecordset)query.ExecuteSimpleParameters(Token, PropertyCode);

                    if (rs.RecordCount == 0)
                    {
                        rs.CleanMemory();
                        return String.Empty;
                    }

                    // The value is copied to a string before CleanMemory releases the recordset,
                    // so it stays usable afterwards.
                    string _codeTemp = rs.Fields.Item(0).Value.ToString();
                    rs.CleanMemory();
                    if (string.IsNullOrEmpty(_codeTemp) || _codeTemp.Length < 10) return String.Empty;
                    if (_codeTemp.Substring(0, 10) == "1899-12-30") return String.Empty;
                    return _codeTemp.Substring(0, 10);
                }
                catch (Exception)
                {
                    throw;
                }

            }
            /// <summary>
            /// Same lookup and trimming rules as GetItemDetailPropertyCreateDate, but reads
            /// UpdateDate.
            /// </summary>
            public static string GetItemDetailPropertyUpdateDate(string Token, string PropertyCode)
            {
                try
                {
                    QueryManager query = new QueryManager();
                    query.SimpleTableName = "@CT_PF_OIPR";
                    query.SetSimpleResultFields("UpdateDate");
                    query.SetSimpleWhereFields("U_PrpCode");
                    CTRecordset rs = (CTRecordset)query.ExecuteSimpleParameters(Token, PropertyCode);

                    if (rs.RecordCount == 0)
                    {
                        rs.CleanMemory();
                        return String.Empty;
                    }

                    string _codeTemp = rs.Fields.Item(0).Value.ToString();
                    rs.CleanMemory();
                    if (string.IsNullOrEmpty(_codeTemp) || _codeTemp.Length < 10) return String.Empty;
                    if (_codeTemp.Substring(0, 10) == "1899-12-30") return String.Empty;
                    return _codeTemp.Substring(0, 10);
                }
                catch (Exception)
                {
                    throw;
                }

            }

            public static string GetRevisionName(string Token, string itemCode, string RevisionCode)
            {
                try
                {
                    // An empty item or revision code skips the query entirely.
                    if (String.IsNullOrEmpty(itemCode) || String.IsNullOrEmpty(RevisionCode)) return String.Empty;

                    QueryManager query = new QueryManager();
                    query.SimpleTableName = "@CT_PF_IDT1";
                    query.SetSimpleResultFields("U_Description");
                    query.SetSimpleWhereFields("U_ParentItemCode", "U_Code");

                    // Values bind in the order the where fields were set, itemCode to
                    // U_ParentItemCode and RevisionCode to U_Code, and the using block disposes
                    // the recordset on both return paths.
                    using (var rs = (CTRecordset)query.ExecuteSimpleParameters(Token, itemCode, RevisionCode))
                    {

                        if (rs.RecordCount == 0)
                        {
                            return String.Empty;
                        }

                        // Reads the description of the first matching row by field name rather
                        // than by index.
                        return rs.Fields.Item("U_Description").Value;
                    }
                }
                catch (Exception)
                {
                    throw;
                }

            }

        }

    }
}
