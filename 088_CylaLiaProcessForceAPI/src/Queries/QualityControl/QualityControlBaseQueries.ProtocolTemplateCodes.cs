/*
 * Runs quality-control lookups. Each method creates its own QueryManager, loads its command text
 * from the query resources under a fixed key, and adds the caller's values as named parameters.
 * Most methods then execute the query with the token and return the CTRecordset. The batch-report
 * method instead returns the string from GetPreparedSQL without executing anything. No state is
 * shared between calls, and exceptions pass through unchanged.
 */
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        [Log]
        public CTRecordset GetTestPropertyReferenceCodes(string token, string prpCode)
        {
            try
            {
                // A new QueryManager for each call keeps this call's command text and parameters
                // apart from every other query.
                QueryManager queryManager = new QueryManager();
                // The SQL text comes from the resources under this key, so changing the query
                // means changing the resource, not this method.
                queryManager.CommandText = QueryResourceManager.GetResurce("GetTestPropertyReferenceCodes");
                queryManager.AddParameter("PropertyCode", prpCode);
                // The recordset from Execute is returned as is, without any check here on its
                // contents.
                var resultQuery = queryManager.Execute(token);
                return resultQuery;
            }

            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace, so the Log aspect
                // records the failure and the caller still sees the first exception.
                throw;
            }
        }

        [Log]
        public string BatchDetailsQualityControlReportQuery(string token, string itemCode , string DistNumber)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                // The resource key drops the Query suffix of the method name, so the two names do
                // not match one to one.
                queryManager.CommandText = QueryResourceManager.GetResurce("BatchDetailsQualityControlReport");
                queryManager.AddParameter("ItemCode", itemCode);
                queryManager.AddParameter("DistNumber", DistNumber);
                // This only builds the SQL string after both parameters are added. No token is
                // taken and nothing is executed here.
                var resultQuery = queryManager.GetPreparedSQL();
                return resultQuery;
            }

            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public CTRecordset GetTestProtocolTemplatesCodes(string Token, DateTime date)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.CommandText = QueryResourceManager.GetResurce("GetTestProtocolTemplatesCodes");
                // The date is passed as a DateTime value under the lowercase name date, not
                // formatted into text here.
                queryManager.AddParameter("date", date);
                var resultQuery = queryManager.Execute(Token);
                return resultQuery;
            }

            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public CTRecordset GetTestProtocolTemplatesCodesForPool(string Token, DateTime date)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                // Apart from this resource key, this method is the same as
                // GetTestProtocolTemplatesCodes, so the two differ only in their stored SQL.
                queryManager.CommandText = QueryResourceManager.GetResurce("GetTestProtocolTemplatesCodesForPool");
                queryManager.AddParameter("date", date);
                var resultQuery = queryManager.Execute(Token);
                return resultQuery;
            }

            catch (Exception)
            {
                throw;
            }
        }

        [Log]
        public CTRecordset GetTestProtocolTemplatesCodesItemCodeForRetest(string Token, DateTime date,string itemcode,string revision)
        {
            try
            {
                QueryManager queryManager = new QueryManager();
                queryManager.CommandText = QueryResourceManager.GetResurce("GetTestProtocolTemplatesCodesItemCodeForRetest");
                // The retest lookup is narrowed by date, item code and revision. itemcode and
                // revision are forwarded without null checks.
                queryManager.AddParameter("date", date);
                queryManager.AddParameter("ItemCode", itemcode);
                queryManager.AddParameter("Revision", revision);
                var resultQuery = queryManager.Execute(Token);
                return resultQuery;
            }

            catch (Exception)
            {
                throw;
            }
        }
    }
}
