/*
 * Runs blob-storage and user-query lookups against the database, one method per statement. Each
 * method builds its own QueryManager, loads SQL text from QueryResourceManager under a key equal
 * to the method's name, binds its arguments as named parameters and executes with the caller's
 * token. The methods share no state, so they can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.Core.Resources;
using System.Collections.Generic;
using System.Linq;
using PostSharp.Patterns.Contracts;


namespace CylaLia.Core.DI.Queries
{
    public partial class BaseQueries
    {
        public CTRecordset GetUserQueryKey([Required] string token, [Required] string QName, [Required] string CatName)
        {
            // Creating the manager here means parameters from one call never carry into another.
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("GetUserQueryKey");
            manager.AddParameter("QName", QName);
            manager.AddParameter("CatName", CatName);
            return manager.Execute(token);
        }

        public CTRecordset GetFileData([Required] string token, int StartPos, string TableCode, string TableName)
        {

            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("GetFileData");
            manager.AddParameter("StartPos", StartPos);
            manager.AddParameter("TableCode", TableCode);
            manager.AddParameter("TableName", TableName);
            return manager.Execute(token);
        }
        public CTRecordset SaveBlob([Required] string token, string Code, string TableCode, string TableName, string FileName, string FileData)
        {
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("SaveBlob");
            manager.AddParameter("Code", Code);
            manager.AddParameter("TableCode", TableCode);
            manager.AddParameter("TableName", TableName);
            manager.AddParameter("FileName", FileName);
            manager.AddParameter("FileData", FileData);
            return manager.Execute(token);
        }


        /// <summary>
        /// Unlike SaveBlob, no Code is bound, so the statement can only tell rows apart by
        /// TableCode and TableName.
        /// </summary>
        public CTRecordset DelBlob([Required] string token, string TableCode, string TableName)
        {
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("DelBlob");
            manager.AddParameter("TableCode", TableCode);
            manager.AddParameter("TableName", TableName);
            return manager.Execute(token);
        }

        public CTRecordset GetItemsInformations([Required] string token, [Required] IEnumerable<string> itemCodes)
        {
            // With no codes, a new SAPRecordset for the token is returned and the database is
            // never queried, which avoids building an IN list from zero items.
            if (!itemCodes.Any())
                return new SAPRecordset(token);
            QueryManager manager = new QueryManager();
            manager.CommandText = QueryResourceManager.GetResurce("GetItemsInformations");
            // GenerateSqlInStatment folds all codes into one string that is bound as the single
            // Items parameter, so the parameter count stays at one however many codes are passed.
            manager.AddParameter("Items", QueryManager.GenerateSqlInStatment(itemCodes));
            return manager.Execute(token);
        }

    }
}
