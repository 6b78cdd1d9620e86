/*
 * Static lookup helpers that each read one value from a custom table. Every method builds a
 * QueryManager from a table name, the result fields and the where fields, then runs it with the
 * token followed by the filter values. Those values pair with the where fields by position. The
 * first three methods read a field and dispose the recordset themselves, while
 * GetBillOfMaterialCode hands the open recordset to its caller.
 */
#region
using CylaLia.Core.DI.Database;
#endregion

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils : CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            public static string GetOperationPropertyCode(string Token, string PrpCode)
            {
                CTRecordset oRS = null;
                string retVal;
                if (string.IsNullOrEmpty(PrpCode))
                {
                    retVal = string.Empty;
                }
                else
                {
                    QueryManager queryManagerOOPR = new QueryManager();
                    queryManagerOOPR.SimpleTableName = "@CT_PF_OPRO";
                    queryManagerOOPR.SetSimpleResultFields(
                        new string[] {
                             "Code"
                        }
                    );

                    queryManagerOOPR.SetSimpleWhereFields(new string[] { "U_OprPrpCode" });

                    // The token comes first, then PrpCode, which binds to U_OprPrpCode, the only
                    // where field.
                    oRS = queryManagerOOPR.ExecuteSimpleParameters(Token, PrpCode);

                    // The recordset is disposed as soon as Code has been read, so no query handle
                    // outlives the call.
                    using (oRS)
                    {
                        retVal = oRS.Fields.Item("Code").Value;
                    }
                }
                return retVal;

            }

            public static string GetOperationName(string Tokem, string OprCode)
            {
                CTRecordset oRS = null;
                string retVal;
                if (string.IsNullOrEmpty(OprCode))
                {
                    retVal = string.Empty;
                }
                else
                {

                    QueryManager queryManagerOOPR = new QueryManager();
                    queryManagerOOPR.SimpleTableName = "@CT_PF_OOPR";
                    queryManagerOOPR.SetSimpleResultFields(
                        new string[] {
                             "U_OprName"
                        }
                    );

                    queryManagerOOPR.SetSimpleWhereFields(new string[] { "U_OprCode" });
                    oRS = queryManagerOOPR.ExecuteSimpleParameters(Tokem, OprCode);
                    using (oRS)
                    {
                        retVal = oRS.Fields.Item("U_OprName").Value;
                    }
                }

                return retVal;

            }

            /// <summary>
            /// Finds the bill-of-materials Code for one item at one revision and returns an empty
            /// string when none exists.
            /// </summary>
            public static string GetBomCode(string Token, string itemCode, string Revision)
            {
                CTRecordset oRS = null;
                QueryManager queryManagerOOPR = new QueryManager();
                queryManagerOOPR.SimpleTableName = "@CT_PF_OBOM";
                queryManagerOOPR.SetSimpleResultFields(
                    new string[] {
                             "Code"
                        }
                    );

                // The where fields are listed in the order the values follow the token: itemCode
                // goes to U_ItemCode, then Revision to U_Revision.
                queryManagerOOPR.SetSimpleWhereFields(new string[] { "U_ItemCode", "U_Revision" });
                oRS = queryManagerOOPR.ExecuteSimpleParameters(Token, itemCode, Revision);

                string retriVal;

                using (oRS)
                {
                    // For example, an unknown item or revision gives RecordCount 0, so the method
                    // returns an empty string instead of reading a field.
                    if (oRS.RecordCount == 0)
                    {
                        retriVal = string.Empty;
                    }
                    else
                    {
                        retriVal = oRS.Fields.Item("Code").Value;

                    }
                }

                return retriVal;
            }

            /// <summary>
            /// Filters on item code only, so rows for every revision of the item can come back. The
            /// caller receives the open recordset and must dispose it.
            /// </summary>
            public static CTRecordset GetBillOfMaterialCode(string token, string itemCode)
            {
                QueryManager queryManager = new QueryManager();
                queryManager.SimpleTableName = "@CT_PF_OBOM";
                queryManager.SetSimpleResultFields(
                    new string[] {
                             "Code"
                        }
                    );
                queryManager.SetSimpleWhereFields(new string[] { "U_ItemCode" });
                CTRecordset oRS = queryManager.ExecuteSimpleParameters(token, itemCode);
                return oRS;
            }


        }
    }
}
