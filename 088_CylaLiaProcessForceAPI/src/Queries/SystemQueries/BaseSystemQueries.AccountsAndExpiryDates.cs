using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.System;

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    /// <summary>
    /// Here can be added methods which are reused in more than one method. These methods can deal with connecting to the database
    /// </summary>
    public partial class BaseSystemQueries
    {
        public CTRecordset GetProductionAccounts(string Token, string ParentItemCode, string ParentWhsCode, string ComponentItemCode, string ComponentWhsCode)
        {
            QueryManager qm = new QueryManager();
            string command = QueryResourceManager.GetResurce("GetProductionAccounts");
            qm.CommandText = command;

            // These parameter names must match the placeholders in the "GetProductionAccounts"
            // resource text.
            qm.AddParameter("ParentItemCode", ParentItemCode);
            qm.AddParameter("ParentWhsCode", ParentWhsCode);
            qm.AddParameter("ComponentItemCode", ComponentItemCode);
            qm.AddParameter("ComponentWhsCode", ComponentWhsCode);

            return qm.Execute(Token);
        }

        /// <summary>
        /// Date and time in UTC
        /// </summary>
        /// <returns>Date and time in UTC</returns>
        public DateTime GetMinClosingDateForMor(string Token, int Docentry)
        {
            QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetMinClosingDateForMor") };
            qm.AddParameter("DocEntry", Docentry);
            // The recordset is disposed here because only a single value leaves the method, unlike
            // the other lookups, which hand the open recordset to the caller to dispose.
            using (CTRecordset rs = qm.Execute(Token))
            {
                // An order with no row yields DateTime.MinValue rather than an exception, so
                // callers must treat MinValue as "no closing date" and not as a real date.
                if (rs.RecordCount == 0)
                    return DateTime.MinValue;
                // Only the first column of the first row is read; any further rows are ignored.
                DateTime result = rs.Fields.Item(0).Value;
                return result;
            }
        }

        /// <summary>
        /// Get information about Expirydate type for specified item(based on settings and supporting expiry date). 
        /// 0 - no expiry date, 1 - last used, 2 - first used, 3 - each used 
        /// </summary>
        /// <param name="Token">Connection with the database identifier - this value is given at the login to the database.</param>
        /// <param name="ItemCode">Item code</param>
        /// <returns>0 - no expiry date, 1 - last used, 2 - first used, 3 - each used </returns>
        public CTRecordset GetExpiryDateType(string Token, string ItemCode)
        {
            QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetExpiryDateType") };
            qm.AddParameter("ItemCode", ItemCode);
            return qm.Execute(Token);
        }

        /// <summary>
        /// 0 - general settings, 1 - item master data settings
        /// </summary>
        /// <param name="Token">Connection with the database identifier - this value is given at the login to the database.</param>
        /// <param name="ItemCode">Item code</param>
        /// <returns>0 - general settings, 1 - item master data settings</returns>
        public CTRecordset GetExpiryDateTemplate(string Token, string ItemCode)
        {
            QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("GetExpiryDateTemplate") };
            qm.AddParameter("ItemCode", ItemCode);
            return qm.Execute(Token);
        }

        /// <summary>
        /// Gets MORs child entries for outputs.
        /// </summary>
        public CTRecordset MorReferencesToRemove(string Token, string DocEntry)
        {
            QueryManager qm = new QueryManager() { CommandText = QueryResourceManager.GetResurce("MorReferencesToRemove") };
            // A null DocEntry throws NullReferenceException here, before any query runs.
            qm.AddParameter("DocEntry", DocEntry.ToString());
            return qm.Execute(Token);
        }
    }
}
