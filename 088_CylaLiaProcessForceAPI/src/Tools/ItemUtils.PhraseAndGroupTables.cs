using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Tools
{
    /// <summary>
    /// Class to manipulate Item details within ProcessForce context.
    /// </summary>
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        /// <summary>
        /// Class to get Item details within ProcessForce context.
        /// </summary>
        public partial class ItemDetails
        {
            /// <summary>
            /// Gets a Item Phrase Name within ProcessForce context.
            /// </summary>
            /// <param name="token">Token</param>
            /// <param name="code">Item Phrase Code</param>
            public static string GetItemPhraseName(string token, string code)
            {
                using (QueryManager qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_OIPH";
                    qm.SetSimpleResultFields(new string[] { "U_PhName" });
                    qm.SetSimpleWhereFields(new string[] { "U_PhCode" });

                    // The one value after the token goes to the single where field U_PhCode.
                    // Adding a where field means passing another value here.
                    using (var rs = qm.ExecuteSimpleParameters(token, code))
                    {
                        // No matching row gives an empty string, so callers cannot tell a missing
                        // phrase code from a phrase whose stored name is empty.
                        if (rs.RecordCount == 0)
                            return "";

                        // Index 0 is the only result field, U_PhName. If several rows share the
                        // code, only the first row's value is returned.
                        return rs.Fields.Item(0).Value;
                    }
                }
            }

            /// <summary>
            /// Gets a Item Classification Group Table (Header) Code within ProcessForce context.
            /// </summary>
            /// <param name="token">Token</param>
            /// <param name="groupCode">Item Classification Group Code</param>
            public static string GetItemClassificationGroupTableCode(string token, string groupCode)
            {
                using (QueryManager qm = new QueryManager())
                {
                    qm.SimpleTableName = "@CT_PF_OICG";
                    // This returns the row's Code column, not the group code that was passed in.
                    qm.SetSimpleResultFields(new string[] { "Code" });
                    qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });

                    using (var rs = qm.ExecuteSimpleParameters(token, groupCode))
                    {
                        if (rs.RecordCount == 0)
                            return "";

                        return rs.Fields.Item(0).Value;
                    }
                }
            }

            /// <summary>
            /// Gets a Item Classification Group Name within ProcessForce context.
            /// </summary>
            /// <param name="token">Token</param>
            /// <param name="groupCode">Item Classification Group Code</param>
            public static string GetItemClassificationGroupName(string token, string groupCode)
            {
                using (QueryManager qm = new QueryManager())
                {
                    // This uses the same table and key as GetItemClassificationGroupTableCode.
                    // Only the result field differs.
                    qm.SimpleTableName = "@CT_PF_OICG";
                    qm.SetSimpleResultFields(new string[] { "U_GrpName" });
                    qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });

                    using (var rs = qm.ExecuteSimpleParameters(token, groupCode))
                    {
                        if (rs.RecordCount == 0)
                            return "";

                        return rs.Fields.Item(0).Value;
                    }
                }
            }

            /// <summary>
            /// Gets a Item Groups Group Table (Header) Code within ProcessForce context.
            /// </summary>
            /// <param name="token">Token</param>
            /// <param name="groupCode">Item Groups Group Code</param>
            public static string GetItemGroupGroupTableCode(string token, string groupCode)
            {
                using (QueryManager qm = new QueryManager())
                {
                    // This is a different table from the classification lookups, although the key
                    // field has the same name, U_GrpCode.
                    qm.SimpleTableName = "@CT_PF_OIGG";
                    qm.SetSimpleResultFields(new string[] { "Code" });
                    qm.SetSimpleWhereFields(new string[] { "U_GrpCode" });

                    using (var rs = qm.ExecuteSimpleParameters(token, groupCode))
                    {
                        // Callers get an empty string for an unknown group code, not null.
                        if (rs.RecordCount == 0)
                            return "";

                        return rs.Fields.Item(0).Value;
                    }
                }
            }
        }
    }
}
