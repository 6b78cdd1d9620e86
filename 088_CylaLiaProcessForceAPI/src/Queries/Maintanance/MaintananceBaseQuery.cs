/*
 * Runs two maintenance queries for a resource code through QueryManager, using SQL texts loaded by
 * name from the maintenance resources. One lists tasks to pause. The other closes downtime
 * information at a given moment, passing the date and time as separate parameters.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Maintanance;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.Maintanance
{
    [Log(AttributePriority = 2)]
    public class MaintananceBaseQuery : IMaintananceBaseQuery
    {
        public CTRecordset GetTasksToPause(string Token, string resourceCode)
        {
            QueryManager resultsQueryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("GetTasksToPause")
            };

            resultsQueryManager.AddParameter("RscCode", resourceCode);
            return resultsQueryManager.Execute(Token);
        }

        public CTRecordset CloseDownTimeInformationForPDC(string Token, string resourceCode, DateTime closeDateTime)
        {
            QueryManager resultsQueryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("CloseDownTimeInformationForPDC")
            };
            resultsQueryManager.AddParameter("RscCode", resourceCode);
            // Only the date part is sent, at midnight; the time of day travels in the separate
            // Time parameter.
            resultsQueryManager.AddParameter("Date", closeDateTime.Date);
            // The time is packed as hours times 100 plus minutes, so 14:05 becomes 1405 and 00:30
            // becomes 30; seconds are dropped.
            resultsQueryManager.AddParameter("Time", closeDateTime.Hour * 100 + closeDateTime.Minute);
            return resultsQueryManager.Execute(Token);
        }
    }
}
