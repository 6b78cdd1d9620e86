/*
 * Each method fetches a stored SQL text by key from QueryResourceManager, wraps it in a new
 * QueryManager, binds any parameters by name, runs it with the caller's token and returns the
 * resulting CTRecordset as is. No state is shared between calls, since every method builds its own
 * QueryManager.
 */
using CylaLia.Core.DI.Database;
using System.Collections.Generic;
using CylaLia.ProcessForce.API.Resources.System;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public CTRecordset FindBatchTampate(string Token, string ItemCode)
        {
            string query = QueryResourceManager.GetResurce("FindBatchTampate");
            var manager = new QueryManager
            {
                CommandText = query
            };
            // Only ItemCode is bound; the token goes to Execute rather than into the query's
            // parameters.
            manager.AddParameter("ItemCode", ItemCode);
            var set = manager.Execute(Token);

            return set;
        }
        public CTRecordset FindSerialTemplate(string Token, string ItemCode)
        {
            string query = QueryResourceManager.GetResurce("FindSerialTemplate");
            var manager = new QueryManager
            {
                CommandText = query
            };
            manager.AddParameter("ItemCode", ItemCode);
            var set = manager.Execute(Token);

            return set;
        }

        public CTRecordset EnablePostResourceConfirmation(string token)
        {
            // The stored query runs with no parameters bound.
            var qManager = new QueryManager { CommandText = QueryResourceManager.GetResurce("EnablePostResourceConfirmation") };
            var rs = qManager.Execute(token);
            return rs;
        }
        public CTRecordset GetDefaultValueForFields(string token, string TableID)
        {
            var commandText = QueryResourceManager.GetResurce("GetDefaultValueForFields");
            var qManager = new QueryManager() { CommandText = commandText };
            qManager.AddParameter("TableID", TableID);
            var resultSet = qManager.Execute(token);
            return resultSet;
        }
        public CTRecordset GetTypesOfListOfFields(string token, string TableID, List<string> aliases)
        {

            var commandText = QueryResourceManager.GetResurce("GetTypesOfListOfFields");
            var qManager = new QueryManager() { CommandText = commandText };
            // The table ID is bound with an "@" prefix, so "XYZ" becomes "@XYZ", while
            // GetDefaultValueForFields binds it without one.
            qManager.AddParameter("TableID", "@" + TableID);
            // GenerateSqlInStatment turns the whole alias list into one IN-list text, which is
            // bound as a single parameter.
            qManager.AddParameter("ConcatanatedAliases", QueryManager.GenerateSqlInStatment(aliases));
            var resultSet = qManager.Execute(token);
            return resultSet;
        }
    }
}
