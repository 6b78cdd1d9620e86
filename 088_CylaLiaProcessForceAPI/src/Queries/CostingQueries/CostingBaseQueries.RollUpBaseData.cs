/*
 * Builds and runs the queries that feed a costing roll-up. Each method creates its own
 * QueryManager, binds it to the caller's connection, loads SQL text by key from
 * QueryResourceManager and executes it with the token, returning the recordset. GetRollUpBaseData
 * passes the filter values together with 0/1 flags that record which filters were given. The other
 * readers splice a table name into the SQL text with string.Format, but only after
 * EnsureSafeTableName has checked its characters.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Data.Common;
using CylaLia.ProcessForce.API.Resources.Costing;
using CylaLia.ProcessForce.API.Costing.New;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.CostingQueries
{
    public partial class CostingBaseQueries
    {
        [Log("extreeme")]
        public CTRecordset GetRollUpBaseData(string Token, RollUpParameters parameters, DbConnection connection)
        {
            CTRecordset rollUpBaseData;
            var queryManager = new QueryManager();
            try
            {
                queryManager.SetConnection(connection);

                // A bound counts as given only when it is non-empty. For example, ItemCodeFrom
                // "A100" and ItemCodeTo "" produce HasFromItem 1 and HasToItem 0.
                int hasFromItem = string.IsNullOrEmpty(parameters.ItemCodeFrom) ? 0 : 1;
                int hasToItem = string.IsNullOrEmpty(parameters.ItemCodeTo) ? 0 : 1;

                // A group ID of "-1" is turned into an empty string, so it counts as no group and
                // HasItmGrp becomes 0. The change is written back into the caller's parameters
                // object and is still there after the call.
                parameters.ItmGrpID = parameters.ItmGrpID == "-1" ? "" : parameters.ItmGrpID;

                int hasItemGroup = string.IsNullOrEmpty(parameters.ItmGrpID) ? 0 : 1;
                // The boolean goes to the query as the character "Y" or "N".
                var overStructure = parameters.OverStructure ? "Y" : "N";

                queryManager.CommandText = QueryResourceManager.GetResurce("GetRollUpBaseData");

                queryManager.AddParameter("HasFromItem", hasFromItem);
                queryManager.AddParameter("HasToItem", hasToItem);
                queryManager.AddParameter("HasItmGrp", hasItemGroup);

                queryManager.AddParameter("ItmGrp", parameters.ItmGrpID);
                queryManager.AddParameter("FromItem", parameters.ItemCodeFrom);
                queryManager.AddParameter("ToItem", parameters.ItemCodeTo);
                queryManager.AddParameter("Revision", parameters.Revision);
                // Only SqlProperties is turned from null into an empty string. The other string
                // values, such as FromItem, are passed exactly as they arrive, null included.
                queryManager.AddParameter("SqlItemProp", string.IsNullOrEmpty(parameters.SqlProperties) ? "" : parameters.SqlProperties);
                queryManager.AddParameter("OverStructure", overStructure);

                // HasRevision follows the same rule as the other flags: it is 1 only for a
                // non-empty Revision.
                if (string.IsNullOrEmpty(parameters.Revision))
                    queryManager.AddParameter("HasRevision", 0);
                else
                    queryManager.AddParameter("HasRevision", 1);

                rollUpBaseData = queryManager.Execute(Token);
                return rollUpBaseData;
            }
            catch (Exception)
            {
                // The bare throw rethrows the exception with its original stack trace, so callers
                // receive the error exactly as it was raised.
                throw;
            }
        }

        [Log("extreeme")]
        public CTRecordset GetAllItemsInventroyUoM(string token, string allItemsTableName, DbConnection connection)
        {
            CTRecordset retVal;
            var queryManager = new QueryManager();
            try
            {
                queryManager.SetConnection(connection);
                // The resource text holds a format placeholder, and the checked table name is
                // written into it. A table name is an identifier and cannot be sent as a bound
                // parameter, so it becomes part of the SQL text itself.
                queryManager.CommandText = string.Format(QueryResourceManager.GetResurce("GetAllItemsInventroyUoM"), EnsureSafeTableName(allItemsTableName));
                retVal = queryManager.Execute(token);
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log("extreeme")]
        public CTRecordset GetAllItemData(string token, string allItemsTableName, DbConnection connection)
        {
            CTRecordset retVal;
            var queryManager = new QueryManager();
            try
            {
                queryManager.SetConnection(connection);
                queryManager.CommandText = string.Format(QueryResourceManager.GetResurce("GetAllItemData"), EnsureSafeTableName(allItemsTableName));
                retVal = queryManager.Execute(token);
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log("extreeme")]
        public CTRecordset GetAllRtgNames(string token, string allItemsTableName, DbConnection connection)
        {
            CTRecordset retVal;
            var queryManager = new QueryManager();
            try
            {
                queryManager.SetConnection(connection);
                queryManager.CommandText = string.Format(QueryResourceManager.GetResurce("GetAllRtgNames"), EnsureSafeTableName(allItemsTableName));
                retVal = queryManager.Execute(token);
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        [Log("extreeme")]
        public CTRecordset GetAllOprNames(string token, string allItemsTableName, DbConnection connection)
        {
            CTRecordset retVal;
            var queryManager = new QueryManager();
            try
            {
                queryManager.SetConnection(connection);
                queryManager.CommandText = string.Format(QueryResourceManager.GetResurce("GetAllOprNames"), EnsureSafeTableName(allItemsTableName));
                retVal = queryManager.Execute(token);
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Item code and name of the items of the roll-up's item table, as GetAllOprNames does for
        /// the operations.
        /// </summary>
        public CTRecordset GetAllItemNames(string token, string allItemsTableName, DbConnection connection)
        {
            var queryManager = new QueryManager();
            queryManager.SetConnection(connection);
            queryManager.CommandText = string.Format(QueryResourceManager.GetResurce("GetAllItemNames"), EnsureSafeTableName(allItemsTableName));
            return queryManager.Execute(token);
        }

        /// <summary>
        /// Returns the name unchanged if every character is a letter, a digit or one of _ # " . [ ]
        /// @ $. Otherwise it throws ArgumentException. For example, "[#Items_1]" passes, while
        /// "Items 1" fails at the space.
        /// </summary>
        private static string EnsureSafeTableName(string tableName)
        {
            // A null or empty name skips the check and is returned as it is, so string.Format
            // inserts nothing into the placeholder.
            if (string.IsNullOrEmpty(tableName))
                return tableName;

            foreach (var ch in tableName)
            {
                // char.IsLetterOrDigit accepts Unicode letters and digits as well as ASCII ones.
                if (!char.IsLetterOrDigit(ch) && "_#\".[]@$".IndexOf(ch) < 0)
                    throw new ArgumentException("Invalid table name.", nameof(tableName));
            }
            return tableName;
        }
    }
}
