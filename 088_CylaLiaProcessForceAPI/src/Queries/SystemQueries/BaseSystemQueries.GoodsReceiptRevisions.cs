/*
 * Runs named SQL resources through QueryManager under the caller's token to read revision data for
 * goods receipt documents, test whether an item revision is phantom, and run maintenance updates.
 * Each method builds a new QueryManager, loads command text by resource key, binds parameters by
 * name, and executes it. The read methods hand back an open recordset, while the update methods do
 * not use the result.
 */
using System;
using CylaLia.Core;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// Checks if material is phantom
        /// </summary>
		[Log]
        public bool IsPahtomMaterial(string Token, String itemCode, String revison)
        {
            QueryManager query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("IsMaterialPhantom");
            query.AddParameter("ItemCode", itemCode);
            query.AddParameter("Revision", revison);
            using (CTRecordset rs = query.Execute(Token))
            {
                // No row for this item and revision counts as not phantom.
                if (rs.RecordCount == 0)
                    return false;
                else
                {
                    // Phantom when the current row's first or second field is "Y" in any case, so
                    // "y" and "N" gives true; the second field is checked only if the first is not
                    // "Y".
                    return ((rs.Fields.Item(0).Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase) ||
                            (rs.Fields.Item(1).Value as string).Equals("Y", StringComparison.InvariantCultureIgnoreCase));
                }
            }
        }
        [Log]
        public CTRecordset GetRevisionFromGoodsReceiptDoc(string Token, int DocEntry)
        {
            QueryManager query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("GetRevisionFromGoodsReceipt");
            query.AddParameter("DocEntry", DocEntry);
            // The recordset is returned still open, so the caller owns and must dispose it.
            return query.Execute(Token);

        }
        [Log]
        public CTRecordset GetRevisionFromGoodsReceiptPODoc(string Token, int DocEntry)
        {
            QueryManager query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("GetRevisionFromGoodsReceiptPO");
            query.AddParameter("DocEntry", DocEntry);
            // Same as the goods receipt read but with the PO resource key; the caller disposes the
            // result.
            return query.Execute(Token);
        }
        [Log]
        public void UpdateGRPODocumentReferences(string Token, int DocEntry)
        {
            QueryManager query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("UpdateGRPODocumentReferences");
            query.AddParameter("DocEntry", DocEntry);
            // Runs as an update and the returned value is not kept.
            query.Execute(Token);
        }
        [Log]
        public void RestoreAutoCloseTask(string Token)
        {
            QueryManager query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("RestoreAutoCloseTask");
            // Takes no parameters, so the resource text alone decides what it changes.
            query.Execute(Token);
        }
        [Log]
        public void FixBOM16Tools(string Token)
        {
            QueryManager query = new QueryManager();
            query.CommandText = QueryResourceManager.GetResurce("FixBOM16Tools");
            query.Execute(Token);
        }

    }
}
