/*
 * Static lookup helpers for production technology data: bills of materials, routings, resources,
 * resource groups, resource and operation properties, words, operations and the MOR table. Nearly
 * every method follows the same sequence on a fresh QueryManager: set the table, then the result
 * fields, then the where fields, then call ExecuteSimpleParameters with the token followed by
 * values in the same order as the where fields. Each method then reads the returned CTRecordset
 * inside a using block, so the recordset is disposed before the method returns. The exceptions are
 * IsRoutingActive, which uses the one-call ExecuteSimpleQuery, BillOfMaterialExists with an empty
 * revision, which uses a prepared query, and GetBillOfMaterialCode, which hands its recordset to
 * the caller. No state is shared between calls, and the token is passed through unchanged to every
 * query.
 */
using CylaLia.Core.DI.Database;
using static CylaLia.ProcessForce.API.Queries.Query;
using CylaLia.Core.DI;

namespace CylaLia.ProcessForce.API.Tools
{
    public partial class ItemUtils: CylaLia.Core.DI.Tools.ItemUtils
    {
        public partial class Technology
        {
            /// <summary>
            /// Walks up the MOR parent chain by recursion and returns the DocEntry of the topmost
            /// record, the first one whose U_ParentMorDocEntry is not positive. For example, if
            /// entry 30 has parent 20 and entry 20 has parent 0, GetFirstMor(token, 30) queries 30,
            /// recurses on 20 and returns 20. The return expression is evaluated inside the using
            /// block, so each level's recordset stays open until every deeper call has returned.
            /// </summary>
            public static int GetFirstMor(string token, int docentry)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = "@CT_PF_OMOR";
                qm.SetSimpleWhereFields("DocEntry");
                qm.SetSimpleResultFields("DocEntry", "U_ParentMorDocEntry");
                using (CTRecordset crec = qm.ExecuteSimpleParameters(token, docentry))
                {
                    var parentId = crec.Fields.Item("U_ParentMorDocEntry").Value;
                    var lineDocEntry = crec.Fields.Item("DocEntry").Value;
                    return (parentId > 0) ? GetFirstMor(token, parentId) : lineDocEntry;

                }
            }

