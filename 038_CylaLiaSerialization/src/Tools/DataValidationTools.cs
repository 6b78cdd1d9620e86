/*
 * Answers yes/no validation questions against the company database. Each method runs one
 * BaseQueries query with the caller's token and tests the RecordCount of the result. Two
 * thresholds are used: the item code and revision checks need exactly one row, so zero or several
 * rows both give false, while every other check accepts any positive count. The class holds no
 * state, so calls can come in any order. The two group checks turn a null group code into -1
 * before querying, and the rule check also turns a blank item code or revision into an empty
 * string; what those values match is up to the queries.
 */
using static CylaLia.Serialization.Queries.Query;

namespace CylaLia.Serialization.Tools
{
    class DataValidationTools : IDataValidationTools
    {
        /// <summary>
        /// Exactly one row is required, so a duplicate match gives false just like no match.
        /// </summary>
        public bool CheckIfItemCodeExists(string Token, string ItemCode)
        {
            if (BaseQueries.CheckIfItemCodeExists(Token, ItemCode).RecordCount == 1)
                return true;
            return false;

        }

        /// <summary>
        /// Same exact-one rule as the item code check, applied to the item and revision pair.
        /// </summary>
        public bool CheckIfRevisionForItemCodeExists(string Token, string ItemCode, string Revision)
        {
            if (BaseQueries.CheckIfRevisionForItemCodeExists(Token, ItemCode, Revision).RecordCount == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Any count above zero means the template is referenced by at least one master data
        /// record.
        /// </summary>
        public bool CheckIfTemplateIsUsedInSerialMasterData(string Token, string TemplateCode)
        {
            if (BaseQueries.CheckIfTemplateIsUsedInSerialMasterData(Token, TemplateCode).RecordCount > 0)
                return true;
            return false;
        }

        public bool CheckIfTemplateIsUsedInRules(string Token, string TemplateCode)
        {
            if (BaseQueries.CheckIfTemplateIsUsedInRules(Token, TemplateCode).RecordCount > 0)
                return true;
            return false;
        }

        public bool CheckIfAttributeIsUsedInTemplates(string Token, string AttributeCode)
        {
            if (BaseQueries.CheckIfAttributeIsUsedInTemplates(Token, AttributeCode).RecordCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// True when the query finds any row for this item and distribution number pair.
        /// </summary>
        public bool CheckIfBatchExistsForItemCode(string Token, string ItemCode, string DistNumber)
        {
            if (BaseQueries.CheckIfBatchExistsForItemCode(Token, ItemCode, DistNumber).RecordCount > 0)
                return true;
            return false;
        }

        public bool CheckIfWarehouseExists(string Token, string WhsCode)
        {
            if (BaseQueries.CheckIfWarehouseExists(Token, WhsCode).RecordCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Both the warehouse and the bin code go to the query, so a bin is only found under its
        /// own warehouse.
        /// </summary>
        public bool CheckIfLocalizationForWarehouseExists(string Token, string WhsCode, string BinCode)
        {
            if (BaseQueries.CheckIfLocalizationForWarehouseExists(Token, WhsCode,BinCode).RecordCount > 0)
                return true;
            return false;
        }

        public bool CheckIfPoolCodeExists(string Token, string PoolCode)
        {
            if (BaseQueries.CheckIfPoolCodeExists(Token, PoolCode).RecordCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// The lookup key is an integer document entry rather than a code string.
        /// </summary>
        public bool CheckIfCADocumentMasterDataExists(string Token, int BaseDocEntry)
        {
            if (BaseQueries.CheckIfCADocumentMasterDataExists(Token, BaseDocEntry).RecordCount > 0)
                return true;
            return false;

        }

        /// <summary>
        /// The serial number is checked within one pool only, so the same number under another pool
        /// does not count.
        /// </summary>
        public bool CheckIfSnForPoolCodeExists(string Token, string PoolCode, string SerialNumber)
        {
            if (BaseQueries.CheckIfSnForPoolCodeExists(Token, PoolCode, SerialNumber).RecordCount > 0)
                return true;
            return false;
        }

        public bool CheckIfPoolUsedInTemplates(string Token, string PoolCode)
        {
            if (BaseQueries.CheckIfPoolUsedInTemplates(Token, PoolCode).RecordCount > 0)
                return true;
            return false;
        }
        public bool CheckIfPoolUsedInSerialMasterData(string Token, string PoolCode)
        {
            if (BaseQueries.CheckIfPoolUsedInSerialMasterData(Token, PoolCode).RecordCount > 0)
                return true;
            return false;
        }

        public bool CheckIfTemplateExists(string Token, string TemplateCode)
        {
            if (BaseQueries.CheckIfTemplateExists(Token, TemplateCode).RecordCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// A null group code is sent as -1, so the query always gets a number; whether -1 matches a
        /// row depends on the query.
        /// </summary>
        public bool CheckIfItemGroupExists(string Token, int? ItmsGrpCod)
        {
            var itmsGrpCod = ItmsGrpCod ?? -1;
            if (BaseQueries.CheckIfItemGroupExists(Token, itmsGrpCod).RecordCount > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Example: ItmsGrpCod null, ItemCode "  ", Revision null run the query with -1, "", "" and
        /// RuleCode unchanged, which may itself be null.
        /// </summary>
        public bool CheckIfRuleForGroupItemRevisionAlradyExists(string Token, int? ItmsGrpCod, string ItemCode, string Revision, string RuleCode)
        {
            var itmsGrpCod = ItmsGrpCod ?? -1;
            ItemCode = string.IsNullOrWhiteSpace(ItemCode) ? "" : ItemCode;
            Revision = string.IsNullOrWhiteSpace(Revision) ? "" : Revision;

            if (BaseQueries.CheckIfRuleForGroupItemRevisionAlradyExists(Token, itmsGrpCod, ItemCode, Revision, RuleCode).RecordCount > 0)
                return true;
            return false;
        }
    }
}
