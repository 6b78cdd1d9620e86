/*
 * Reads substitute items, substitute revisions, substitute ratios and branch data by running SQL
 * text that QueryResourceManager.GetResurce looks up by resource key. Each method binds its
 * arguments as named parameters on a new QueryManager and executes it under the caller's Token,
 * returning the CTRecordset from Execute. The methods share no state, because each call builds and
 * runs its own QueryManager, so they can be called in any order. Any exception raised while
 * looking up or running the query reaches the caller unchanged.
 */
#region

using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Resources.System;
using PostSharp.Patterns.Diagnostics;
using System;

#endregion

namespace CylaLia.ProcessForce.API.Queries.SystemQueries
{
    public partial class BaseSystemQueries
    {
        /// <summary>
        /// Collects substitute items for a BOM report. Nine filter values are bound under the names
        /// used by the GetSubstituteItemsForBomReport text: manOrderId goes in as DocId and
        /// manOrderLineNo as LineNo.
        /// </summary>
        [Log]
        public CTRecordset GetSubstituteItemsForReport(string Token, string itemCode, string itemRevCode,
            string bomItemCode, string bomRevCode, DateTime date, int manOrderId,
            ManufacturingComponentType substituteType, int manOrderLineNo, string whsCode)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetSubstituteItemsForBomReport")
                };
                queryManager.AddParameter("ItemCode", itemCode);
                queryManager.AddParameter("ItemRevCode", itemRevCode);
                queryManager.AddParameter("BomItemCode", bomItemCode);
                queryManager.AddParameter("BomRevCode", bomRevCode);
                queryManager.AddParameter("Date", date);
                queryManager.AddParameter("DocId", manOrderId);
                // ToString sends the enum member's name rather than its numeric value, so renaming
                // a ManufacturingComponentType member changes the string that SubstKind is
                // compared with.
                queryManager.AddParameter("SubstKind", substituteType.ToString());
                queryManager.AddParameter("LineNo", manOrderLineNo);
                queryManager.AddParameter("WhsCode", whsCode);

                // The Token given by the caller is passed to Execute. No other method here reads
                // or stores it.
                return queryManager.Execute(Token);
            }
            catch (Exception)
            {
                // A bare throw rethrows the same exception with its original stack trace, so the
                // caller sees where the lookup or the execution failed.
                throw;
            }
        }

        /// <summary>
        /// Returns Revisions Substituting given ItemCode and Revision
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="originalItemCode"></param>
        /// <param name="originalRevision"></param>
        /// <param name="ReplacementItemCode"></param>
        /// <returns></returns>
        [Log]
        public CTRecordset GetSubstituteRevision(string Token, string originalItemCode, string originalRevision,
            string ReplacementItemCode)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetSubstituteRevision")
                };
                // The original item is bound as ItemCode and the replacement as SItemCode. Because
                // both are plain strings, swapping the arguments at a call site binds each one to
                // the other name without any compile error.
                queryManager.AddParameter("ItemCode", originalItemCode);
                queryManager.AddParameter("SItemCode", ReplacementItemCode);
                queryManager.AddParameter("Revision", originalRevision);

                return queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns Ratio and SetStandardQuantity for given Original and Replacement Item and Revision
        /// </summary>
        /// <param name="Token"></param>
        /// <param name="originalItemCode"></param>
        /// <param name="originalRevision"></param>
        /// <param name="ReplacementItemCode"></param>
        /// <param name="ReplacementRevision"></param>
        /// <returns></returns>
        [Log]
        public CTRecordset GetSubstituteRatio(string Token, string originalItemCode, string originalRevision,
            string ReplacementItemCode, string ReplacementRevision)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetSubstituteRatio")
                };
                queryManager.AddParameter("ItemCode", originalItemCode);
                queryManager.AddParameter("SItemCode", ReplacementItemCode);
                queryManager.AddParameter("Revision", originalRevision);
                // Unlike GetSubstituteRevision, this method also binds the replacement's revision:
                // Revision carries the original's revision and SRevision the replacement's.
                queryManager.AddParameter("SRevision", ReplacementRevision);

                return queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Fetches branch data for the document with the given DocEntry, using the GetMorBranch
        /// query text.
        /// </summary>
        [Log]
        public CTRecordset GetMorBranch(string Token, int DocEntry)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetMorBranch")
                };
                queryManager.AddParameter("DocEntry", DocEntry);

                return queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Has the same shape as GetMorBranch, and the two differ only in the resource key whose
        /// SQL is run against the bound DocEntry.
        /// </summary>
        [Log]
        public CTRecordset GetMaintenanceOrderBranch(string Token, int DocEntry)
        {
            try
            {
                QueryManager queryManager = new QueryManager
                {
                    CommandText = QueryResourceManager.GetResurce("GetMaintenanceOrderBranch")
                };
                queryManager.AddParameter("DocEntry", DocEntry);

                return queryManager.Execute(Token);
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
