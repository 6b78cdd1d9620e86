/*
 * Runs named SQL queries about substitute items, production order branches and resource yield.
 * Each method builds a fresh QueryManager, loads the command text by its resource name, binds the
 * arguments as named parameters and executes the query under the caller's Token. Four methods hand
 * the resulting CTRecordset back to the caller. GetYieldForResource instead reads a single value
 * from the result and disposes the recordset itself.
 */
#region

using System;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Resources;

#endregion

namespace CylaLia.Core2.Queries.SystemQueries
{
    internal partial class SystemQueries : ISystemQueries
    {
        /// <summary>
        /// Returns the recordset undisposed, so the caller owns it and must dispose it.
        /// </summary>
        public CTRecordset GetSubstituteItems(string Token, string ItemCode, string Revision)
        {
            try
            {
                var queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetSubstituteItems")
                };
                // Parameters are bound by name, so these names have to stay in step with the
                // placeholders in the resource query text.
                queryManager.AddParameter("ItemCode", ItemCode);
                queryManager.AddParameter("Revision", Revision);
                return queryManager.Execute(Token);
            }
            catch (Exception ex)
            {
                // A bare throw rethrows the same exception with its stack trace intact, so callers
                // see QueryManager failures unchanged.
                throw;
            }
        }
        
        /// <summary>
        /// The replacement item is the last argument but is bound second, as SItemCode, while the
        /// original item and revision keep the plain names.
        /// </summary>
        public CTRecordset GetSubstituteRevision(string Token, string originalItemCode, string originalRevision, string ReplacementItemCode)
        {
            try
            {
                var queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetSubstituteRevision")
                };
                queryManager.AddParameter("ItemCode", originalItemCode);
                queryManager.AddParameter("SItemCode", ReplacementItemCode);
                queryManager.AddParameter("Revision", originalRevision);
                return queryManager.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The S-prefixed parameters carry the replacement item and revision, and the unprefixed
        /// ones carry the original pair.
        /// </summary>
        public CTRecordset GetSubstituteRatio(string Token, string originalItemCode,string originalRevision, string ReplacementItemCode, string ReplacementRevision)
        {
            try
            {
                var queryManager = new QueryManager();
                queryManager.CommandText =QueryResourceManager.GetResurce("GetSubstituteRatio");
                queryManager.AddParameter("ItemCode", originalItemCode);
                queryManager.AddParameter("SItemCode", ReplacementItemCode);
                queryManager.AddParameter("Revision", originalRevision);
                queryManager.AddParameter("SRevision", ReplacementRevision);
                return queryManager.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up by the single integer key DocEntry and returns the recordset for the caller to
        /// dispose.
        /// </summary>
        public CTRecordset GetMorBranch(string Token, int DocEntry)
        {
            try
            {
                var queryManager = new QueryManager();
                queryManager.CommandText =QueryResourceManager.GetResurce("GetMorBranch");
                queryManager.AddParameter("DocEntry", DocEntry);
                return queryManager.Execute(Token);
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        public double GetYieldForResource(string Token, int DocEntry, int LineNum)
        {
            try
            {
                var queryManager = new QueryManager();
                queryManager.CommandText = QueryResourceManager.GetResurce("GetYieldForResource");
                // Defaults to 100 when the query returns no rows, so a missing row gives 100
                // rather than an error.
                double yield = 100;
                queryManager.AddParameter("DocEntry", DocEntry);
                queryManager.AddParameter("LineNum", LineNum);
                // The using block disposes the recordset once the value has been read, unlike the
                // other methods, which return theirs.
                using (var recordSet = queryManager.Execute(Token))
                {
                    if (recordSet.RecordCount > 0)
                    {
                        // Reads only the first column of the first row and ignores any later rows,
                        // so a result of 95.5 is returned as 95.5.
                        yield = recordSet.Fields.Item(0).Value;
                    }
                }
                double result;
                result = yield;

                return result;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
