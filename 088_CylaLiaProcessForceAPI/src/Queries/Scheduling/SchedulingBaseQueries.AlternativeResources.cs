/*
 * These methods read scheduling data about alternative resources. Each one loads SQL text by key
 * from QueryResourceManager, puts it into a QueryManager, binds or splices in its inputs, and runs
 * it with the caller's Token. The methods share no state, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Scheduling;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.Scheduling
{
    public partial class SchedulingBaseQueries
    {
        [Log]
        public DateTime GetMaximumPlannedResource(string Token)
        {
            var query = new QueryManager
            {
                CommandText = QueryResourceManager.GetResurce("GetMaximumPlannedResource")
            };

            // The recordset is disposed as soon as the first column of the current row has been
            // read, so only that single value leaves the method.
            using (var recordset = query.Execute(Token))
            {
                return recordset.Fields.Item(0).Value;
            }
        }

        [Log]
        public CTRecordset GetAllAlternativeResources(string Token, string queryWhere)
        {
            string queryCommand = QueryResourceManager.GetResurce("GetAllAlternativeResources");
            var query = new QueryManager()
            {
                CommandText = queryCommand
            };
            // The placeholder is replaced with the caller's text as literal SQL rather than as a
            // bound parameter, so queryWhere must already be valid SQL for the spot where it
            // lands.
            query.CommandText = query.CommandText.Replace("@queryWhere", queryWhere);
            // The recordset is returned open and is not disposed here, so the caller owns it and
            // must dispose it.
            var recordset = query.Execute(Token);

            return recordset;
        }

        [Log]
        public CTRecordset GetAllAlternativeResourcesForCreatedMorsWithoutChangedRoutings(string Token, List<string> mors)
        {
            string queryCommand = QueryResourceManager.GetResurce("GetAllAlternativeResourcesForCreatedMorsWithoutChangedRoutings");
            var query = new QueryManager()
            {
                CommandText = queryCommand
            };

            // The whole list becomes one IN-list string, which is then bound as the single "mors"
            // parameter.
            var sqlInStatement = QueryManager.GenerateSqlInStatment(mors);

            query.AddParameter("mors", sqlInStatement);
            var recordset = query.Execute(Token);

            return recordset;
        }


        [Log]
        public CTRecordset GetAllAlternativesForCreatedMorWithChangedRoutingsAndNotCreatedMors(string Token, string bom, string revision, string routing, int rtgOprCode)
        {
            string queryCommand = QueryResourceManager.GetResurce("GetAllAlternativesForCreatedMorWithChangedRoutingsAndNotCreatedMors");

            var query = new QueryManager()
            {
                CommandText = queryCommand
            };

            // The bom argument binds to "baseMorCode", and each parameter below keeps this
            // base-prefixed naming.
            query.AddParameter("baseMorCode", bom);
            query.AddParameter("baseRevCode", revision);
            query.AddParameter("baseRtgCode", routing);
            query.AddParameter("baseRtgOprCode", rtgOprCode);

            var recordset = query.Execute(Token);

            return recordset;
        }


        [Log]
        public CTRecordset GetAllAlternativesFromOperations(string Token, string oprCode)
        {
            string queryCommand = QueryResourceManager.GetResurce("GetAllAlternativesFromOperations");

            var query = new QueryManager()
            {
                CommandText = queryCommand
            };
            query.AddParameter("oprCode", oprCode);

            var recordset = query.Execute(Token);

            return recordset;
        }
    }
}
