/*
 * Maintenance queries whose SQL comes from the file paths in AppEngineQuery: one lists the tasks
 * to pause for a resource, and the other closes downtime information for a resource at a given
 * date and time.
 */
using CylaLia.AppEngine.DataAnnotations;
using CylaLia.Core.DI.Database;
using System;

namespace CylaLia.ProcessForce.API.Queries.Maintanance
{
    public interface IMaintananceBaseQuery
    {
        [AppEngineQuery(QueryPath = @"Maintanance\GetTasksToPause.sql")]
        CTRecordset GetTasksToPause(string Token,string resourceCode);
        [AppEngineQuery(QueryPath = @"Maintanance\CloseDownTimeInformationForPDC.sql")]
        CTRecordset CloseDownTimeInformationForPDC(string Tokenm, string ResourceCode, DateTime closeDateTime);
    }
}
