/*
 * Builds the install-time descriptions of two line tables: one holding pool codes and one holding
 * template attribute rows. Both classes follow the same pattern. CreateUDOTable calls the private
 * DefineChildFields for a new field list, then wraps it in a UDOTable of the master-data-lines
 * type with its own registered code, archive table name, and logging and archiving switched on.
 * Neither class passes find columns or keys to that constructor, and neither sets child tables.
 * The attribute rows carry a position, an SN field, a length, a GS1 id, a data source and source
 * field, a trim range, a direction, several Y/N flags and a free-text default value.
 */
using CylaLia.BaseLayer;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.Serialization.DBInstall.SerializationTemplate
{
    using Connection = BaseLayer.Connection.IDIConnection;
    using CylaLia.Core2.DI.Setup.Attributes;
    using CylaLia.BaseLayer.DI;

    #region SR_TABLES //#SR_TABLES#      
    [TableInstall]
    public class SerializationTemplatePoolTable : UDOManager
    {
        /// <summary>
        /// ARCHIVE_TABLE_NAME is passed as ArchiveTableName below, alongside CanArchive = tYES.
        /// TABLE_NAME also doubles as RegisteredUDOName.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_Tmpl_Pools";
        public const string TABLE_NAME = "CT_SR_STM2";
        public const string TABLE_DESCRIPTION = "SR Tempalte Pools";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ATM2";

        public SerializationTemplatePoolTable(Connection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // This UDOTable overload takes only fields, name, description and type. No find-column
            // list or key list is supplied here, unlike the header table built with
            // bott_MasterData.
            UDOTable table = new UDOTable(this.DefineChildFields(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterDataLines)
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                CanLog = BoYesNoEnum.tYES,
                CanArchive = BoYesNoEnum.tYES
            };

            return table;
        }

        /// <summary>
        /// No child tables are set for the pool lines.
        /// </summary>
        protected override void SetChildTables()
        {
        }

        /// <summary>
        /// Returns a single-field list: PoolCode, alphanumeric with an edit size of 50 and no
        /// default.
        /// </summary>
        private List<IUDOField> DefineChildFields()
        {
            var childFieldsList = new List<IUDOField>();
            var PoolCode = new UDOTableField();
            PoolCode.SetName("PoolCode");
            PoolCode.SetDescription("PoolCode");
            PoolCode.SetType(BoFieldTypes.db_Alpha);
            PoolCode.SetEditSize(50);

            // Add fields to the list
            childFieldsList.Add(PoolCode);

            return childFieldsList;
        }
    }

    [TableInstall]
    public class SerializationTemplateAttributesTable : UDOManager
    {
        /// <summary>
        /// These four constants are used the same way as in the pool table: code, table name,
        /// description, and archive table name for CanArchive.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_Tmpl_Attributes";
        public const string TABLE_NAME = "CT_SR_STM1";
        public const string TABLE_DESCRIPTION = "SR Tempalte Attributes";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ATM1";

        public SerializationTemplateAttributesTable(Connection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // Built exactly like the pool table, with master-data-lines type, logging and
            // archiving on. Only the constants and the field list differ.
            UDOTable table = new UDOTable(this.DefineChildFields(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterDataLines)
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                CanLog = BoYesNoEnum.tYES,
                CanArchive = BoYesNoEnum.tYES
            };

            return table;
        }

        /// <summary>
        /// No child tables are set for the attribute lines.
        /// </summary>
        protected override void SetChildTables()
        {
        }

        /// <summary>
        /// Returns eighteen fields in a fixed order. Position, TrimFrom, TrimTo and UNPSequence
        /// default to "0". The Y/N flags ClusteringID, MGRPO, MGRMOR, DisplayInWMS, CommonWMS and
        /// MandatoryScanWMS default to "N".
        /// </summary>
        private List<IUDOField> DefineChildFields()
        {
            var childFieldsList = new List<IUDOField>();
            var Position = new UDOTableField();
            Position.SetName("Position");
            Position.SetDescription("Position");
            Position.SetType(BoFieldTypes.db_Numeric);
            Position.SetEditSize(11);
            // Defaults are given as strings even for numeric fields, so Position starts at "0".
            Position.DefaultValue = "0";

            childFieldsList.Add(Position);

            var SNField = new UDOTableField();
            SNField.SetName("SNField");
            SNField.SetDescription("SN Field");
            SNField.SetType(BoFieldTypes.db_Alpha);
            SNField.SetEditSize(50);

            childFieldsList.Add(SNField);

            var DbField = new UDOTableField();
            DbField.SetName("DbField");
            DbField.SetDescription("DbField");
            DbField.SetType(BoFieldTypes.db_Alpha);
            DbField.SetEditSize(1);
            // DbField is limited to Y or N like the flags further down, but unlike them it has no
            // DefaultValue.
            DbField.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };

            childFieldsList.Add(DbField);

            var AttributeCode = new UDOTableField();
            AttributeCode.SetName("AttributeCode");
            AttributeCode.SetDescription("Attribute Code");
            AttributeCode.SetType(BoFieldTypes.db_Alpha);
            AttributeCode.SetEditSize(50);

            childFieldsList.Add(AttributeCode);

            // Length is numeric with an edit size of 3. GS1Dsc, just below, is alphanumeric with
            // the same size 3.
            var Length = new UDOTableField();
            Length.SetName("Length");
            Length.SetDescription("Length");
            Length.SetType(BoFieldTypes.db_Numeric);
            Length.SetEditSize(3);

            childFieldsList.Add(Length);

            var GS1 = new UDOTableField();
            GS1.SetName("GS1Dsc");
            GS1.SetDescription("GS1 - ID");
            GS1.SetType(BoFieldTypes.db_Alpha);
            GS1.SetEditSize(3);

            childFieldsList.Add(GS1);

            var datasource = new UDOTableField();
            datasource.SetName("DataSource");
            datasource.SetDescription("DataSource");
            datasource.SetType(BoFieldTypes.db_Alpha);
            datasource.SetEditSize(50);

            childFieldsList.Add(datasource);

            var sourceField = new UDOTableField();
            sourceField.SetName("SourceField");
            sourceField.SetDescription("Source Field");
            sourceField.SetType(BoFieldTypes.db_Alpha);
            sourceField.SetEditSize(50);

            childFieldsList.Add(sourceField);

            // This Direction is alphanumeric with an edit size of 3 and no valid values. It is
            // unlike the numeric 0/1 Direction in the transactions table.
            var direction = new UDOTableField();
            direction.SetName("Direction");
            direction.SetDescription("Direction");
            direction.SetType(BoFieldTypes.db_Alpha);
            direction.SetEditSize(3);

            childFieldsList.Add(direction);

            // The local fromCharacter defines TrimFrom and toCharacter defines TrimTo. Together
            // they form a start and end position pair, both defaulting to "0".
            var fromCharacter = new UDOTableField();
            fromCharacter.SetName("TrimFrom");
            fromCharacter.SetDescription("Start Position");
            fromCharacter.SetType(BoFieldTypes.db_Numeric);
            fromCharacter.SetEditSize(11);
            fromCharacter.DefaultValue = "0";

            childFieldsList.Add(fromCharacter);

            var toCharacter = new UDOTableField();
            toCharacter.SetName("TrimTo");
            toCharacter.SetDescription("End Position");
            toCharacter.SetType(BoFieldTypes.db_Numeric);
            toCharacter.SetEditSize(11);
            toCharacter.DefaultValue = "0";

            childFieldsList.Add(toCharacter);

            // The local is named padding, but the field it defines is ClusteringID, a Y/N flag
            // defaulting to "N".
            var padding = new UDOTableField();
            padding.SetName("ClusteringID");
            padding.SetDescription("Clustering ID");
            padding.SetType(BoFieldTypes.db_Alpha);
            padding.SetEditSize(1);
            padding.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            padding.DefaultValue = "N";

            childFieldsList.Add(padding);

            // MGRPO, MGRMOR and the three WMS flags that follow share one shape: alphanumeric with
            // an edit size of 1, Y/N valid values, and default "N".
            var mgrpo = new UDOTableField();
            mgrpo.SetName("MGRPO");
            mgrpo.SetDescription("Mandatory GRPO");
            mgrpo.SetType(BoFieldTypes.db_Alpha);
            mgrpo.SetEditSize(1);
            mgrpo.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            mgrpo.DefaultValue = "N";

            childFieldsList.Add(mgrpo);

            var mgrmor = new UDOTableField();
            mgrmor.SetName("MGRMOR");
            mgrmor.SetDescription("Mandatory GRMOR");
            mgrmor.SetType(BoFieldTypes.db_Alpha);
            mgrmor.SetEditSize(1);
            mgrmor.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            mgrmor.DefaultValue = "N";

            childFieldsList.Add(mgrmor);

            var dispWMS = new UDOTableField();
            dispWMS.SetName("DisplayInWMS");
            dispWMS.SetDescription("DisplayInWMS");
            dispWMS.SetType(BoFieldTypes.db_Alpha);
            dispWMS.SetEditSize(1);
            dispWMS.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            dispWMS.DefaultValue = "N";

            childFieldsList.Add(dispWMS);

            var commonWMS = new UDOTableField();
            commonWMS.SetName("CommonWMS");
            commonWMS.SetDescription("CommonWMS");
            commonWMS.SetType(BoFieldTypes.db_Alpha);
            commonWMS.SetEditSize(1);
            commonWMS.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            commonWMS.DefaultValue = "N";

            childFieldsList.Add(commonWMS);

            var mandatoryScanWMS = new UDOTableField();
            mandatoryScanWMS.SetName("MandatoryScanWMS");
            mandatoryScanWMS.SetDescription("Mandatory Scann WMS");
            mandatoryScanWMS.SetType(BoFieldTypes.db_Alpha);
            mandatoryScanWMS.SetEditSize(1);
            mandatoryScanWMS.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            mandatoryScanWMS.DefaultValue = "N";

            childFieldsList.Add(mandatoryScanWMS);

            var descriptionWMS = new UDOTableField();
            descriptionWMS.SetName("DescriptionWMS");
            descriptionWMS.SetDescription("Description WMS");
            descriptionWMS.SetType(BoFieldTypes.db_Alpha);
            descriptionWMS.SetEditSize(50);

            childFieldsList.Add(descriptionWMS);

            // This is a field named DefaultValue, alphanumeric with an edit size of 254, the
            // widest here. It is separate from the DefaultValue property set on other fields, and
            // this field itself gets no default.
            var defaultValue = new UDOTableField();
            defaultValue.SetName("DefaultValue");
            defaultValue.SetDescription("Default Value");
            defaultValue.SetType(BoFieldTypes.db_Alpha);
            defaultValue.SetEditSize(254);

            childFieldsList.Add(defaultValue);

            // UNPSequence is the last field added: numeric with an edit size of 3, defaulting to
            // "0".
            var sequence = new UDOTableField();
            sequence.SetName("UNPSequence");
            sequence.SetDescription("UNP Sequence");
            sequence.SetType(BoFieldTypes.db_Numeric);
            sequence.SetEditSize(3);
            sequence.DefaultValue = "0";

            childFieldsList.Add(sequence);

            return childFieldsList;
        }
    }
    #endregion SR_TABLES //#SR_TABLES#
}
