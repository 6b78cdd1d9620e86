/*
 * Each method looks up named SQL text from PickAndPackResourceManager, puts it on a new
 * QueryManager, binds any parameters by name and runs it with the caller's token. The two
 * int-returning methods read the first field of the result and dispose of the recordset inside a
 * using block. The other three return the CTRecordset as is, so the caller owns it and must
 * dispose of it.
 */
using CylaLia.ProcessForce.API.Resources.PickAndPack;
using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public partial class PickAndPackBaseQuerties
    {
        public int GetClassificationCountForPre1(string token)
        {
            string sqlQuery = PickAndPackResourceManager.GetResurce("GetClassificationCountForPre1");

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = sqlQuery;
            // When the query returns no rows the method yields 0 instead of reading a field.
            using (CTRecordset queryResponse = queryManager.Execute(token))
                return queryResponse.RecordCount > 0 ? queryResponse.Fields.Item(0).Value : 0;
        }

        public CTRecordset GetMORDocToUpdateByCopyFromOnPickOrder(string Token, int pickDocEntry)
        {
            string sqlQuery = PickAndPackResourceManager.GetResurce("GetMORDocToUpdateByCopyFromOnPickOrder");

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = sqlQuery;
            // The parameter name must match the placeholder used in the resource SQL.
            queryManager.AddParameter("DocEntry", pickDocEntry);

            return queryManager.Execute(Token);
        }

        public CTRecordset GetMaintenanceDocToUpdateByCopyFromOnPickOrder(string Token,int pickDocEntry)
        {
            string sqlQuery = PickAndPackResourceManager.GetResurce("GetMaintenanceDocToUpdateByCopyFromOnPickOrder");

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = sqlQuery;
            // The same "DocEntry" name is bound here, so both queries share one parameter
            // convention.
            queryManager.AddParameter("DocEntry", pickDocEntry);

            return queryManager.Execute(Token);
        }
        public CTRecordset CheckIfThereIsDistNumberInMorQuery(string token, string morDocNum)
        {
            string queryCommand = PickAndPackResourceManager.GetResurce("CheckIfThereIsDistNumberInMorQuery");

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = queryCommand;
            // The document number is bound as a string, not as an int.
            queryManager.AddParameter("morDocNum", morDocNum);

            return queryManager.Execute(token);
        }

        public int GetPickOrderNextDocEntry(string token)
        {
            string sqlQuery = PickAndPackResourceManager.GetResurce("GetPickOrderNextDocEntry");

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = sqlQuery;
            // The first field is returned directly, with no row-count check like the one in the
            // classification count.
            using (CTRecordset queryResponse = queryManager.Execute(token))
                return queryResponse.Fields.Item(0).Value;

        }

    }
}
