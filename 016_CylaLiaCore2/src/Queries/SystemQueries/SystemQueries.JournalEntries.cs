/*
 * Each method runs one named SQL text from QueryResourceManager through a fresh QueryManager,
 * binds its arguments as named parameters and returns the CTRecordset from executing it under the
 * caller's Token. The methods share no state, so they can be called in any order. Only the
 * payment-document query splices a value, the table name, directly into the SQL text.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;
using NLog;
using System;
using System.Text.RegularExpressions;

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        #region ISystemQueries ...

        /// <summary>
        /// Four values are bound as named parameters, while Token is used only when the query
        /// executes, as the last step.
        /// </summary>
        public CTRecordset GetFifoLayersForCorrection(string Token, int DocEntry, string OperType, int OperEntry, int OperLine)
        {
            QueryManager qm = null;
            string Query = string.Empty;

            try
            {
                qm = new QueryManager();
                Query = QueryResourceManager.GetResurce("GetFifoLayersForCorrection");
                qm.CommandText = Query;
                qm.AddParameter("DocEntry", DocEntry);
                qm.AddParameter("OperEntry", OperEntry);
                qm.AddParameter("OperType", OperType);
                qm.AddParameter("OperLine", OperLine);

                return qm.Execute(Token);
            }
            catch (Exception)
            {
                // A bare throw rethrows the exception with its original stack trace, so callers
                // see the failure from QueryManager or the resource lookup unchanged.
                throw;
            }
        }

        /// <summary>
        /// Runs a fixed query with no parameters, so the result depends only on the resource text
        /// and the database behind Token.
        /// </summary>
        public CTRecordset GetAdtJeForCompicatedTypes(string Token)
        {
            QueryManager qm = null;
            string Query = string.Empty;

            try
            {
                qm = new QueryManager();
                Query = QueryResourceManager.GetResurce("GetAdtJeForCompicatedTypes");
                qm.CommandText = Query;

                return qm.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CTRecordset GetCostCentres(string Token, string ocrCode)
        {
            QueryManager qm = null;
            string Query = string.Empty;

            try
            {
                qm = new QueryManager();
                Query = QueryResourceManager.GetResurce("GetCostCentres");
                qm.CommandText = Query;
                // The cost-centre code is bound as a parameter, so its value never becomes part of
                // the SQL text.
                qm.AddParameter("ocrCode", ocrCode);

                return qm.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CTRecordset GetSeriesNameForJE(string Token, int TransId)
        {
            QueryManager qm = null;
            string Query = string.Empty;

            try
            {
                qm = new QueryManager();
                Query = QueryResourceManager.GetResurce("GetSeriesNameForJE");
                qm.CommandText = Query;
                qm.AddParameter("TransId", TransId);

                return qm.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CTRecordset GetUpdatePaymentDocumentAdditionalJournalEntries(string Token, string TableName, int DocNum)
        {
            QueryManager qm = null;
            string Query = string.Empty;

            try
            {
                // Null or empty names skip the check. Other names may contain only letters,
                // digits, _, @, #, dots, square brackets and double quotes, so "dbo.[OINV]" passes
                // but "OINV X" is rejected because of the space.
                if (!string.IsNullOrEmpty(TableName) && !Regex.IsMatch(TableName, "^[A-Za-z0-9_@#\\.\\[\\]\"]+$"))
                    throw new ArgumentException("Invalid table name.", "TableName");

                qm = new QueryManager();
                // string.Format places TableName into any {0} in the resource text, and a null
                // TableName becomes an empty string. DocNum is still bound separately as a
                // parameter.
                Query = string.Format(QueryResourceManager.GetResurce("GetUpdatePaymentDocumentAdditionalJournalEntries"), TableName);
                qm.CommandText = Query;
                qm.AddParameter("DocNum", DocNum);

                return qm.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
    }
}
