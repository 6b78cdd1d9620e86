/*
 * Runs five item-detail lookups against the database, all in the same way. Each fetches its SQL
 * text from the query resources under the calling method's own name, binds named parameters on a
 * fresh QueryManager, runs the query under the caller's token and returns the raw CTRecordset.
 * Each call builds its own QueryManager, so the methods share no state and need no call order.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;
using PostSharp.Patterns.Diagnostics;
namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        /// <summary>
        /// The token is marked NotLogged so PostSharp diagnostics leave it out of any logged
        /// arguments.
        /// </summary>
        public CTRecordset GetSerialDataByDocumentTypeExtended([NotLogged] string token, string itemCode, int docEntry, string docType)
        {
            CTRecordset response;
            // The resource key comes from nameof, so renaming this method changes which query text
            // is loaded. The parameter names bound below must match that text's placeholders.
            string query = QueryResourceManager.GetResurce(nameof(GetSerialDataByDocumentTypeExtended));

            QueryManager queryManager = new QueryManager
            {
                CommandText = query,
            };
            queryManager.AddParameter("DocType", docType);
            queryManager.AddParameter("DocEntry", docEntry);
            queryManager.AddParameter("ItemCode", itemCode);

            // The recordset is returned as it comes back, with no check for rows here, so callers
            // handle an empty result.
            response = queryManager.Execute(token);

            return response;
        }

        public CTRecordset GetDefaultRevision([NotLogged] string token, string itemCode)
        {
            CTRecordset response;
            string query = QueryResourceManager.GetResurce(nameof(GetDefaultRevision));

            QueryManager queryManager = new QueryManager
            {
                CommandText = query,
            };
            queryManager.AddParameter("ItemCode", itemCode);

            response = queryManager.Execute(token);

            return response;
        }

        public CTRecordset GetListOfWordCodesForProperty([NotLogged] string Token, string PropertyCode)
        {
            CTRecordset recordSet;


            QueryManager qm = new QueryManager();
            var query = QueryResourceManager.GetResurce(nameof(GetListOfWordCodesForProperty));


            qm.CommandText = query;
            // The bound name is PrpCode, not the argument name, because the query text's
            // placeholder decides it.
            qm.AddParameter("PrpCode", PropertyCode);


            recordSet = qm.Execute(Token);

            return recordSet;
        }

        public CTRecordset DetectItemGroupChange([NotLogged] string token, string itemCode)
        {
            CTRecordset response;
            string query = QueryResourceManager.GetResurce(nameof(DetectItemGroupChange));

            QueryManager queryManager = new QueryManager
            {
                CommandText = query,
            };
            queryManager.AddParameter("ItemCode", itemCode);

            response = queryManager.Execute(token);

            return response;
        }

        public CTRecordset GetItemDetailsSubGroupDescription([NotLogged] string Token, string GrpCode, int LineNum)
        {
            CTRecordset recordSet;


            QueryManager qm = new QueryManager();
            var query = QueryResourceManager.GetResurce(nameof(GetItemDetailsSubGroupDescription));


            qm.CommandText = query;
            qm.AddParameter("GrpCode", GrpCode);
            qm.AddParameter("LineNum", LineNum);


            recordSet = qm.Execute(Token);

            return recordSet;
        }
    }
}
