/*
 * Declares yes-or-no validation checks, each taking a Token and returning bool. The method names
 * and most parameter lists repeat the CheckIf queries of IBaseQueries. Those queries return
 * recordsets instead, so a caller here gets a plain answer rather than rows.
 */
namespace CylaLia.Serialization.Tools
{
    public interface IDataValidationTools
    {
        bool CheckIfItemCodeExists(string Token, string ItemCode);
        bool CheckIfRevisionForItemCodeExists(string Token, string ItemCode, string Revision);
        bool CheckIfTemplateIsUsedInSerialMasterData(string Token, string TemplateCode);
        bool CheckIfTemplateIsUsedInRules(string Token, string TemplateCode);
        bool CheckIfAttributeIsUsedInTemplates(string Token, string AttributeCode);
        bool CheckIfBatchExistsForItemCode(string Token, string ItemCode, string DistNumber);
        bool CheckIfWarehouseExists(string Token, string WhsCode);
        bool CheckIfLocalizationForWarehouseExists(string Token, string WhsCode, string BinCode);
        bool CheckIfPoolCodeExists(string Token, string PoolCode);
        bool CheckIfCADocumentMasterDataExists(string Token, int BaseDocEntry);
        bool CheckIfSnForPoolCodeExists(string Token, string PoolCode, string SerialNumber);
        bool CheckIfPoolUsedInTemplates(string Token, string PoolCode);
        bool CheckIfPoolUsedInSerialMasterData(string Token, string PoolCode);
        bool CheckIfTemplateExists(string Token, string TemplateCode);
        /// <summary>
        /// The item group is int? here, so callers can pass null, though the matching query takes a
        /// plain int.
        /// </summary>
        bool CheckIfItemGroupExists(string Token, int? ItmsGrpCod);
        bool CheckIfRuleForGroupItemRevisionAlradyExists(string Token, int? ItmsGrpCod, string ItemCode, string Revision, string RuleCode);
    }
}
