/*
 * Loads quality-control SQL text from a resource manager by key and either runs it with the
 * caller's token or returns it as text. The batch-quantity query places escaped literals into the
 * text with string.Format. The counters and QC-plans queries bind named parameters instead, and
 * hand the prepared SQL back through an out argument before running it. The last two methods
 * return SQL fragments without executing them.
 */
using System;
using PostSharp.Patterns.Diagnostics;
using System.Collections.Generic;
using System.Linq;

using CylaLia.Core.DI.Database;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public partial class QualityControlBaseQueries
    {
        [Log(AttributePriority = 1)]
        public CTRecordset GetSumOfQuantityForBatches(string Token, string itemCode, List<string> distNumbers)
        {
            CTRecordset recordset;

            recordset = new QueryManager
            {
                CommandText = string.Format(CylaLia.ProcessForce.API.Resources.QualityControl.QueryResourceManager.GetResurce("GetSumOfQuantityForBatches"), EscapeLiteral(itemCode), string.Join("', N'", distNumbers.Select(EscapeLiteral)))
            }.Execute(Token);

            return recordset;
        }

        private static string EscapeLiteral(string value)
        {
            // Doubling single quotes turns O'Neil into O''Neil so the value stays one SQL literal;
            // null stays null, and string.Join writes a null element as empty.
            return value?.Replace("'", "''");
        }

        [Log(AttributePriority = 1)]
        public CTRecordset QCTestDocumentsGeneratorGetCountersData(string token, string testProtocolCode, string bpCode, string objectType, int docEntry, out string countersSQLQuery)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = CylaLia.ProcessForce.API.Resources.QualityControl.QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetCountersData");
            queryManager.AddParameter("TestProtocolCode", testProtocolCode);
            queryManager.AddParameter("CardCode", bpCode);

            queryManager.AddParameter("ObjectType", objectType);
            queryManager.AddParameter("DocEntry", docEntry);

            // The prepared SQL is read before Execute, so the caller gets the text even if
            // execution throws.
            countersSQLQuery = queryManager.GetPreparedSQL();
            CTRecordset test = queryManager.Execute(token);
            return test;
        }

        [Log(AttributePriority = 1)]
        public CTRecordset QCTestDocumentsGeneratorGetQCPlansData(string token, string testProtocolCode, string bpCode, double quantity, out string qcPlansSQLQuery)
        {
            QueryManager queryManager = new QueryManager();
            queryManager.CommandText = CylaLia.ProcessForce.API.Resources.QualityControl.QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetQCPlansData");
            queryManager.AddParameter("TestProtocolCode", testProtocolCode);
            queryManager.AddParameter("CardCode", bpCode);
            queryManager.AddParameter("Quantity", quantity);
            qcPlansSQLQuery = queryManager.GetPreparedSQL();

            CTRecordset test = queryManager.Execute(token);
            return test;
        }

        [Log(AttributePriority = 1)]
        public string QCTestDocumentsGeneratorBuisnessPartnerConditionSubQuery(string BusinessPartnerTransactionField, string documentTransactionType)
        {
            // Only the exact value "PR" picks the pick-receipt template; any other value, null
            // included, uses the general one, with the field name filling its {0} slot.
            return string.Format(CylaLia.ProcessForce.API.Resources.QualityControl.QueryResourceManager.GetResurce(documentTransactionType == "PR" ? "QCTestDocumentsGeneratorPickReceiptBuisnessPartnerConditionSubQuery" : "QCTestDocumentsGeneratorBuisnessPartnerConditionSubQuery"), BusinessPartnerTransactionField);
        }

        [Log(AttributePriority = 1)]
        public string QCTestDocumentsGeneratorGetItemsFromManufacturingOrderQuery()
        {
            return CylaLia.ProcessForce.API.Resources.QualityControl.QueryResourceManager.GetResurce("QCTestDocumentsGeneratorGetItemsFromManufacturingOrder");
        }
    }
}
