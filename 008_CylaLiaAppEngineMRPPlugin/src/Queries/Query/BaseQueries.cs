/*
 * Each query loads its SQL text by name from ResourceMenager into a new QueryManager, binds the
 * caller's values as named parameters and runs it with the session token. ResourceMenager picks
 * the HANA or MSSQL text set from the company's database type on first use and keeps that choice
 * afterwards. The five document-number queries share DocumentNumbers and differ only in the
 * resource name. GetRecommendationsCommand returns text alone for the caller to finish and run.
 */
using CylaLia.AppEngine.MRPPlugin.Queries.BaseQueries;
using CylaLia.AppEngine.MRPPlugin.Resources;
using CylaLia.Core2.DI.Database;
using System;
using System.Collections.Generic;

namespace CylaLia.AppEngine.MRPPlugin.Queries.Query
{
    /// <summary>
    /// The MRP queries, with their texts from the plug-in's query resources and the values as parameters.
    /// </summary>
    public class BaseQueries : IBaseQueries
    {
        public CTRecordset GetSpecialPriceInfo(string token, string ItemCode, string CardCode, DateTime PostingDate, decimal UomQty, int UoMEntry)
        {
            // The parameter names added below must match the names the resource text uses for this
            // query.
            var qm = new QueryManager { CommandText = ResourceMenager.GetResurce("GetSpecialPriceInfo") };
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("CardCode", CardCode);
            qm.AddParameter("PostingDate", PostingDate);
            qm.AddParameter("UomQty", UomQty);
            qm.AddParameter("UoMEntry", UoMEntry);
            return qm.Execute(token);
        }

        public CTRecordset GetUoMQtyInfoForItemAndGivenUoMCode(string token, string ItemCode, int UoMEntry)
        {
            var qm = new QueryManager { CommandText = ResourceMenager.GetResurce("GetUoMQtyInfoForItemAndGivenUoMCode") };
            qm.AddParameter("ItemCode", ItemCode);
            qm.AddParameter("UoMEntry", UoMEntry);
            return qm.Execute(token);
        }

        /// <summary>
        /// Each of these five wrappers passes only its own resource name, so a new document type
        /// needs its resource text in both sets and one more line like these.
        /// </summary>
        public CTRecordset GetDocumentNumbersForPurchaseOrders(string token, List<int> DocEntries) => DocumentNumbers(token, "GetDocumentNumbersForPurchaseOrders", DocEntries);

        public CTRecordset GetDocumentNumbersForMORs(string token, List<int> DocEntries) => DocumentNumbers(token, "GetDocumentNumbersForMORs", DocEntries);

        public CTRecordset GetDocumentNumbersForInventoryTR(string token, List<int> DocEntries) => DocumentNumbers(token, "GetDocumentNumbersForInventoryTR", DocEntries);

        public CTRecordset GetDocumentNumbersForPurchaseRequest(string token, List<int> DocEntries) => DocumentNumbers(token, "GetDocumentNumbersForPurchaseRequest", DocEntries);

        public CTRecordset GetDocumentNumbersForPurchaseQuotation(string token, List<int> DocEntries) => DocumentNumbers(token, "GetDocumentNumbersForPurchaseQuotation", DocEntries);

        /// <summary>The select of the order recommendations (alias RCM, its item M and partner C); the caller adds WHERE and ORDER BY.</summary>
        public string GetRecommendationsCommand()
        {
            // No parameters are bound here, because the caller runs the text with its own
            // conditions.
            return ResourceMenager.GetResurce("GetRecommendations");
        }

        private static CTRecordset DocumentNumbers(string token, string queryName, List<int> DocEntries)
        {
            var qm = new QueryManager { CommandText = ResourceMenager.GetResurce(queryName) };
            // GenerateSqlInStatment turns the whole list into one string, which is bound as the
            // single DocEntries parameter.
            qm.AddParameter("DocEntries", QueryManager.GenerateSqlInStatment(DocEntries));
            return qm.Execute(token);
        }
    }
}