            /// <summary>
            /// Returns true when at least one row in the bill of materials table has U_ItemCode
            /// equal to itemCode. Only RecordCount is checked, so two or more matching rows give
            /// the same result as one.
            /// </summary>
            public static bool CheckItemAgainstBillOfMaterialsDefinitions(string token, string itemCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = Objects.Technology.BillOfMaterial.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields("U_ItemCode");

                using (CTRecordset crec = qm.ExecuteSimpleParameters(token, itemCode))
                {
                    int recordCount = crec.RecordCount;
                    if (recordCount == 0) {   
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// An empty or null routing code is treated as active and returns true without any
            /// query. Otherwise the routing is active only when its active field equals exactly
            /// "Y". Any other value, including one in another case, gives false.
            /// </summary>
            public static bool IsRoutingActive(string Token, string RoutingCode)
            {
                if (string.IsNullOrEmpty(RoutingCode)) return true;
                return QueryManager.ExecuteSimpleQuery<string>(Token, Routing.TableName, Routing.ActiveField, Routing.CodeField, RoutingCode) == "Y";
            }

            /// <summary>
            /// Null or empty input returns string.Empty without touching the database. Otherwise
            /// the name is read from the current row of the recordset for the matching group code.
            /// </summary>
            public static string GetResourceGroupName(string Token, string RscGrpCode)
            {
                if (string.IsNullOrEmpty(RscGrpCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = ResourceGroup.TableName;
                qm.SetSimpleResultFields(ResourceGroup.NameField);
                qm.SetSimpleWhereFields(ResourceGroup.CodeField);                
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscGrpCode))
                {
                    return crec.Fields.Item(ResourceGroup.NameField).Value;
                }

            }

            /// <summary>
            /// Reads the "Code" column of the resource group whose CodeField matches the input,
            /// rather than the name. Empty input short-circuits to string.Empty.
            /// </summary>
            public static string GetResourceGroupCode(string Token, string RscGrpCode)
            {
                if (string.IsNullOrEmpty(RscGrpCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = ResourceGroup.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(ResourceGroup.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscGrpCode))
                {
                    return crec.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// Same lookup pattern as GetResourceGroupName, applied to the resource property table.
            /// </summary>
            public static string GetResourcePropertyName(string Token, string RscPrpCode)
            {
                if (string.IsNullOrEmpty(RscPrpCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = ResourceProperty.TableName;
                qm.SetSimpleResultFields(ResourceProperty.NameField);
                qm.SetSimpleWhereFields(ResourceProperty.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscPrpCode))
                {
                    return crec.Fields.Item(ResourceProperty.NameField).Value;
                }
            }
            

            /// <summary>
            /// Returns the name of the word whose code matches RscWrdCode. Null or empty input
            /// returns string.Empty without a query.
            /// </summary>
            public static string GetWordName(string Token, string RscWrdCode)
            {
                if (string.IsNullOrEmpty(RscWrdCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = Word.TableName;
                qm.SetSimpleResultFields(Word.NameField);
                qm.SetSimpleWhereFields(Word.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscWrdCode))
                {
                    return crec.Fields.Item(Word.NameField).Value;
                }
            }

            /// <summary>
            /// Reads the "Code" column of the resource property whose CodeField matches the input.
            /// Empty input short-circuits to string.Empty.
            /// </summary>
            public static string GetResourcePropertyCode(string Token, string RscPrpCode)
            {
                if (string.IsNullOrEmpty(RscPrpCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = ResourceProperty.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(ResourceProperty.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscPrpCode))
                {
                    return crec.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// Looks up a resource by its code field and returns its name field. Empty input
            /// returns string.Empty without a query.
            /// </summary>
            public static string GetResourceName(string Token, string RscCode)
            {
                if (string.IsNullOrEmpty(RscCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = Resource.TableName;
                qm.SetSimpleResultFields(Resource.NameField);
                qm.SetSimpleWhereFields(Resource.CodeField);

                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscCode))
                {
                    return crec.Fields.Item(Resource.NameField).Value;
                }
            }

            /// <summary>
            /// Returns the "Code" column for the resource whose CodeField matches RscCode. Null or
            /// empty input returns string.Empty.
            /// </summary>
            public static string GetResourceCode(string Token, string RscCode)
            {
                if (string.IsNullOrEmpty(RscCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = Resource.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(Resource.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscCode))
                {
                    return crec.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// Returns the raw issue method value stored on the resource, as read from the
            /// recordset. Empty input yields string.Empty.
            /// </summary>
            public static string GetIssueMethod(string Token, string  RscCode)
            {
                if (string.IsNullOrEmpty(RscCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = Resource.TableName;
                qm.SetSimpleResultFields(Resource.IssueMethodField);
                qm.SetSimpleWhereFields(Resource.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, RscCode))
                {
                    return crec.Fields.Item(Resource.IssueMethodField).Value;
                }
            }

            /// <summary>
            /// Name lookup for operation properties, following the same short-circuit-then-query
            /// pattern as the resource lookups above.
            /// </summary>
            public static string GetOperationPropertyName(string Token, string PrpCode)
            {
                if (string.IsNullOrEmpty(PrpCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = OperationProperty.TableName;
                qm.SetSimpleResultFields(OperationProperty.NameField);
                qm.SetSimpleWhereFields(OperationProperty.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, PrpCode))
                {
                    return crec.Fields.Item(OperationProperty.NameField).Value;
                }
            }

            /// <summary>
            /// Reads the "Code" column of the operation property whose CodeField matches PrpCode.
            /// Empty input returns string.Empty.
            /// </summary>
            public static string GetOperationPropertyCode(string Token, string PrpCode)
            {
                if (string.IsNullOrEmpty(PrpCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = OperationProperty.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(OperationProperty.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, PrpCode))
                {
                    return crec.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// Returns the operation's name for the given code. The token parameter is passed
            /// straight through to the query.
            /// </summary>
            public static string GetOperationName(string Tokem, string OprCode)
            {
                if (string.IsNullOrEmpty(OprCode)) return string.Empty;

                QueryManager qm = new QueryManager();
                qm.SimpleTableName = Operation.TableName;
                qm.SetSimpleResultFields(Operation.NameField);
                qm.SetSimpleWhereFields(Operation.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Tokem, OprCode))
                {
                    return crec.Fields.Item(Operation.NameField).Value;
                }
      
            }

            /// <summary>
            /// Matches on both item code and revision, which are passed in that order to line up
            /// with the where fields. It returns string.Empty when no row matches, so callers can
            /// tell "no BOM" from a found code.
            /// </summary>
            public static string GetBomCode(string Token, string itemCode, string Revision)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = BillOfMaterial.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(BillOfMaterial.ItemCodeField, BillOfMaterial.RevisionField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, itemCode, Revision))
                {
                    if (crec.RecordCount == 0) return string.Empty;
                    return crec.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// Returns the open recordset of every BOM code for the item, without disposing it. The
            /// caller owns the recordset and must dispose it.
            /// </summary>
            public static CTRecordset GetBillOfMaterialCode(string token, string itemCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = BillOfMaterial.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(BillOfMaterial.ItemCodeField);
                return qm.ExecuteSimpleParameters(token, itemCode);
            }

            /// <summary>
            /// Unlike the other lookups, there is no early return for empty input: the query always
            /// runs. A result with no rows is mapped to string.Empty.
            /// </summary>
            public static string GetOperationCode(string Token, string OprCode)
            {
                QueryManager qm = new QueryManager();
                qm.SimpleTableName = Operation.TableName;
                qm.SetSimpleResultFields("Code");
                qm.SetSimpleWhereFields(Operation.CodeField);
                using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, OprCode))
                {
                    if (crec.RecordCount == 0) return string.Empty;

                    return crec.Fields.Item("Code").Value;
                }
            }

            /// <summary>
            /// A null or empty item code returns false without a query. An empty revision is routed
            /// to a dedicated prepared query, because the equality match in the else branch is used
            /// only when a revision value is given. Both branches report existence as RecordCount
            /// greater than zero.
            /// </summary>
            public static bool BillOfMaterialExists(string Token, string ItemCode, string Revision,bool returnOnlnewMors = false)
            {
                if (string.IsNullOrEmpty(ItemCode)) return false;

                if (string.IsNullOrEmpty(Revision))
                {
                    using (CTRecordset crec = Queries.Query.TechnologyQueries.BillOfMaterialExistsWithEmptyRevision(Token, ItemCode))
                    {
                        return (crec.RecordCount > 0);
                    }
                }
                else
                {
                    // With a revision given, item code and revision are bound in the same order as
                    // the where fields set on the next lines.
                    QueryManager qm = new QueryManager();
                    qm.SimpleTableName = BillOfMaterial.TableName;
                    qm.SetSimpleResultFields("Code");
                    qm.SetSimpleWhereFields(BillOfMaterial.ItemCodeField, BillOfMaterial.RevisionField);

                    using (CTRecordset crec = qm.ExecuteSimpleParameters(Token, ItemCode, Revision))
                    {
                        return (crec.RecordCount > 0);
                    }
                }
            }
        }
    }
}
