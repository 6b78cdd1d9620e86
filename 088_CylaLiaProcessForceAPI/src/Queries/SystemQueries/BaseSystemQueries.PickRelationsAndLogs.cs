/*
 * Runs four fixed data commands for pick receipts and pick orders: two delete relations for a set
 * of document entries, and two write a log row for one document. Each method fetches its command
 * text from QueryResourceManager under its own method name, binds parameters, executes with the
 * caller's token, discards the result and rewraps any failure as SystemQueriesException.
 */
using System;
using System.Reflection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Exceptions;
using CylaLia.ProcessForce.API.Resources.System;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        public void RemovePickReceiptRelations(string Token, int[] DocEntries)
        {
            try
            {
                // The resource key is the running method's name, taken by reflection, so renaming
                // this method means renaming its stored query too.
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce(
                        MethodBase.GetCurrentMethod().Name)
                };
                // The whole array becomes one IN-list value through GenerateSqlInStatment, bound
                // to the single DocEntries parameter.
                queryManager.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));

                // The result is disposed at once because only the command's side effect matters
                // here.
                using (var rs = queryManager.Execute(Token))
                {
                }
            }
            catch (Exception e)
            {
                // Only the message of the caught exception is carried into the new one.
                throw new SystemQueriesException($"Error while removing PickReceipts relations: {e.Message}");
            }
        }
        public void RemovePickOrderRelations(string Token, int[] DocEntries)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText =
                        QueryResourceManager.GetResurce(MethodBase.GetCurrentMethod().Name)
                };
                // This uses the same IN-list binding as RemovePickReceiptRelations; only the
                // resource key and the error text differ.
                queryManager.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));

                using (var rs = queryManager.Execute(Token))
                {
                }
            }
            catch (Exception e)
            {
                throw new SystemQueriesException($"Error while removing PickOrders relations: {e.Message}");
            }
        }
        public void CreateLogForPickReceipts(string Token, int docEntry, int userSign)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce(MethodBase.GetCurrentMethod().Name)
                };
                queryManager.AddParameter("DocKey", docEntry);
                // ObjCode is fixed per method, so DocKey and UserSign are logged against pick
                // receipts here, while CreateLogForPickOrders passes CT_PF_PickOrder instead.
                queryManager.AddParameter("ObjCode", "CT_PF_PickReceipt");
                queryManager.AddParameter("UserSign", userSign);
                using (var rs = queryManager.Execute(Token))
                {
                }
            }
            catch (Exception e)
            {
                throw new SystemQueriesException($"Error while creating log for PickReceipts: {e.Message}");
            }
        }
        public void CreateLogForPickOrders(string Token, int docEntry, int userSign)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce(MethodBase.GetCurrentMethod().Name)
                };
                queryManager.AddParameter("DocKey", docEntry);
                queryManager.AddParameter("ObjCode", "CT_PF_PickOrder");
                queryManager.AddParameter("UserSign", userSign);
                using (var rs = queryManager.Execute(Token))
                {
                }
            }
            catch (Exception e)
            {
                throw new SystemQueriesException($"Error while creating log for PickOrders: {e.Message}");
            }
        }
    }
}
