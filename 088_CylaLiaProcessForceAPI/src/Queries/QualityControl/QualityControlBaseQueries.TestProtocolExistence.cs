/*
 * Looks up quality-control test protocols for an item through SQL text stored under resource keys.
 * Each method creates a QueryManager, loads the statement by key, binds named parameters and runs
 * it with the caller's token, returning the recordset as it comes back. The count query differs:
 * it first fills placeholders in the SQL text itself, so the template and the arguments given to
 * string.Format must agree in order.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Resources.QualityControl;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        public CTRecordset QCTestExistsForTransactionType(string token, string itemCode, int docEntry, string transType,
            int serialSysNumber = 0)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("QCTestExistsForTransactionType")
            };

            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("DocEntry", docEntry);
            queryManager.AddParameter("TransType", transType);
            // Callers that omit the serial number send 0 as SysNumber.
            queryManager.AddParameter("SysNumber", serialSysNumber);

            var data = queryManager.Execute(token);
            return data;
        }

        public CTRecordset TestProtocolExistsPickReceipt(string token, string itemCode, string cardCode)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("TestProtocolExistsPickReceipt")
            };

            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("CardCode", cardCode);

            var data = queryManager.Execute(token);
            return data;
        }

        public CTRecordset TestProtocolExistsComplaint(string token, string itemCode)
        {
            QueryManager queryManager = new QueryManager()
            {
                CommandText = QueryResourceManager.GetResurce("TestProtocolExistsComplaint")
            };

            queryManager.AddParameter("ItemCode", itemCode);

            var data = queryManager.Execute(token);
            return data;
        }

        public CTRecordset CountOfQualityControlTestProtocols(string token, string itemCode, string revisionCode,
            string operationCode, string transactionTypeField, string businessPartnerTypeField, string businessPartnerCode, bool isPickReceipt = false)
        {
            QueryManager queryManager = new QueryManager();

            // When no revision is given, the item's default revision is fetched with the same
            // token, and the first field of that result is used in its place.
            string itemDefaultRevision = string.IsNullOrEmpty(revisionCode) ? CylaLia.ProcessForce.API.Queries.Query.ItemDetailsQueries.GetDefaultRevision(token, itemCode).Fields.Item(0).Value : revisionCode;
            // For pick receipts, placeholder 2 receives a quoted column name; in every other case
            // it receives the literal N'N'.
            string includeEmptyBP = isPickReceipt ? "\"U_TrsMnfPickRcptEmptyBpNot4All\"" : "N'N'";
            // An empty business partner type yields "--", a SQL line comment, so the template's
            // text from placeholder 3 to the end of that line is left out.
            string noAppliedCE = string.IsNullOrEmpty(businessPartnerTypeField) ? "--" : "";

            // Placeholders 0 and 1 receive the transaction type and business partner type field
            // names as raw SQL text, while the values added below are bound as parameters.
            queryManager.CommandText = string.Format(QueryResourceManager.GetResurce("CountOfQualityControlTestProtocols"), transactionTypeField, businessPartnerTypeField, includeEmptyBP, noAppliedCE);

            queryManager.AddParameter("Date", ConnectionHolder.GetCompanyDate(token));
            queryManager.AddParameter("ItemCode", itemCode);
            queryManager.AddParameter("RevisionCode", itemDefaultRevision);
            queryManager.AddParameter("OperationCode", operationCode);
            queryManager.AddParameter("BusinessPartner", businessPartnerCode);

            var data = queryManager.Execute(token);
            return data;
        }
    }
}
