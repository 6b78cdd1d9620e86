/*
 * Creates or updates one formatted-search record in the company database through the DI
 * business-object layer and reports the outcome as a Result. The properties hold the target form,
 * item and column, the action, the refresh flags and the query category and name. Install first
 * looks up the record's IndexID in the CSHS table. It then loads that record if one is found,
 * copies every setting onto the business object, and calls Update or Add. IsInDatabase answers the
 * narrower question of whether a matching search exists. Token chooses the company connection for
 * every lookup, so it must be set before either method is called.
 */
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Queries;
using CylaLia.Core2.DI.Tools;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.Translations;
using System;
using System.Linq;

namespace CylaLia.Core2.DI.Setup.UDO.Model
{
    public class FormattedSearch
    {
        #region members

        /// <summary>
        /// Passed to every query and to ConnectionHolder.GetCompany to pick the company connection.
        /// </summary>
        private string token;
        private string formID;
        private string itemID;
        private string colID;
        private BaseLayer.DI.BoFormattedSearchActionEnum actionType;

        private const string TinyID = "Select T3.\"IndexID\",* from \"CSHS\" T3 where T3.\"formID\"=N'{0}' and T3.\"ItemId\"=N'{1}' and T3.\"colid\"=N'{2}'";

        private BaseLayer.DI.BoYesNoEnum refresh;
        private string fieldID;
        private BaseLayer.DI.BoYesNoEnum frceRfrsh;
        private BaseLayer.DI.BoYesNoEnum byField;
        private string queryCategoryName;
        private string queryName;

        #endregion

        #region public

        public string Token { get => token; set { token = value; } }
        public string QueryCategoryName { get => queryCategoryName; set { queryCategoryName = value; } }
        public string QueryName { get => queryName; set { queryName = value; } }
        public string FormID { set { formID = value; } get { return formID; } }
        public string ItemID { set { itemID = value; } get { return itemID; } }
        public string ColID { set { colID = value; } get { return colID; } }
        public BaseLayer.DI.BoFormattedSearchActionEnum ActionType { set { actionType = value; } get { return actionType; } }
        public BaseLayer.DI.BoYesNoEnum Refresh { set { refresh = value; } get { return refresh; } }
        public string FieldID { set { fieldID = value; } get { return fieldID; } }
        public BaseLayer.DI.BoYesNoEnum ForceRefresh { set { frceRfrsh = value; } get { return frceRfrsh; } }
        public BaseLayer.DI.BoYesNoEnum ByField { set { byField = value; } get { return byField; } }

        #endregion

        public FormattedSearch()
        {
        }

        public bool IsInDatabase()
        {
            int recordCount = 0;
            try
            {
                // An empty ColID is sent as "-1", the same substitution GetFSID makes, so searches
                // on items without a column are matched consistently.
                CylaLia.Core2.DI.Database.CTRecordset recordset = Queries.Query.Queries.FormatedSerchExists(Token, FormID, ItemID, String.IsNullOrEmpty(ColID) ? "-1" : ColID, QueryName, QueryCategoryName);
                recordCount = recordset.RecordCount;
                recordset.CleanMemory();
            }
            finally { }
            // True when at least one row matched; the recordset is released before the count is
            // used.
            return recordCount > 0;
        }

        /// <summary>
        /// Selects IndexID from CSHS filtered by FormID, ItemID and ColID, and returns the first
        /// row's value, or -1 when no row matches. For example, a new form/item pair gives -1,
        /// which makes Install call Add.
        /// </summary>
        private int GetFSID()
        {
            CylaLia.Core2.DI.Database.QueryManager qm = new QueryManager();
            qm.SimpleTableName = "CSHS";
            qm.SetSimpleResultFields(new string[] { "IndexID" });
            qm.SetSimpleWhereFields(new string[] { "FormID", "ItemID", "ColID" });

            CylaLia.Core2.DI.Database.CTRecordset recordset;
            try
            {
                recordset = qm.ExecuteSimpleParameters(Token, FormID, ItemID, String.IsNullOrEmpty(ColID) ? "-1" : ColID);
                if (recordset.RecordCount > 0)
                {
                    // The dynamic field value is read before CleanMemory and converted to int on
                    // return.
                    dynamic value = recordset.Fields.Item(0).Value;
                    recordset.CleanMemory();
                    return value;
                }
                else
                {
                    recordset.CleanMemory();
                    return -1;
                }
            }
            finally { }
        }

        public Result Install()
        {
            try
            {
                BaseLayer.DI.FormattedSearches fS = (BaseLayer.DI.FormattedSearches)ConnectionHolder.GetCompany(Token).GetBusinessObject(BaseLayer.DI.BoObjectTypes.oFormattedSearches);
                try
                {
                    int fsID = GetFSID();
                    // Only a positive index loads an existing record; otherwise fS stays empty and
                    // the same check below chooses Add.
                    if (fsID > 0) fS.GetByKey(fsID);

                    fS.FormID = this.formID;
                    fS.ItemID = this.itemID;
                    fS.ColumnID = this.colID;
                    fS.Action = this.actionType;
                    // The query is referenced by its key, resolved from category and name, not by
                    // the names themselves.
                    fS.QueryID = Query.GetQueryKey(Token, QueryCategoryName, QueryName);
                    fS.Refresh = this.refresh;
                    fS.FieldID = this.fieldID;
                    fS.ForceRefresh = this.frceRfrsh;
                    fS.ByField = this.byField;

                    int success = 0;
                    if (fsID > 0)
                        success = fS.Update();
                    else
                        success = fS.Add();
                    // A DI return code of 0 means success and yields a Result with no errors. Any
                    // other code adds the company's last error description as a translated error.
                    if (success == 0) return new Result();
                    else
                    {
                        Result result = new Result();
                        string error = ConnectionHolder.GetCompany(Token).GetLastErrorDescription();
                        result.Add(new Error(Translation.GetTranslatedMessage("FormattedSerchInstallException", error)));
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    Result result = new Result();
                    Error error = new Error();
                    result.Errors.Add(new Error(Translation.GetTranslatedMessage("FormattedSerchInstallException", ex.Message)));
                    return result;
                }
                finally
                {
                    // Releases the COM business object on every path, including the early returns
                    // above.
                    CylaLia.Core2.DI.Tools.Memory.ReleaseComObject(fS);
                }
            }
            finally { }
        }
    }
}
