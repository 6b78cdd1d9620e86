/*
 * Describes one SAP Business One formatted search, which links a form item or column to a stored
 * query, and writes it to the company database through the DI API. Install looks up an existing
 * record's IndexID by form, item and column. It then loads and updates that record or adds a new
 * one, turning a nonzero DI result or a thrown exception into a Result carrying a translated
 * error. IsInDatabase is a separate check that also matches query name and category. A
 * serializable exception type for failed table creation sits alongside.
 */
using System;
using System.Runtime.Serialization;
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.Core.Exceptions;
using CylaLia.Core.Translations;

namespace CylaLia.Core.DI.Setup.UDO.Model
{
    public class FormattedSearch
    {
        private string formID;
        private string itemID;
        private string colID;
        private SAPbobsCOM.BoFormattedSearchActionEnum actionType;
        private SAPbobsCOM.BoYesNoEnum refresh;
        private string fieldID;
        private SAPbobsCOM.BoYesNoEnum frceRfrsh;
        private SAPbobsCOM.BoYesNoEnum byField;

        /// <summary>
        /// Token is the first argument of every lookup here: the existence query, the IndexID query
        /// and the query key resolution.
        /// </summary>
        public string Token { get; set; }        
        public string QueryCategoryName { get; set; }       
        public string QueryName { get; set; }
        public string FormID { get => formID; set => formID = value; }
        public string ItemID { get => itemID; set => itemID = value; }
        public string ColID { get => colID; set => colID = value; }
        public SAPbobsCOM.BoFormattedSearchActionEnum ActionType { get => actionType; set => actionType = value; }
        public SAPbobsCOM.BoYesNoEnum Refresh { get => refresh; set => refresh = value; }
        public string FieldID { get => fieldID; set => fieldID = value; }
        public SAPbobsCOM.BoYesNoEnum ForceRefresh { get => frceRfrsh; set => frceRfrsh = value; }
        public SAPbobsCOM.BoYesNoEnum ByField { get => byField; set => byField = value; }

        public FormattedSearch()
        {
        }

        public bool IsInDatabase()
        {
            // A null or empty ColID is sent as "-1", the same substitution GetFSID makes, so both
            // lookups treat a missing column alike.
            using (CTRecordset CTRecordset = CylaLia.Core.DI.Queries.Query.Queries.FormatedSerchExists(Token, FormID, ItemID, string.IsNullOrEmpty(ColID) ? "-1" : ColID, QueryName, QueryCategoryName))
            {
                // The count is read before CleanMemory releases the recordset's contents.
                int cnt = CTRecordset.RecordCount;
                CTRecordset.CleanMemory();
                return cnt > 0;
            }
        }

        /// <summary>
        /// Returns the IndexID of the CSHS row matching FormID, ItemID and ColID, or -1 when none
        /// exists. Unlike IsInDatabase it ignores the query, so Install updates the record on that
        /// item even if it points to a different query.
        /// </summary>
        private int GetFSID()
        {
            QueryManager qh = new QueryManager();
            qh.SimpleTableName = "CSHS";
            qh.SetSimpleResultFields("IndexID");
            qh.SetSimpleWhereFields("FormID", "ItemID", "ColID");
            try
            {
                CTRecordset rst = qh.ExecuteSimpleParameters(Token, FormID, ItemID, string.IsNullOrEmpty(ColID) ? "-1" : ColID);
                if (rst.RecordCount > 0)
                {
                    // The first row's first field is captured before CleanMemory and cast to int
                    // afterwards.
                    dynamic id = rst.Fields.Item(0).Value;
                    rst.CleanMemory();
                    return (int)id;
                }
                else
                {
                    rst.CleanMemory();
                    return -1;

                }
            }
            catch
            {
                throw;
            }
        }

        public Result Install()
        {
            try
            {
                SAPbobsCOM.FormattedSearches frm = ConnectionHolder.Company.GetBusinessObject(SAPbobsCOM.BoObjectTypes.oFormattedSearches);
                try
                {
                    int id = GetFSID();
                    // Loading by key makes the property writes below modify the existing record.
                    // Any id of 0 or less, including the -1 not-found value, leads to a fresh
                    // object that is added instead.
                    if (id > 0) frm.GetByKey(id);
                    frm.FormID = formID;
                    frm.ItemID = itemID;
                    // colID is written as is here, without the "-1" substitution used in the
                    // lookups.
                    frm.ColumnID = colID;
                    frm.Action = actionType;
                    frm.QueryID = Query.GetQueryKey(Token, QueryCategoryName, QueryName);
                    frm.Refresh = refresh;
                    frm.FieldID = fieldID;
                    frm.ForceRefresh = frceRfrsh;
                    frm.ByField = byField;
                    int result = 0;
                    // The DI API returns 0 on success; any other code is reported using the
                    // company's last error description.
                    if (id > 0) result = frm.Update(); else result = frm.Add();
                    if (result == 0)
                    {
                        return new Result();
                    }
                    else
                    {
                        Result r = new Result();
                        string error = ConnectionHolder.Company.GetLastErrorDescription();
                        r.Add(new Error(Translation.GetTranslatedMessage("FormattedSerchInstallException", error)));
                        return r;
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the lookup, the query key resolution or the DI calls become
                    // an error Result here instead of propagating to the caller.
                    Result r = new Result();
                    Error e = new Error();

                    r.Errors.Add(new Error(Translation.GetTranslatedMessage("FormattedSerchInstallException", ex.Message)));
                    return r;
                }
                finally
                {
                    // The COM object is released on every path: success, error result or caught
                    // exception.
                    Memory.ReleaseComObject(frm);
                }
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Standard exception shape; the protected constructor lets the runtime rebuild the exception
    /// during deserialization.
    /// </summary>
    [Serializable]
    public class CiticalTableCreationException : Exception
    {
        public CiticalTableCreationException()
        {
        }

        public CiticalTableCreationException(string message) : base(message)
        {
        }

        public CiticalTableCreationException(string message, Exception inner) : base(message, inner)
        {
        }

        protected CiticalTableCreationException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
