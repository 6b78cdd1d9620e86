/*
 * Runs pick-and-pack database queries. Each method loads a named SQL text from
 * PickAndPackResourceManager, binds its arguments as named parameters on a new QueryManager, and
 * executes it with the caller's token. The bin-quantity query and the two operation-item queries
 * return the open CTRecordset, so the caller is responsible for disposing it. The two "last
 * DocEntry" methods instead read one value and dispose the recordset themselves.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Resources.PickAndPack;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.PickAndPack
{
    public partial class PickAndPackBaseQuerties
    {
        /// <summary>
        /// Binds the item code, warehouse code and PODocEntry under their own names, then returns
        /// the query's rows unchanged.
        /// </summary>
        public CTRecordset BinQtyForitemNotManagedItem(string token, string ItemCode, string WhsCode,int PODocEntry)
        {
            string queryString;
            CTRecordset rs;

            // A fresh QueryManager per call means parameters from earlier calls are never carried
            // over.
            var qm = new QueryManager();

            queryString = PickAndPackResourceManager.GetResurce("BinQtyForitemNotManagedItem");
            qm.CommandText = queryString;
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("WhsCode", WhsCode);
            qm.AddParameter("PODocEntry", PODocEntry);
            rs = qm.Execute(token);

            return rs;
        }

        /// <summary>
        /// docDate - data dokumentu pickingu 
        /// </summary>
        public int GetLastPickOrderDocEntry(string token, DateTime DocDate)
        {
            string queryString;

            int result;

            var qm = new QueryManager();
            queryString = PickAndPackResourceManager.GetResurce("GetLastPickOrderDocEntry");
            qm.AddParameter("Date", DocDate);
            qm.CommandText = queryString;

            using (var rs = qm.Execute(token))
            {
                // Only the first column of the current row is read, and its value is assigned
                // straight to the int result; the using block disposes the recordset before the
                // method returns.
                result = rs.Fields.Item(0).Value;
            }

            return result;
        }


        /// <summary>
        ///  pick Receipt bazujemy na picking list - należy sparować date dokumentu z pick list.
        /// </summary>
        public int GetLastPickReceiptDocEntry(string token, DateTime DocDate)
        {
            string queryString;

            int result;

            var qm = new QueryManager();
            // Matches GetLastPickOrderDocEntry except for the resource key it loads.
            queryString = PickAndPackResourceManager.GetResurce("GetLastPickReceiptDocEntry");
            qm.AddParameter("Date", DocDate);
            qm.CommandText = queryString;

            using (var rs = qm.Execute(token))
            {
                result = rs.Fields.Item(0).Value;
            }

            return result;
        }


        /// <summary>
        /// Metoda zwracająca pozycje PK, do wydania na operacji
        /// </summary>
        public CTRecordset GetIssueItemsFromOperations(string token, int docentry, IEnumerable<int> OprlineNUms)
        {
            string queryString;
            CTRecordset rs;

            var qm = new QueryManager();
            queryString = PickAndPackResourceManager.GetResurce("GetIssueItemsFromOperations");

            qm.AddParameter("DocEntry", docentry);
            // The whole set of operation line numbers is turned into a single value by
            // GenerateSqlInStatment and bound as one LineNums parameter, not as one parameter per
            // line.
            qm.AddParameter("LineNums", QueryManager.GenerateSqlInStatment(OprlineNUms));
            qm.CommandText = queryString;
            rs = qm.Execute(token);

            return rs;
        }

        /// <summary>
        /// Metoda zwracająca pozycje PK, do przyjęcia na operacji
        /// </summary>
        public CTRecordset GetReceiptItemsFromOperations(string token, int docentry, IEnumerable<int> OprlineNUms)
        {
            string queryString;
            CTRecordset rs;

            var qm = new QueryManager();
            // Differs from GetIssueItemsFromOperations only in the resource key, so both queries
            // share the same DocEntry and LineNums parameter names.
            queryString = PickAndPackResourceManager.GetResurce("GetReceiptItemsFromOperations");

            qm.AddParameter("DocEntry", docentry);
            qm.AddParameter("LineNums", QueryManager.GenerateSqlInStatment(OprlineNUms));
            qm.CommandText = queryString;
            rs = qm.Execute(token);

            return rs;
        }
    }
}
