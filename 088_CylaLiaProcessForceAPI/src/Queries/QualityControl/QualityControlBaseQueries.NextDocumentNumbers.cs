using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    using PostSharp.Patterns.Diagnostics;

    /// <summary>
    /// Quality control base queries.
    /// </summary>
    [Log]
    public partial class QualityControlBaseQueries
    {
        /// <summary>
        /// Generates the SQL query that returns the quality control test protocols for an item.
        /// </summary>
        /// <param name="ItemCode">Code of the item to retrieve test protocols for.</param>
        /// <param name="revisionCode">Revision of the item. If empty, the item's default revision is used.</param>
        /// <param name="operationCode">Identifies the operation where the item is being released.</param>
        /// <param name="transactionTypeField">Field or value inserted into the query as the transaction type.</param>
        /// <param name="businessPartnerTypeField">Field or value inserted into the query as the business partner type. If null or empty, the empty business partner condition is commented out.</param>
        /// <param name="businessPartner">The business partner passed as a query parameter.</param>
        /// <param name="isPickReceipt"><value>true</value> to compare against the U_TrsMnfPickRcptEmptyBpNot4All field; otherwise the condition compares against N'N'.</param>
        /// <returns>Returns a SQL string </returns>
        public string QualityControlTestProtocols(string ItemCode,
            string revisionCode,
            string operationCode,
            string transactionTypeField,
            string businessPartnerTypeField,
            string businessPartner,
            bool isPickReceipt = false)
        {
            var queryManager = new QueryManager();

            // An empty or null revision is replaced by the item's default revision, read from the
            // first field of that query's result.
            string revision = string.IsNullOrEmpty(revisionCode) ? Query.ItemDetailsQueries.GetDefaultRevision("", ItemCode).Fields.Item(0).Value : revisionCode;
            // Placeholder {2} is either the quoted column name, so each row decides, or the
            // constant N'N', so the condition never holds from the field.
            string condition = isPickReceipt ? $"\"U_TrsMnfPickRcptEmptyBpNot4All\"" : $"N'N'";
            // When no business partner type is given, this becomes "--" in placeholder {3}, which
            // comments out the empty business partner condition on that line of the resource
            // query.
            string allowEmptyBPCondition = string.IsNullOrEmpty(businessPartnerTypeField) ? "--" : "";
            // The placeholder order {0} to {3} must match the resource text. These values are
            // pasted into the SQL as text, not bound, so they must be field names or literals.
            queryManager.CommandText = string.Format(QueryResourceManager.GetResurce("QualityControlTestProtocols"),
                transactionTypeField,
                businessPartnerTypeField, 
                condition,
                allowEmptyBPCondition
                );

            queryManager.AddParameter("Date", ConnectionHolder.GetCompanyDate(""));
            queryManager.AddParameter("ItemCode", ItemCode);
            queryManager.AddParameter("RevisionCode", revision);
            queryManager.AddParameter("OperationCode", operationCode);
            queryManager.AddParameter("BusinessPartner", businessPartner);
            // Only the prepared SQL text is returned, and the caller executes it.
            return queryManager.GetPreparedSQL();
        }

        /// <summary>
        /// Gets additional Batch Details like Lot and Container Number if existant.
        /// </summary>
        /// <param name="token">Connection token.</param>
        /// <param name="qualityControlId">Identifier of the quality control document.</param>
        /// <returns>The recordset with the batch details.</returns>
        public CTRecordset GetQualityControlAdditionalBatchDetails(string token, int qualityControlId)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetQualityControlAdditionalBatchDetails");
            queryManager.AddParameter("QualityControlId", qualityControlId);
            // The recordset is returned open, so the caller owns it and must dispose it, unlike
            // the number lookups below.
            return queryManager.Execute(token);
        }

        /// <summary>
        /// Returns the next complaint number, or 1 if the query returns no rows.
        /// </summary>
        /// <param name="token">Connection token.</param>
        /// <returns>The next complaint number.</returns>
        public int GetNextComplaintNo(string token)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetNextComplaintNo");
            int value;
            using (var result = queryManager.Execute(token))
            {
                // The value is copied out inside the using block because the recordset is disposed
                // before the return. With no rows, numbering starts at 1.
                value = result.RecordCount == 0 ? 1 : (int) result.Fields.Item(0).Value;
            }
            return value;
        }

        /// <summary>
        /// Returns the last non-conformance transaction DocEntry, or 1 if the query returns no rows.
        /// </summary>
        /// <param name="token">Connection token.</param>
        /// <returns>The last DocEntry.</returns>
        public int GetLastNcmrTransactionDocEntry(string token)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetLastNcmrTransactionDocEntry");
            int value;
            using (var result = queryManager.Execute(token))
            {
                // An empty result yields 1, so callers cannot tell "no transactions" from a last
                // DocEntry of 1.
                value = result.RecordCount == 0 ? 1 : (int)result.Fields.Item(0).Value;
            }
            return value;
        }

        /// <summary>
        /// Returns the next non-conformance transaction number, or 1 if the query returns no rows.
        /// </summary>
        /// <param name="token">Connection token.</param>
        /// <returns>The next transaction number.</returns>
        public int GetNextNcmrTransactionNo(string token)
        {
            var queryManager = new QueryManager();
            queryManager.CommandText = QueryResourceManager.GetResurce("GetNextNcmrTransactionNo");
            int value;
            using (var result = queryManager.Execute(token))
            {
                value = result.RecordCount == 0 ? 1 : (int) result.Fields.Item(0).Value;
            }
            return value;
        }
    }
}
