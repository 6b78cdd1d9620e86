/*
 * Turns a bill of materials, operation, resource or routing key into the value of its Code column,
 * with one static lookup per kind, each reading its own user table. Each lookup sets up a new
 * QueryManager with the table, the result column and the filter columns, then runs it with the
 * caller's token and key values. An empty result becomes an exception specific to that kind.
 */
using System;
using CylaLia.Core.DI.Database;
using System.Runtime.CompilerServices;
using NLog;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.DynamicCosting.CostedBillOfMaterials.Data
{
    internal partial class BillOfMaterialsExtractor
    {
        #region static Methods

        /// <summary>
        /// A bill of materials is keyed by both item and revision, so two filter columns are set.
        /// The two values follow the token in the same order as those columns.
        /// </summary>
        public static string GetCode(string token, string itemCode, string revisionCode)
        {
            try
            {
                QueryManager qm = new QueryManager();

                qm.SimpleTableName = "@CT_PF_OBOM";
                qm.SetSimpleResultFields(new string[1] { "Code" });
                qm.SetSimpleWhereFields(new string[2] { "U_ItemCode", "U_Revision" });

                // The using block disposes of the recordset whether the code is returned or the
                // exception is thrown.
                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, itemCode, revisionCode))
                {
                    // No matching row means the item and revision pair is unknown. Callers then
                    // get BillOfMaterialsDoesNotExistException instead of an empty value.
                    if (rs.RecordCount == 0)
                        throw new BillOfMaterialsDoesNotExistException();

                    else
                        return rs.Fields.Item(nameof(Code)).Value;
                }
            }
            catch (Exception ex)
            {
                // throw; rethrows the caught exception unchanged with its stack trace, so callers
                // see the original query or not-found error.
                throw;
            }
        }

        /// <summary>
        /// Follows the same pattern as GetCode, filtered only on U_OprCode.
        /// </summary>
        public static string GetOperationCode(string token, string operationCode)
        {
            try
            {
                QueryManager qm = new QueryManager();

                qm.SimpleTableName = "@CT_PF_OOPR";
                qm.SetSimpleResultFields(new string[1] { "Code" });
                qm.SetSimpleWhereFields(new string[1] { "U_OprCode" });

                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, operationCode))
                {
                    if (rs.RecordCount == 0)
                        throw new OperationDoesNotExistException();
                    else
                        return rs.Fields.Item(nameof(Code)).Value;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up a resource by U_RscCode; an unknown code raises ResourceDoesNotExistException.
        /// </summary>
        public static string GetResourceCode(string token, string resourceCode)
        {
            try
            {
                QueryManager qm = new QueryManager();

                qm.SimpleTableName = "@CT_PF_ORSC";
                qm.SetSimpleResultFields(new string[1] { "Code" });
                qm.SetSimpleWhereFields(new string[1] { "U_RscCode" });

                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, resourceCode))
                {
                    if (rs.RecordCount == 0)
                        throw new ResourceDoesNotExistException();

                    else
                        return rs.Fields.Item(nameof(Code)).Value;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up a routing by U_RtgCode; an unknown code raises RoutingDoesNotExistException.
        /// </summary>
        public static string GetRoutingCode(string token, string routingCode)
        {
            try
            {
                QueryManager qm = new QueryManager();

                qm.SimpleTableName = "@CT_PF_ORTG";
                qm.SetSimpleResultFields(new string[1] { "Code" });
                qm.SetSimpleWhereFields(new string[1] { "U_RtgCode" });

                using (CTRecordset rs = qm.ExecuteSimpleParameters(token, routingCode))
                {
                    if (rs.RecordCount == 0)
                        throw new RoutingDoesNotExistException();

                    else
                        return rs.Fields.Item(nameof(Code)).Value;
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        #endregion static Methods
    }
}
