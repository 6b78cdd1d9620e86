/*
 * Runs stored SQL queries, each loaded from the resource file by key, for warehouse info, MOR
 * value additions and subtractions, item valuation checks and batch/serial document details. Every
 * method builds its own QueryManager, binds its arguments as named parameters and executes with
 * the caller's token, so calls share no state and need no order.
 */
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.Exceptions;
using CylaLia.Core2.Resources;
using NLog;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Metadata.W3cXsd2001;

namespace CylaLia.Core2.Queries.SystemQueries
{
    partial class SystemQueries : ISystemQueries
    {
        #region GetWhsInfo
        public CTRecordset GetWhsInfo(string Token, string ItemCode, string WhsCode)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetWhsInfo");
            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.AddParameter("WhsCode", WhsCode);
            // The recordset is returned open, so disposing it falls to the caller, as the
            // validation method below does with its own.
            return queryManager.Execute(Token);
        }
        #endregion

        #region MORUpdateValuesAddition

        public CTRecordset MORUpdateValuesAddition(string token, int DocEntry)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("MORUpdateValuesAddition");
            queryManager.AddParameter("DocEntry", DocEntry);

            return queryManager.Execute(token);
        }
        #endregion

        #region MORItemsValuationMethodValidation

        public string MORItemsValuationMethodValidation(string token, IEnumerable<string> itemCodesList)
        {
            // An empty list returns an empty string before any query is built, so an empty IN list
            // never reaches the database.
            if (!itemCodesList.Any())
            {
                return string.Empty;
            }

            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("MORItemsValuationMethodValidation");
            // The whole list is bound as one parameter value, built by GenerateSqlInStatment.
            queryManager.AddParameter("itemCodes", QueryManager.GenerateSqlInStatment(itemCodesList));

            using (CTRecordset recordset = queryManager.Execute(token))
            {
                // Only the first row's ItemCode is read. An empty string therefore means either no
                // matching row or no input codes.
                if (recordset.RecordCount != 0)
                {
                    string itemCode = recordset.Fields.Item("ItemCode").Value;
                    return itemCode;
                }
            }

            return string.Empty;
        }

        #endregion

        #region MORUpdateValuesSubstraction
        /// <summary>
        /// DocEntry is a string here, while the addition method takes an int. The value is bound as
        /// given.
        /// </summary>
        public CTRecordset MORUpdateValuesSubstraction(string token, string DocEntry)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("MORUpdateValuesSubstraction");
            queryManager.AddParameter("DocEntry", DocEntry);

            return queryManager.Execute(token);
        }
        #endregion
        #region GetBatchSerialDocumentInfo

        public CTRecordset GetBatchSerialDocumentInfo(string Token, int DocEntry, int DocType, int DocLine)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetBatchSerialDocumentInfo");
            queryManager.AddParameter("DocEntry", DocEntry);
            queryManager.AddParameter("DocType", DocType);
            queryManager.AddParameter("DocLine", DocLine);

            return queryManager.Execute(Token);
        }
        #endregion
    }
}
