/*
 * Looks up vendor names, item revisions, document series and default vendor codes. Each method
 * loads a named query text from QueryResourceManager into a new QueryManager, binds its arguments
 * as parameters and executes it with the caller's token. No state is shared between calls. List
 * arguments are first passed through QueryManager.GenerateSqlInStatment and bound as one parameter
 * value.
 */
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.MRP;

namespace CylaLia.ProcessForce.API.Queries.MRP
{
    public partial class MRPBaseQueries : IMRPQueries
    {
        public CTRecordset GetVendorsNames(string token)
        {
            // With no parameters to add, the manager is built and executed in one expression, and
            // the token goes straight to Execute.
            return new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetVendorsNames"),
            }.Execute(token);
        }

        public CTRecordset GetItemsRevisions(string token, List<string> itemCodes)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetItemsRevisions"),
            };
            // The whole item code list is converted into a single value, so the query gets one
            // parameter rather than one per code.
            queryManager.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
            return queryManager.Execute(token);
        }

        public CTRecordset GetSeries(string token, string objectCode, int series)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetSeries"),
            };
            queryManager.AddParameter("ObjectCode", objectCode);
            queryManager.AddParameter("Series", series);
            return queryManager.Execute(token);
        }

        public CTRecordset GetUserSeries(string token, List<string> objectCodes, List<int> groupCodes)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetUserSeries"),
            };
            queryManager.AddParameter("ObjectCodes", QueryManager.GenerateSqlInStatment(objectCodes));
            // The string object codes and the int group codes are converted separately, each into
            // its own parameter.
            queryManager.AddParameter("GroupCodes", QueryManager.GenerateSqlInStatment(groupCodes));
            return queryManager.Execute(token);
        }

        public CTRecordset GetDefaultVendorCode(string token, string itemCode)
        {
            var queryManager = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetDefaultVendorCode"),
            };
            queryManager.AddParameter("ItemCode", itemCode);
            return queryManager.Execute(token);
        }
    }
}
