/*
 * Holds a user query's category, description and SQL text. It looks up the query's key by
 * description and category, checks whether the stored text matches, and adds or updates the query
 * through the DI API user-query object. Install chooses between Add and Update from that lookup,
 * and failures inside it come back as an Error in the Result.
 */
using System;
using SAPbobsCOM;
using CylaLia.Core.Connection;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class Query
    {
        private string Token { get; set; }

        public string QueryCategory { get; set; }
        public string QueryDescription { get; set; }
        public string QueryString { get; set; }

        /// <summary>
        /// Returns the first column of the first row found for the query name and category, or -1
        /// when no row matches.
        /// </summary>
        public static int GetQueryKey(string Token, string categoryName, string queryName)
        {
            int result;
            CylaLia.Core.DI.Database.CTRecordset userQueryRS = CylaLia.Core.DI.Queries.Query.Queries.GetUserQueryKey(Token, queryName, categoryName);
            try
            {
                result = -1;
                if (userQueryRS.RecordCount > 0)
                    result = userQueryRS.Fields.Item(0).Value;
                userQueryRS.CleanMemory();
            }
            finally
            {
            }
            return result;
        }

        public bool IsInDatabase()
        {
            CylaLia.Core.DI.Database.CTRecordset userQueryRS = CylaLia.Core.DI.Queries.Query.Queries.GetUserQueryKey(Token, QueryDescription, this.QueryCategory);
            try
            {
                if (userQueryRS.RecordCount == 0)
                {
                    userQueryRS.CleanMemory();
                    return false;
                }
                // The second column holds the stored query text, and it is read before CleanMemory
                // is called on the recordset.
                string querySource = userQueryRS.Fields.Item(1).Value;
                userQueryRS.CleanMemory();
                // The comparison ignores case, carriage returns, tabs, line feeds and outer
                // spaces, so "SELECT *\r\nFROM T " and "select *FROM t" both become "select *from
                // t"; inner spaces still count.
                return this.QueryString.ToLowerInvariant().Replace("\r", "").Replace("\t", "").Replace("\n", "").Trim() == querySource.ToLowerInvariant().Replace("\r", "").Replace("\t", "").Replace("\n", "").Trim();
            }
            finally
            {
            }
        }

        public Result Install()
        {
            UserQueries userQueryObj = null;
            userQueryObj = (UserQueries)ConnectionHolder.Company.GetBusinessObject(BoObjectTypes.oUserQueries);
            try
            {
                // A key of 0 or -1 means the query is added; a positive key loads the existing
                // query so that Update overwrites it.
                int key = GetQueryKey(Token, this.QueryCategory, this.QueryDescription);
                if (key > 0)
                    userQueryObj.GetByKey(key, CylaLia.Core.DI.Setup.UDO.Model.QueryCategory.GetCategoryID(Token, this.QueryCategory));
                userQueryObj.QueryDescription = QueryDescription;
                userQueryObj.QueryCategory = CylaLia.Core.DI.Setup.UDO.Model.QueryCategory.GetCategoryID(Token, this.QueryCategory);
                userQueryObj.Query = this.QueryString;
                int addResult = 0;
                if (key > 0)
                    addResult = userQueryObj.Update();
                else
                    addResult = userQueryObj.Add();
                // A nonzero return code means the DI call failed, and the company's last error
                // description goes into the translated message.
                if (addResult != 0)
                {
                    string error = ConnectionHolder.Company.GetLastErrorDescription();
                    Result result = new Result();
                    result.Add(new Error(string.Format("{0} : Name Of Query {1}", Translation.GetTranslatedMessage("QueryInstallException", new object[] { error }), this.QueryDescription)));
                    return result;
                }
                else
                    return new Result();
            }
            catch (Exception ex)
            {
                Result result = new Result();
                result.Add(new Error(string.Format("{0} : Name Of Query {1}", Translation.GetTranslatedMessage("QueryInstallException", new object[] { ex.Message }), this.QueryDescription)));
                return result;
            }
            finally
            {
                // Runs on every path out of the try, so the COM business object is released
                // whether Install succeeds, fails or throws.
                DI.Tools.Memory.ReleaseComObject(userQueryObj);
            }
        }
    }
}
