/*
 * Runs scheduling lookups against the database. Every method creates its own QueryManager, loads
 * the SQL text stored under a resource key spelled like the method name, binds named parameters,
 * runs it with the caller's token and returns the resulting CTRecordset. No state is shared
 * between calls, so the methods can be called in any order. Collection arguments are first turned
 * into one parameter value by GenerateSqlInStatment.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        public CTRecordset GetInactiveItemsSqlQuery(string token, IEnumerable<string> itemCodes)
        {
            CTRecordset Result = null;

            QueryManager queryManager = new QueryManager();

            queryManager.CommandText = QueryResourceManager.GetResurce("GetInactiveItemsSqlQuery");

            // The whole item code list becomes a single parameter value bound under the one name
            // ItemCodes, not one parameter per code.
            queryManager.AddParameter("ItemCodes", QueryManager.GenerateSqlInStatment(itemCodes));
            Result = queryManager.Execute(token);


            return Result;
        }

        public CTRecordset GEtAllWorkResources(string Token)
        {
            CTRecordset Result = null;
            QueryManager queryManager = new QueryManager();
            // No parameters are added, so the stored query runs as loaded.
            var query = QueryResourceManager.GetResurce("GEtAllWorkResources");
            queryManager.CommandText = (query);
            Result = queryManager.Execute(Token);


            return Result;
        }

        public CTRecordset GetLoadAvalibliForResource(string Token, string Resource, DateTime FromDate, IEnumerable<int> ExludedDocEntrys)
        {
            CTRecordset Result = null;

            QueryManager queryManager = new QueryManager();
            var query = QueryResourceManager.GetResurce("GetLoadAvalibliForResource");
            queryManager.CommandText = (query);

            // The excluded document entries are flattened into one value in the same way as the
            // item codes above.
            queryManager.AddParameter("ExludedDocEntrys", QueryManager.GenerateSqlInStatment(ExludedDocEntrys));
            queryManager.AddParameter("Resource", Resource);
            queryManager.AddParameter("FromDate", FromDate);
            Result = queryManager.Execute(Token);


            return Result;
        }

        public CTRecordset GetLoadAvalibliForResourceFromMO(string Token, string Resource)
        {
            CTRecordset Result = null;

            QueryManager queryManager = new QueryManager();
            var query = QueryResourceManager.GetResurce("GetLoadAvalibliForResourceFromMO");
            queryManager.CommandText = (query);

            // The resource is bound as RscCode here, while the method above binds it as Resource,
            // so each name must match its own stored query.
            queryManager.AddParameter("RscCode", Resource);
            Result = queryManager.Execute(Token);


            return Result;
        }
        public CTRecordset GEtReceiptedQuantityForMOR(string Token, int DocEntry)
        {
            CTRecordset Result = null;

            QueryManager queryManager = new QueryManager();
            var query = QueryResourceManager.GetResurce("GEtReceiptedQuantityForMOR");
            queryManager.CommandText = (query);

            // The document entry is bound as an int, unlike the string and date values used above.
            queryManager.AddParameter("DocEntry", DocEntry);
            Result = queryManager.Execute(Token);


            return Result;
        }
    }
}
