/*
 * Looks up origin data for an item. Each method loads a named SQL text from the query resources,
 * binds the item code and either runs it under the caller's token or returns the prepared SQL.
 * Results come back as a raw recordset, a list of country codes or one origin value. Methods that
 * only extract values dispose their recordset before returning.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.ItemDetails;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.ItemDetails
{
    public partial class ItemDetailsBaseQuerties : IItemDetailsQueries
    {
        public CTRecordset GetItemDetailsPFBatchQCStatus(string Token, string ItemCode)
        {
            try
            {
                QueryManager qm = new QueryManager();
                string query = QueryResourceManager.GetResurce("GetItemDetailsPFBatchQCStatus");
                qm.CommandText = query;
                qm.AddParameter("ItemCode", ItemCode);
                // The recordset is returned undisposed, so the caller owns it and must dispose it.
                return qm.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public List<string> GetOrigins(string Token, string ItemCode)
        {
            try
            {
                List<string> toReturn = new List<string>();
                QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetOrigins") };
                qm.AddParameter("ItemCode", ItemCode);

                // The using block releases the recordset once the codes are copied into the list.
                using (CTRecordset rs = qm.Execute(Token))
                {
                    // Adds one U_CountryCode per row; with no rows the list comes back empty.
                    // MoveNext must stay inside the loop, or EoF never becomes true.
                    while (!rs.EoF)
                    {
                        toReturn.Add(rs.Fields.Item("U_CountryCode").Value);
                        rs.MoveNext();
                    }
                }
                return toReturn;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CTRecordset GetAlternativeOrigins(string Token, string ItemCode)
        {
            try
            {
                QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetAlternativeOrigins") };
                qm.AddParameter("itemCode", ItemCode);
                return qm.Execute(Token);
            }
            catch (Exception)
            {

                throw;
            }

        }

        public string GetAlternativeOriginsQuery(string ItemCode)
        {
            try
            {
                QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetAlternativeOrigins") };
                qm.AddParameter("itemCode", ItemCode);
                // Returns the SQL with the item code bound but does not run it, so no token is
                // needed. It uses the same resource key as GetAlternativeOrigins, so both stay in
                // step.
                return qm.GetPreparedSQL();
            }
            catch (Exception)
            {

                throw;
            }

        }

        public string GetDefaultOrigin(string Token, string ItemCode)
        {
            try
            {
                QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetDefaultOrigin") };
                qm.AddParameter("itemCode", ItemCode);
                using (CTRecordset rs = qm.Execute(Token))
                {
                    // With no rows the result is null rather than an empty string; otherwise only
                    // the first row's Origin is read.
                    if (rs.RecordCount == 0) return null;
                    return rs.Fields.Item("Origin").Value;
                }
            }
            catch (Exception)
            {

                throw;
            }
        }
    }
}
