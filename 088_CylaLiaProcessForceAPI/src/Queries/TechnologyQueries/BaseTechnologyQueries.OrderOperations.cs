/*
 * Runs stored manufacturing-order, bill-of-materials and item-revision queries for the partial
 * BaseTechnologyQueries class. Each method fetches a command text by a fixed resource key, binds
 * its arguments as named parameters on a new QueryManager, executes it under the caller's token
 * and returns the CTRecordset. Every call builds its own QueryManager, so no query object is
 * shared between calls.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.Technology;
using PostSharp.Patterns.Diagnostics;


namespace CylaLia.ProcessForce.API.Queries.TechnologyQueries
{
    public partial class BaseTechnologyQueries
    {
        public CTRecordset GetRevisonsForManufacturingOrder(String Token, String itemcode)
        {
            CTRecordset recordset;
            try
            {
                // The resource key is a literal string, so it must stay in step with the stored
                // query's name.
                var query = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetRevisonsForManufacturingOrder") };
                query.AddParameter("ItemCode", itemcode);

                // The recordset from Execute is returned as it comes, with no empty check here.
                recordset = query.Execute(Token);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers see query failures unchanged.
                throw;
            }
            return recordset;
        }
        public CTRecordset GetBillOfMaterialsOperations(String token, String itemCode, String revCode)
        {
            CTRecordset recordset;
            try
            {
                var query = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetBillOfMaterialsOperations") };
                query.AddParameter("ItemCode", itemCode);
                // Revision carries revCode, tying the lookup to one revision of the item.
                query.AddParameter("Revision", revCode);

                recordset = query.Execute(token);
            }
            catch (Exception ex)
            {
                throw;
            }
            return recordset;
        }
        public CTRecordset GetManufacturingOrderOperations(String token, int docId)
        {
            CTRecordset recordset;
            try
            {
                var query = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderOperations") };
                // The single int parameter DocId is the only filter passed to this query.
                query.AddParameter("DocId", docId);

                recordset = query.Execute(token);
            }
            catch (Exception ex)
            {
                throw;
            }
            return recordset;
        }
        public CTRecordset GetManufacturingOrderDocEntries(String token, int series, String itemCode)
        {
            CTRecordset recordset;
            try
            {
                var query = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderDocEntries") };
                query.AddParameter("Series", series);
                query.AddParameter("ItemCode", itemCode);

                recordset = query.Execute(token);
            }
            catch (Exception ex)
            {
                throw;
            }
            return recordset;
        }
        public CTRecordset GetManufacturingOrderOperationDocEntries(String token, int series, String itemCode)
        {
            CTRecordset recordset;
            try
            {
                var query = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetManufacturingOrderOperationDocEntries") };
                // The parameters match those of GetManufacturingOrderDocEntries. Only the resource
                // key differs, so the two methods differ solely in their stored query text.
                query.AddParameter("Series", series);
                query.AddParameter("ItemCode", itemCode);

                recordset = query.Execute(token);
            }
            catch (Exception ex)
            {
                throw;
            }
            return recordset;
        }
    }
}
