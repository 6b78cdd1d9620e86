/*
 * Each method loads a stored SQL text by key from QueryResourceManager, binds its parameters on a
 * new QueryManager and runs it with the caller's token, returning the resulting CTRecordset.
 * Methods taking several document entries pass the collection through
 * QueryManager.GenerateSqlInStatment and bind the result as one parameter. The methods share no
 * state.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        public CTRecordset GetResourcesForSchedulingBackground(string Token, IEnumerable<int> DocEntrys)
        {
            string sql = QueryResourceManager.GetResurce("GetResourcesForSchedulingBackground");
            QueryManager query = new QueryManager();
            query.CommandText = sql;
            // No empty check is made here, so an empty DocEntrys collection still reaches the
            // query.
            query.AddParameter("DocEntrys", QueryManager.GenerateSqlInStatment(DocEntrys));

            return query.Execute(Token);
        }

        public CTRecordset GetTaskStatusByMOR(string Token, int DocEntry)
        {
            string sql = QueryResourceManager.GetResurce("GetTaskStatusByMOR");

            QueryManager query = new QueryManager()
            {
                CommandText = sql,
            };
            query.AddParameter("DocEntry", DocEntry);
            // MaxDate gets DateTime.MaxValue, the same value GetTaskStatusForMors binds.
            query.AddParameter("MaxDate", DateTime.MaxValue);

            return query.Execute(Token);
        }

        public CTRecordset GetTaskStatusForMors(string Token, IEnumerable<int> DocEntry)
        {
            // The resource key is the plural "GetTaskStatusByMORs", not the method name.
            string sql = QueryResourceManager.GetResurce("GetTaskStatusByMORs");

            QueryManager query = new QueryManager()
            {
                CommandText = sql,
            };
            query.AddParameter("DocEntry", QueryManager.GenerateSqlInStatment(DocEntry));
            query.AddParameter("MaxDate", DateTime.MaxValue);

            return query.Execute(Token);
        }

        public CTRecordset GetPDCTasks(string Token)
        {
            string sql = QueryResourceManager.GetResurce("GetPDCTasks");

            QueryManager query = new QueryManager()
            {
                CommandText = sql,
            };

            // No parameters are bound.
            return query.Execute(Token);
        }

        public CTRecordset GetSalesOrderReferences(string Token, IEnumerable<int> docentry)
        {
            QueryManager queryManager = new QueryManager();
            // An empty collection returns CTRecordset.Empty() before any query text is loaded or
            // run; a null collection makes Any() throw ArgumentNullException.
            if (!docentry.Any())
            {
                return CTRecordset.Empty();
            }
            queryManager.CommandText = QueryResourceManager.GetResurce("SalesOrderReferences");
            queryManager.AddParameter("DocEntrys", QueryManager.GenerateSqlInStatment(docentry));
            return queryManager.Execute(Token);
        }
    }
}
