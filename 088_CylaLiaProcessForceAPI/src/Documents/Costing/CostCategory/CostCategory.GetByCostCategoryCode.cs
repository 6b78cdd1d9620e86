/*
 * Looks up a cost category by its cost code and loads that record into this object. A single-field
 * query on the cost category table returns the record's Code, which is then passed to GetByKey,
 * and the bool result tells the caller whether the object now holds usable data.
 */
using System;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using PostSharp.Patterns.Diagnostics;

namespace CylaLia.ProcessForce.API.Documents.Costing.CostCategory
{
    internal partial class CostCategory : UDOBean, ICostCategory
    {
        /// <summary>
        /// Get data by the unique Key
        /// </summary>
        /// <param name="costCategoryCode">Cost Category Code</param>
        /// <returns>false if not found - Object shouldn't be used</returns>
        [Log("extreeme")]
        public bool GetByCostCategoryCode(string costCategoryCode)
        {

            // A null or empty code returns false before any query runs.
            if (string.IsNullOrEmpty(costCategoryCode))
                return false;

            var QueryManager = new QueryManager();
            QueryManager.SimpleTableName = "@CT_PF_OCCT";
            QueryManager.SetSimpleResultFields(new string[] { "Code" });
            QueryManager.SetSimpleWhereFields(new string[] { "U_CostCode" });

            var rs = QueryManager.ExecuteSimpleParameters(Token, new object[] { costCategoryCode });
            try
            {
                if (rs.RecordCount == 0)
                    return false;
                // Only the first returned row is used, and any non-zero result from GetByKey
                // counts as not found.
                if (GetByKey(rs.Fields.Item("Code").Value) != 0)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception.
                throw new Exception(string.Format("Cost category data retriving failed. {0}", ex.Message), ex);
            }
            finally
            {
                // Runs on every path, including the early returns and the rethrow, so the
                // recordset is always cleaned up.
                rs.CleanMemory();
            }
        }
    }
}
