/*
 * Runs stored SQL queries and returns each result as a CTRecordset. Every method creates its own
 * QueryManager, loads the query text from QueryResourceManager under a key equal to the method's
 * name, binds any named parameters, and executes with the caller's Token. The methods share no
 * state and can be called in any order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public CTRecordset GetItemsToRestoreItemDetailsInventory(string Token)
        {
            // A new QueryManager for each call keeps command text and parameters from carrying
            // over between queries.
            QueryManager Q = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetItemsToRestoreItemDetailsInventory");
            Q.CommandText = QueryText;

            CTRecordset result = Q.Execute(Token);
            return result;
        }

        public CTRecordset GetBatchGenerationSettingsForItem(string Token, string ItemCode)
        {
            QueryManager Q = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetBatchGenerationSettingsForItem");
            Q.CommandText = QueryText;
            Q.AddParameter("ItemCode", ItemCode);
            CTRecordset result = Q.Execute(Token);
            return result;
        }

        public CTRecordset GetMORsWithBatchCreateSettings(string Token)
        {
            QueryManager Q = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetMORsWithBatchCreateSettings");
            Q.CommandText = QueryText;

            CTRecordset result = Q.Execute(Token);
            return result;
        }

        public CTRecordset GetOffsetAccounts(string Token, string RscCode)
        {
            QueryManager Q = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetOffsetAccounts");
            Q.CommandText = QueryText;
            Q.AddParameter("RscCode", RscCode);

            CTRecordset result = Q.Execute(Token);
            return result;
        }
        public CTRecordset GetLinesForProfitAndLossJorunalEntry(string Token, int docEntry, string docType)
        {
            QueryManager Q = new QueryManager();
            string QueryText = QueryResourceManager.GetResurce("GetLinesForProfitAndLossJorunalEntry");
            Q.CommandText = QueryText;
            // docEntry is bound as an int and docType as a string, under the names DocEntry and
            // DocType, which differ in case from the arguments.
            Q.AddParameter("DocEntry", docEntry);
            Q.AddParameter("DocType", docType);

            CTRecordset result = Q.Execute(Token);
            return result;
        }
    }
}
