/*
 * Installs or updates a named, categorised user query and checks whether the stored copy matches.
 * The static key lookup runs a user-query search by name and category. IsInDatabase runs the same
 * search to compare the stored text. Install uses the key to choose between updating an existing
 * query and adding a new one. Install reports the outcome as a Result rather than throwing, and
 * always releases the business object it creates.
 */
using System;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Translations;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public class Query
    {

        /// <summary>
        /// Backs the private Token property, which IsInDatabase and Install pass to the query
        /// lookups and the company connection.
        /// </summary>
        private string query;

        private string queryCategory;

        private string queryDescription;

        /// <summary>
        /// Query text that IsInDatabase compares and Install writes to the stored query.
        /// </summary>
        private string queryString;

        # region Properties
        
        private string Token
        {
            get { return query; }
            set { query = value; }
        }

        public string QueryCategory
        {
            get { return queryCategory; }
            set { queryCategory = value; }
        }

        public string QueryDescription
        {
            get { return queryDescription; }
            set { queryDescription = value; }
        }

        public string QueryString
        {
            get { return queryString; }
            set { queryString = value; }
        }
        #endregion
        

        #region Public Function

        /// <summary>
        /// Returns the first column of the first matching row, or -1 when no row matches. The query
        /// name and category are passed to the lookup in the opposite order from this method's
        /// parameters.
        /// </summary>
        public static int GetQueryKey(string Token, string categoryName, string queryName)
        {
            CTRecordset recordset;
            try
            {
                recordset = CylaLia.Core2.DI.Queries.Query.Queries.GetUserQueryKey(Token, queryName, categoryName);
                int categoryKey = -1;
                if (recordset.RecordCount > 0)
                {

                    categoryKey = recordset.Fields.Item(0).Value;
                }
                // Recordset memory is cleaned before returning in both the found and not-found
                // cases.
                recordset.CleanMemory();
                return categoryKey;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public bool IsInDatabase()
        {
            CTRecordset recordset;
            try
            {
                recordset = CylaLia.Core2.DI.Queries.Query.Queries.GetUserQueryKey(Token, QueryDescription, QueryCategory);
                // No row means the query is absent, whatever its text.
                if (recordset.RecordCount == 0)
                {
                    recordset.CleanMemory();
                    return false;
                }
                else
                {
                    string query = recordset.Fields.Item(1).Value;
                    recordset.CleanMemory();
                    // Both texts are lowercased, stripped of CR, tab and LF, then trimmed, while
                    // inner spaces are kept. For example, "SELECT *\r\nFROM T" becomes "select
                    // *from t" and matches "select *from t".
                    return QueryString.ToLowerInvariant().Replace("\r", "").Replace("\t", "").Replace("\n", "").Trim() == query.ToLowerInvariant().Replace("\r", "").Replace("\t", "").Replace("\n", "").Trim();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public CylaLia.Core2.Exceptions.Result Install()
        {

            // This call sits outside the try, so a failure here propagates instead of becoming a
            // Result.
            CylaLia.BaseLayer.DI.UserQueries query = (CylaLia.BaseLayer.DI.UserQueries)CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetBusinessObject(CylaLia.BaseLayer.DI.BoObjectTypes.oUserQueries);

            try
            {
                int queryKey = GetQueryKey(Token, QueryCategory, QueryDescription);
                // A key above zero loads the existing query so that the later Update overwrites
                // it. The -1 not-found value leads to Add instead.
                if (queryKey > 0)
                    query.GetByKey(queryKey, CylaLia.Core2.DI.Setup.UDO.Model.QueryCategory.GetCategoryID(Token, QueryCategory));

                query.QueryDescription = this.QueryDescription;
                query.QueryCategory = CylaLia.Core2.DI.Setup.UDO.Model.QueryCategory.GetCategoryID(Token, QueryCategory);
                query.Query = this.QueryString;
                int returnCode = 0;
                if (queryKey > 0)
                    returnCode = query.Update();
                else
                    returnCode = query.Add();
                // A return code of zero counts as success and yields a Result with no errors.
                if (returnCode == 0)
                    return new CylaLia.Core2.Exceptions.Result();
                else
                {
                    var errorMessage = new CylaLia.Core2.Exceptions.Result();
                    string errDesc = CylaLia.Core2.Connection.ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                    // The company's last error description is translated and combined with the
                    // query name.
                    errorMessage.Add(new CylaLia.Core2.Exceptions.Error(string.Format("{0} : Name Of Query {1}", Translation.GetTranslatedMessage("QueryInstallException", errDesc), this.QueryDescription)));
                    return errorMessage;
                }
            }
            catch (Exception)
            {
                var errorMessage = new CylaLia.Core2.Exceptions.Result();
                // Any exception during lookup, Update or Add is turned into an error Result
                // instead of being rethrown.
                errorMessage.Add(new CylaLia.Core2.Exceptions.Error(string.Format("{0} : Name Of Query {1}", Translation.GetTranslatedMessage(Token, "QueryInstallException", new CylaLia.Core2.Exceptions.Error()), this.QueryDescription)));
                return errorMessage;
            }
            finally
            {
                // Runs on success, on failure and on exceptions.
                DI.Tools.Memory.ReleaseComObject(query);
            }
        }
        #endregion

    }
}
