/*
 * Defines the line table that holds barcode decoder rules, one row per rule, each of type replace,
 * regular expression or SQL. CreateUDOTable combines the ten columns from
 * CreateFieldsForHeaderTable with an empty key list into a master-data-lines UDOTable. Archiving,
 * deletion and logging are enabled, and one constant serves as the table name, the registered name
 * and the registered code. BarcodeDecoderHeaderObject lists this class by name as one of its
 * children.
 */
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WMS.Database.Services;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.WMS.Database.Definitions.Barcoder
{
    [TableInstall]
    public class BarcodeDecoderRuleObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_BAR1";

        public const string HEADER_TABLE_NAME = "CT_WMS_BAR1";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Barcode Decoder Rules";

        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_BAR1";


        public BarcodeDecoderRuleObject(IDIConnection Connection)
            : base(Connection)
        {
        }

        /// <summary>
        /// No keys are declared, so the returned list is always empty.
        /// </summary>
        private List<IUDOTableKey> CreateTableKeys()
        {
            List<IUDOTableKey> TableKeys = new List<IUDOTableKey>() { };

            return TableKeys;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> HeaderTableFields = new List<IUDOField>();

            IUDOField Name =new UDOTableField();
            Name.SetName("Name");
            Name.SetDescription("Rule Name");
            Name.SetType(BoFieldTypes.db_Alpha);
            Name.SetEditSize(254);
            HeaderTableFields.Add(Name);
            IUDOField Enabled =new UDOTableField();
            Enabled.SetName("Enabled");
            Enabled.SetDescription("Enabled");
            Enabled.SetType(BoFieldTypes.db_Numeric);
            // Single-digit flag, built like the Enabled column of the decoder header.
            Enabled.SetEditSize(1);
            HeaderTableFields.Add(Enabled);

            IUDOField RuleType =new UDOTableField();
            RuleType.SetName("RuleType");
            RuleType.SetDescription("RuleType");
            RuleType.SetType(BoFieldTypes.db_Alpha);
            // Edit size 3 fits the three-letter codes below exactly; each key is the stored value
            // and each value its description, so a stored RGX is shown as Regexp.
            RuleType.SetEditSize(3);
            RuleType.ValidValuesMD = new Dictionary<string, string>()
            {
                { "REP", "Replace"},
                { "RGX", "Regexp"},
                { "SQL", "SQL"},
            };
            HeaderTableFields.Add(RuleType);

            // RegexPattern, the two Replace columns and SQlQuery exist on every row whatever
            // RuleType holds; nothing in this definition ties a column to a rule type.
            IUDOField RegexPattern = new UDOTableField();
            RegexPattern.SetName("RegexPattern");
            RegexPattern.SetDescription("Regex Pattern");
            RegexPattern.SetType(BoFieldTypes.db_Memo);
            HeaderTableFields.Add(RegexPattern);

            IUDOField ReplaceOldValue = new UDOTableField();
            ReplaceOldValue.SetName("ReplaceOldValue");
            ReplaceOldValue.SetDescription("Replace Old Value");
            ReplaceOldValue.SetType(BoFieldTypes.db_Alpha);
            // The old and new replace values are each capped at 254 characters, while the regex
            // pattern and the SQL query are memo columns.
            ReplaceOldValue.SetEditSize(254);
            HeaderTableFields.Add(ReplaceOldValue);

            IUDOField ReplaceNewValue = new UDOTableField();
            ReplaceNewValue.SetName("ReplaceNewValue");
            ReplaceNewValue.SetDescription("Replace New Value");
            ReplaceNewValue.SetType(BoFieldTypes.db_Alpha);
            ReplaceNewValue.SetEditSize(254);
            HeaderTableFields.Add(ReplaceNewValue);

            IUDOField SQlQuery = new UDOTableField();
            SQlQuery.SetName("SQlQuery");
            SQlQuery.SetDescription("SQl Query");
            SQlQuery.SetType(BoFieldTypes.db_Memo);
            HeaderTableFields.Add(SQlQuery);

            // The input and output variable lists are memo text with no edit size.
            IUDOField InputVariables = new UDOTableField();
            InputVariables.SetName("InputVariables");
            InputVariables.SetDescription("Input variables");
            InputVariables.SetType(BoFieldTypes.db_Memo);
            HeaderTableFields.Add(InputVariables);

            IUDOField OutputVariables = new UDOTableField();
            OutputVariables.SetName("OutputVariables");
            OutputVariables.SetDescription("Output variables");
            OutputVariables.SetType(BoFieldTypes.db_Memo);
            HeaderTableFields.Add(OutputVariables);


            IUDOField StopProcessingNextOnFailure = new UDOTableField();
            StopProcessingNextOnFailure.SetName("StopProcessingNextOnFailure");
            StopProcessingNextOnFailure.SetDescription("StopProcessingNextOnFailure");
            StopProcessingNextOnFailure.SetType(BoFieldTypes.db_Numeric);
            // One-digit numeric flag, sized like Enabled.
            StopProcessingNextOnFailure.SetEditSize(1);
            HeaderTableFields.Add(StopProcessingNextOnFailure);

            return HeaderTableFields;
        }
        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField>     HeaderTableFields = CreateFieldsForHeaderTable();
            List<IUDOTableKey>  TableKeys = CreateTableKeys();

            // bott_MasterDataLines, unlike the MasterData type of the headers, marks this as a
            // lines table, yet it still sets the registered-object name, code and flags.
            return new UDOTable(HeaderTableFields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_MasterDataLines, TableKeys)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME
                , RegisteredUDOName = OBJECT_CODE
                , RegisteredUDOCode = OBJECT_CODE
                , CanArchive = BoYesNoEnum.tYES
                , CanDelete = BoYesNoEnum.tYES
                , CanLog = BoYesNoEnum.tYES
            };
        }

        /// <summary>
        /// No grandchild tables, so the rule lines sit at the bottom of the hierarchy.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
