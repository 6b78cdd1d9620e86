using CylaLia.Core.DI.Database;
using PostSharp.Patterns.Diagnostics;
using System;
using System.Linq;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Each lookup builds its own QueryManager, so the methods share no state between calls.
        /// </summary>
        public partial class ItemDetails
        {
            #region WordDetails
            /// <summary>
            /// Returns the name of a given word
            /// </summary>
            /// <param name="Token">SAP DI API Token</param>
            /// <param name="PropertyCode">Word code</param>
            /// <returns>String with a value from OWRD based on the PropertyCode parameter</returns>
            public static string GetItemDetailWordName(string Token, string PropertyCode)
            {
                QueryManager qm = null;
                CTRecordset rs = null;
                dynamic obj;
                qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";                    qm.SetSimpleResultFields(new string[] { "U_WordName" });
                qm.SetSimpleWhereFields(new string[] { "U_WordCode" });
                // The parameter array lines up with the where fields by position, so its one value
                // matches U_WordCode.
                rs = qm.ExecuteSimpleParameters(Token, new object[] { PropertyCode });
                if (rs.RecordCount == 0)
                {
                    // CleanMemory runs on both the empty and the found path, so every exit
                    // releases the recordset.
                    rs.CleanMemory();
                    return string.Empty;
                }
                // The field is read before CleanMemory so the value is taken while the recordset
                // is still live.
                obj = rs.Fields.Item(0).Value;
                rs.CleanMemory();
                // The dynamic value is converted to string at runtime, and a non-string value
                // throws there.
                return obj;
            }

            /// <summary>
            /// Returns the remarks of a given word
            /// </summary>
            /// <param name="Token">SAP DI API Token</param>
            /// <param name="PropertyCode">Word code</param>
            /// <returns>String with a value from OWRD based on the PropertyCode parameter</returns>
            public static string GetItemDetailWordRemarks(string Token, string PropertyCode)
            {
                QueryManager qm = null;
                CTRecordset rs = null;
                dynamic obj;
                qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OWRD";                    qm.SetSimpleResultFields(new string[] { "U_WordRemarks" });
                qm.SetSimpleWhereFields(new string[] { "U_WordCode" });
                rs = qm.ExecuteSimpleParameters(Token, new object[] { PropertyCode });
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                obj = rs.Fields.Item(0).Value;
                rs.CleanMemory();
                return obj;
            }
            #endregion WordDetails

            #region PropertyDetails
            /// <summary>
            /// Returns the code of a given property
            /// </summary>
            /// <param name="Token">SAP DI API Token</param>
            /// <param name="PropertyCode">Property code</param>
            /// <returns>String with a value from OIPR based on the PropertyCode parameter</returns>
            public static string GetItemDetailPropertyCode(string Token, string PropertyCode)
            {
                QueryManager qm = null;
                CTRecordset rs = null;
                string obj;
                qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPR";                    qm.SetSimpleResultFields(new string[] { "Code" });
                qm.SetSimpleWhereFields(new string[] { "U_PrpCode" });
                // The first field is read inside the using block, before the recordset is
                // disposed.
                using (rs = qm.ExecuteSimpleParameters(Token, new object[] { PropertyCode }))
                {
                    obj = rs.Fields.Item(0).Value;
                }
                return obj;
            }

            /// <summary>
            /// Returns the creation date of a given property
            /// </summary>
            /// <param name="Token">SAP DI API Token</param>
            /// <param name="PropertyCode">Property code</param>
            /// <returns>String with a value from OIPR based on the PropertyCode parameter</returns>
            public static string GetItemDetailPropertyCreateDate(string Token, string PropertyCode)
            {
                QueryManager qm = null;
                CTRecordset rs = null;
                string s;
                qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OIPR";                    qm.SetSimpleResultFields(new string[] { "CreateDate" });
                qm.SetSimpleWhereFields(new string[] { "U_PrpCode" });
                rs = qm.ExecuteSimpleParameters(Token, new object[] { PropertyCode });
                if (rs.RecordCount == 0)
                {
                    rs.CleanMemory();
                    return string.Empty;
                }
                // A value shorter than ten characters returns empty; a longer one is cut to its
                // first ten characters.
                s = rs.Fields.Item(0).Value.ToString();
                rs.CleanMemory();
                // The length check has to come before Substring(0, 10), which throws on strings
                // shorter than ten characters. A value starting with 1899-12-30 is treated as a
                // blank date and also returns empty.
                if (string.IsNullOrEmpty(s) || s.Length < 10)
                {
                    return string.Empty;
                }
                else if (s.Substring(0, 10) == "1899-12-30")
                {
                    return string.Empty;
                }
                return s.Substring(0, 10);
            }
            #endregion PropertyDetails
        }
    }
}
