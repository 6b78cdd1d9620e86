/*
 * Runs SQL texts looked up by name through QueryResourceManager against caller-supplied document
 * entries. Each method builds a fresh QueryManager, turns the DocEntries array into a single
 * parameter value with QueryManager.GenerateSqlInStatment, and calls Execute under the caller's
 * Token. The returned recordset is disposed unread, and the code imposes no order between these
 * calls.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// This is the only method here that also binds a time, passed through as the TimeStamp
        /// parameter.
        /// </summary>
        public void ClosePickOrders(string Token, Int32[] DocEntries, DateTime timeStamp)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("ClosePickOrders");
            // The whole array becomes one parameter value rather than one parameter per entry.
            qm.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));
            qm.AddParameter("TimeStamp", timeStamp);
            // The empty using block only disposes the recordset; no rows are read or returned.
            using (CTRecordset recordSet = qm.Execute(Token))
            {
            }
        }

        public void UpdatePickReceiptsReqItems(string Token, Int32[] DocEntries)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("UpdatePickReceiptsReqItems");
            qm.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));
            using (CTRecordset recordSet = qm.Execute(Token))
            {
            }
        }

        public void UpdatePickOrdersReqItems(string Token, Int32[] DocEntries)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("UpdatePickOrdersReqItems");
            qm.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));
            using (CTRecordset recordSet = qm.Execute(Token))
            {
            }
        }

        public void RemovePickReceiptPickedItems(string Token, Int32[] DocEntries)
        {
            QueryManager qm = new QueryManager();
            qm.CommandText = QueryResourceManager.GetResurce("RemovePickReceiptPickedItems");
            qm.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));
            using (CTRecordset recordSet = qm.Execute(Token))
            {
            }
        }

        public void RemovePickOrderPickedItems(string Token, Int32[] DocEntries)
        {
            QueryManager qm = new QueryManager();
            // This follows the same pattern as the methods above, using the
            // RemovePickOrderPickedItems text.
            qm.CommandText = QueryResourceManager.GetResurce("RemovePickOrderPickedItems");
            qm.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));
            using (CTRecordset recordSet = qm.Execute(Token))
            {
            }
        }

    }
}
