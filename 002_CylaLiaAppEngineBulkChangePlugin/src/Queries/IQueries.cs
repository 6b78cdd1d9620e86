/*
 * Query contract whose methods each take a token and return a recordset: MOR entries by BOM code
 * and statuses, a MOR's relations, and a BOM revision's update user sign.
 */
using CylaLia.Core2.DI.Database;
using System.Collections.Generic;

namespace CylaLia.AppEngine.BulkChangePlugin.Queries
{
    public interface IQueries
    {
        CTRecordset GetMORDocEntriesForBOMCodeAndStatuses(string Token, string BOMCode, List<string> MORStatuses);

        CTRecordset GetAdvancedRelationsForMORs(string Token, int MORDocEntry);

        CTRecordset GetSimpleRelationsForMORs(string Token, int MORDocEntry);

        CTRecordset GetUpdateUserSignForBOM(string Token, string ItemCode, string Revision);
    }
}
