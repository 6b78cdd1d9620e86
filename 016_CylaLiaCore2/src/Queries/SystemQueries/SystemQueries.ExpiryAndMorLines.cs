/*
 * Runs named SQL queries about MOR documents and item expiry dates. Each method creates its own
 * QueryManager, loads the SQL text by resource key, binds one parameter and executes with the
 * caller's token. Only GetMinClosingDateForMor reads and disposes its recordset itself; the other
 * methods hand the open recordset back to the caller.
 */
#region

using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

#endregion

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        public DateTime GetMinClosingDateForMor(string Token, int Docentry)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetMinClosingDateForMor");
            queryManager.AddParameter("DocEntry", Docentry);
            using (var CTRecordset = queryManager.Execute(Token))
            {
                if (CTRecordset.RecordCount == 0)
                {
                    // An empty result returns DateTime.MinValue rather than throwing, so callers
                    // must test for that value.
                    return DateTime.MinValue;
                }
                // Only the first column of the first row is read, and the cast requires it to hold
                // a DateTime.
                return (DateTime)CTRecordset.Fields.Item(0).Value;
            }
        }

        public CTRecordset GetExpiryDateType(string Token, string ItemCode)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetExpiryDateType");
            queryManager.AddParameter("ItemCode", ItemCode);
            // The recordset is returned undisposed, so the caller owns it and must dispose it.
            return queryManager.Execute(Token);
        }

        public CTRecordset GetExpiryDateTemplate(string Token, string ItemCode)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetExpiryDateTemplate");
            queryManager.AddParameter("ItemCode", ItemCode);
            return queryManager.Execute(Token);
        }

        public CTRecordset MorReferencesToRemove(string Token, string DocEntry)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("MorReferencesToRemove");
            queryManager.AddParameter("DocEntry", DocEntry.ToString());
            return queryManager.Execute(Token);
        }

        public CTRecordset GetMorLinesToUnlock(string Token, IEnumerable<int> docentrys)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetMorLinesToUnlock");
            // The whole collection is turned into one IN-list value by GenerateSqlInStatment and
            // bound as the single DocEntry parameter.
            queryManager.AddParameter("DocEntry", QueryManager.GenerateSqlInStatment<int>(docentrys));
            return queryManager.Execute(Token);
        }
    }
}
