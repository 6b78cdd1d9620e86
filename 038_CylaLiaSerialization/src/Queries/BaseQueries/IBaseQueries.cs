/*
 * Declares the query layer for serialization code: every method takes a Token string first and
 * returns a CTRecordset, so the row layout is left to the implementation. Get methods fetch values
 * for pools, attributes and document data. CheckIf methods back existence and usage tests. The
 * Get...Codes methods list the codes attached to a document entry. Several names come in pairs,
 * with and without a CA prefix, and each pair takes the same parameter shapes.
 */
namespace CylaLia.Serialization.Queries.BaseQueries
{
    using D = Serialization.Objects.SerializationDocument.DocumentMasterData.DocumentMasterData;
    using CylaLia.Core2.DI.Database;

    public interface IBaseQueries
    {
        CTRecordset GetPoolUsedRecords(string Token, string code);
        CTRecordset GetPoolLastItemCode(string Token, string code);
        CTRecordset GetTemplateAttributesGS1Dsc(string Token);
        CTRecordset GetPoolLastRevision(string Token, string code);
        CTRecordset GetAttributeDataType(string Token, string AttributeCode);
        CTRecordset GetAttributeName(string Token, string AttributeCode);
        CTRecordset GetPoolName(string Token, string PoolCode);
        CTRecordset GetCodesOfAllAllocatedSerialNumbers(string Token, string PoolCode);
        CTRecordset GetRecalculatedRulesPositions(string Token);
        /// <summary>
        /// DocEntry is an int here, while the template, pool and item lookups take string codes.
        /// </summary>
        CTRecordset GetDocumentMasterDataCodeByDocEntry(string Token, int DocEntry);
        CTRecordset GetCADocumentMasterDataCodeByDocEntry(string Token, int DocEntry);
        CTRecordset CheckIfTemplateIsUsedInSerialMasterData(string Token, string TemplateCode);
        CTRecordset CheckIfTemplateIsUsedInRules(string Token, string TemplateCode);
        CTRecordset CheckIfAttributeIsUsedInTemplates(string Token, string AttributeCode);
        CTRecordset CheckIfItemCodeExists(string Token, string ItemCode);
        CTRecordset CheckIfRevisionForItemCodeExists(string Token, string ItemCode, string Revision);
        CTRecordset CheckIfBatchExistsForItemCode(string Token, string ItemCode, string DistNumber);
        CTRecordset CheckIfWarehouseExists(string Token, string WhsCode);
        CTRecordset CheckIfLocalizationForWarehouseExists(string Token, string WhsCode, string BinCode);
        CTRecordset CheckIfPoolCodeExists(string Token, string PoolCode);
        CTRecordset CheckIfSnForPoolCodeExists(string Token, string PoolCode, string SerialNumber);
        CTRecordset CheckIfPoolUsedInTemplates(string Token, string PoolCode);
        CTRecordset CheckIfPoolUsedInSerialMasterData(string Token, string PoolCode);
        CTRecordset CheckIfCADocumentMasterDataExists(string Token, int BaseDocEntry);
        CTRecordset CheckIfTemplateExists(string Token, string TemplateCode);
        CTRecordset CheckIfItemGroupExists(string Token, int ItmsGrpCod);
        /// <summary>
        /// Takes the item group as a non-nullable int, while the matching IDataValidationTools
        /// method accepts int?.
        /// </summary>
        CTRecordset CheckIfRuleForGroupItemRevisionAlradyExists(string Token, int ItmsGrpCod, string ItemCode, string Revision, string RuleCode);
        CTRecordset GetDocumentMasterDataBatchesCodes(string Token, int BaseEntry);
        CTRecordset GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry);
        /// <summary>
        /// The Directions overloads add a direction argument to the plain overload's parameters;
        /// the two variants share a name and differ only by that argument.
        /// </summary>
        CTRecordset GetDocumentMasterDataSerialsCodes(string Token, int BaseEntry, D.Directions direction);
        CTRecordset GetDocumentMasterDataSUCodes(string Token, int BaseEntry);
        CTRecordset GetDocumentMasterDataSUCodes(string Token, int BaseEntry, D.Directions direction);
        CTRecordset GetCADocumentMasterDataBatchesCodes(string Token, int BaseEntry);
        CTRecordset GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry);
        CTRecordset GetCADocumentMasterDataSerialsCodes(string Token, int BaseEntry, D.Directions direction);
        CTRecordset GetCADocumentMasterDataSUCodes(string Token, int BaseEntry);
        CTRecordset GetCADocumentMasterDataSUCodes(string Token, int BaseEntry, D.Directions direction);
        /// <summary>
        /// Batch lookups are keyed by entry, DistNumber and ItemCode together; the CA variant names
        /// its entry parameter CABaseEntry.
        /// </summary>
        CTRecordset GetSerializationDocumentSNumbersForBatch(string Token, int BaseEntry, string DistNumber, string ItemCode);
        CTRecordset GetCASerializationDocumentSNumbersForBatch(string Token, int CABaseEntry, string DistNumber, string ItemCode);
    }
}
