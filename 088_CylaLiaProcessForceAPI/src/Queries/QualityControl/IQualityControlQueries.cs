/*
 * Declares the quality-control query contract: test protocol template lookups, batch and
 * goods-receipt data, operation status and counts, plus the text builders used by the QC test
 * document generator and the tests creation wizard. Members returning CTRecordset take a token
 * first. Of the string members, only BatchDetailsQualityControlReportQuery takes a token; the rest
 * take filter values or nothing. The generator and wizard members come in matched sets for
 * manufacturing order, manufacturing order operation, pick receipt and plain document type, so a
 * new source kind needs a member in each set.
 */
using CylaLia.Core.DI.Database;
using System;
using System.Collections.Generic;

namespace CylaLia.ProcessForce.API.Queries.QualityControl
{
    public interface IQualityControlQueries
    {
        string BatchDetailsQualityControlReportQuery(string token, string itemCode, string DistNumber);

        CTRecordset GetTestProtocolTemplatesCodes(string Token, DateTime date);

        CTRecordset GetTestProtocolTemplatesCodesForPool(string Token, DateTime date);

        /// <summary>
        /// The retest lookups widen step by step. The plain and MOR forms both take date, item code
        /// and revision. The MOR operation form adds an operation code.
        /// </summary>
        CTRecordset GetTestProtocolTemplatesCodesItemCodeForRetest(string Token, DateTime date, string itemcode, string revision);

        CTRecordset GetTestProtocolTemplatesCodesItemCodeForRetestForMOR(string Token, DateTime date, string itemcode, string revision);

        CTRecordset GetTestProtocolTemplatesCodesItemCodeForRetestForMOROperation(string Token, DateTime date, string itemcode, string revision, string operation);
        CTRecordset RepairComplaintsU_DocNoField(string token);
        CTRecordset GetOperationStatus(string Token, int DocEntry);

        CTRecordset GetQCMissingBatchSerialNumberDataFromGoodsReceipt(string Token, int DocEntry);

        CTRecordset GetSumOfQuantityForBatches(string Token, string itemCode, List<string> distNumbers);

        /// <summary>
        /// Returns a recordset and also a string through countersSQLQuery.
        /// QCTestDocumentsGeneratorGetQCPlansData below follows the same pattern, taking a quantity
        /// instead of object type and document entry.
        /// </summary>
        CTRecordset QCTestDocumentsGeneratorGetCountersData(string token, string testProtocolCode, string bpCode, string objectType, int docEntry, out string countersSQLQuery);
        CTRecordset QCTestDocumentsGeneratorGetQCPlansData(string token, string testProtocolCode, string bpCode, double quantity, out string qcPlansSQLQuery);
        /// <summary>
        /// isPickReceipt defaults to false, so callers that omit it get the non-pick-receipt form.
        /// QualityControlTestProtocols takes the same filter values but requires the flag and no
        /// token.
        /// </summary>
        CTRecordset CountOfQualityControlTestProtocols(string token, string itemCode, string revisionCode, string operationCode, string transactionTypeField, string businessPartnerTypeField, string businessPartnerCode, bool isPickReceipt = false);

        string QCTestDocumentsGeneratorBuisnessPartnerConditionSubQuery(string BusinessPartnerTransactionField, string documentTransactionType);
        string QCTestDocumentsGeneratorGetItemsFromManufacturingOrderQuery();
        string QCTestDocumentsGeneratorGetItemsFromManufacturingOrderOperationQuery();
        string QCTestDocumentsGeneratorGetItemsFromPickReceiptQuery();
        string QCTestDocumentsGeneratorGetItemsFromDocumentTypeQuery();
        string QCTestDocumentsGeneratorGetProtocolsForManufacturingOrderQuery();
        string QCTestDocumentsGeneratorGetProtocolsForManufacturingOrderOperationQuery();
        string QCTestDocumentsGeneratorGetProtocolsForPickReceiptQuery();
        string QCTestDocumentsGeneratorGetProtocolsForDocumentTypeQuery();

        string QualityControlTestsCreationWizardDateConditionSubQuery(string DateString);
        string QualityControlTestsCreationWizardDocumentsWithoutQTManufacturingOrderQuery();
        string QualityControlTestsCreationWizardDocumentsWithoutQTManufacturingOrderOperationQuery();
        string QualityControlTestsCreationWizardDocumentsWithoutQTQuery();
        string QualityControlTestsCreationWizardDocumentsWithoutQTPickReceiptQuery();
        /// <summary>
        /// SerialSysNumber defaults to 0 when omitted. TransTypes is a list, so several transaction
        /// types go into one call.
        /// </summary>
        string QualityControlTestAndPoolDocuments(string ItemCode, string RevisionCode, string OperationCode, int DocEntry, List<string> TransTypes, int SerialSysNumber = 0);
        string QualityControlTestProtocols(string ItemCode, string revisionCode,
            string operationCode,
            string transactionTypeField,
            string businessPartnerTypeField,
            string businessPartner,
            bool isPickReceipt);

    }
}
