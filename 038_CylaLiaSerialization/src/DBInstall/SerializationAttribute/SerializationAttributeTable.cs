/*
 * Describes a master-data user-defined table whose rows define serialization attributes. Each row
 * holds a data type and maximum length, a GS1 identifier, where the value comes from and how it is
 * trimmed, a default value, an optional SQL query, several Y/N flags and a sequence number.
 * CreateUDOTable gathers the header fields and find columns from the private builders and wraps
 * them with registration, permission and archive flags. Unlike the allocated serial number table,
 * it passes no key list, and it declares no child tables. YesNoValues and AddFindColumn keep the
 * repeated field and column setup short.
 */
namespace CylaLia.Serialization.DBInstall.SerializationAttribute
{
    using CylaLia.BaseLayer.Connection;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.DI.Setup.Attributes;
    using CylaLia.Core2.DI.Setup.UDO.Model;
    using System.Collections.Generic;

    [TableInstall]
    public class SerializationAttributeTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_SR_Attribute";
        public const string TABLE_NAME = "CT_SR_OSAT";
        public const string TABLE_DESCRIPTION = "SR Attributes";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASAT";

        /// <summary>
        /// The stored value is the member name, so Type holds "S", "D", "T", "I" or "F" (String,
        /// Date, Time, Integer, Decimal according to the valid values below). Names must stay one
        /// character, and renaming a member changes stored data.
        /// </summary>
        public enum AttributeType
        {
            S = 0,
            D = 1,
            T = 2,
            I = 3,
            F = 4,
        }

        public SerializationAttributeTable(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fieldList = CreateFieldsForHeaderTable();
            var findColumnsList = CreateFindColumnsList();

            // Built with the UDOTable overload that takes no key list, so this definition declares
            // no extra index.
            return new UDOTable(fieldList, findColumnsList, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
            {
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanCancel = BoYesNoEnum.tNO,
                CanClose = BoYesNoEnum.tYES,
                CanCreateDefaultForm = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES,
                CanYearTransfer = BoYesNoEnum.tYES,
                ArchiveTableName = ARCHIVE_TABLE_NAME,
            };
        }

        /// <summary>
        /// Returns a new dictionary on every call. Each Y/N field therefore gets its own "Y"/"N"
        /// valid-value instance, and changing one does not affect the others.
        /// </summary>
        private static Dictionary<string, string> YesNoValues()
        {
            return new Dictionary<string, string>()
            {
                { "Y", "Yes" },
                { "N", "No" },
            };
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> fields = new List<IUDOField>();

            UDOTableField fieldType = new UDOTableField();
            fieldType.SetName("Type");
            fieldType.SetDescription("Data Type");
            fieldType.SetType(BoFieldTypes.db_Alpha);
            fieldType.SetEditSize(1);
            // Valid-value keys come from the AttributeType names, so this list and the enum have
            // to be kept in step.
            fieldType.ValidValuesMD = new Dictionary<string, string>()
            {
                { AttributeType.S.ToString(), "String" },
                { AttributeType.D.ToString(), "Date" },
                { AttributeType.T.ToString(), "Time" },
                { AttributeType.I.ToString(), "Integer" },
                { AttributeType.F.ToString(), "Decimal" },
            };
            fields.Add(fieldType);

            // Maximum length is numeric with an edit size of 3; the bean exposes it as int
            // U_Length.
            UDOTableField fieldLength = new UDOTableField();
            fieldLength.SetName("Length");
            fieldLength.SetDescription("Maximum Length");
            fieldLength.SetType(BoFieldTypes.db_Numeric);
            fieldLength.SetEditSize(3);
            fields.Add(fieldLength);

            UDOTableField fieldGS1Dsc = new UDOTableField();
            fieldGS1Dsc.SetName("GS1Dsc");
            fieldGS1Dsc.SetDescription("GS1 - ID");
            fieldGS1Dsc.SetType(BoFieldTypes.db_Alpha);
            fieldGS1Dsc.SetEditSize(3);
            fields.Add(fieldGS1Dsc);

            UDOTableField fieldDataSource = new UDOTableField();
            fieldDataSource.SetName("DataSource");
            fieldDataSource.SetDescription("Data Source");
            fieldDataSource.SetType(BoFieldTypes.db_Alpha);
            fieldDataSource.SetEditSize(50);
            fields.Add(fieldDataSource);

            UDOTableField fieldSourceField = new UDOTableField();
            fieldSourceField.SetName("SourceField");
            fieldSourceField.SetDescription("Source Field");
            fieldSourceField.SetType(BoFieldTypes.db_Alpha);
            fieldSourceField.SetEditSize(50);
            fields.Add(fieldSourceField);

            // Direction takes up to 3 characters and has no valid-value list set, unlike Type and
            // the Y/N flags.
            UDOTableField fieldDirection = new UDOTableField();
            fieldDirection.SetName("Direction");
            fieldDirection.SetDescription("Direction");
            fieldDirection.SetType(BoFieldTypes.db_Alpha);
            fieldDirection.SetEditSize(3);
            fields.Add(fieldDirection);

            // TrimFrom and TrimTo both default to "0" and have an edit size of 11. The bean reads
            // them as int U_TrimFrom and U_TrimTo.
            UDOTableField fieldTrimFrom = new UDOTableField();
            fieldTrimFrom.SetName("TrimFrom");
            fieldTrimFrom.SetDescription("Start Position");
            fieldTrimFrom.SetType(BoFieldTypes.db_Numeric);
            fieldTrimFrom.SetEditSize(11);
            fieldTrimFrom.DefaultValue = "0";
            fields.Add(fieldTrimFrom);

            UDOTableField fieldTrimTo = new UDOTableField();
            fieldTrimTo.SetName("TrimTo");
            fieldTrimTo.SetDescription("End Position");
            fieldTrimTo.SetType(BoFieldTypes.db_Numeric);
            fieldTrimTo.SetEditSize(11);
            fieldTrimTo.DefaultValue = "0";
            fields.Add(fieldTrimTo);

            // Every Y/N flag field follows the same pattern: one character, the YesNoValues list,
            // and a default of "N". A new attribute therefore starts with every flag off.
            UDOTableField fieldClusteringID = new UDOTableField();
            fieldClusteringID.SetName("ClusteringID");
            fieldClusteringID.SetDescription("Clustering ID");
            fieldClusteringID.SetType(BoFieldTypes.db_Alpha);
            fieldClusteringID.SetEditSize(1);
            fieldClusteringID.ValidValuesMD = YesNoValues();
            fieldClusteringID.DefaultValue = "N";
            fields.Add(fieldClusteringID);

            UDOTableField fieldMGRPO = new UDOTableField();
            fieldMGRPO.SetName("MGRPO");
            fieldMGRPO.SetDescription("Mandatory GRPO");
            fieldMGRPO.SetType(BoFieldTypes.db_Alpha);
            fieldMGRPO.SetEditSize(1);
            fieldMGRPO.ValidValuesMD = YesNoValues();
            fieldMGRPO.DefaultValue = "N";
            fields.Add(fieldMGRPO);

            UDOTableField fieldMGRMOR = new UDOTableField();
            fieldMGRMOR.SetName("MGRMOR");
            fieldMGRMOR.SetDescription("Mandatory GRMOR");
            fieldMGRMOR.SetType(BoFieldTypes.db_Alpha);
            fieldMGRMOR.SetEditSize(1);
            fieldMGRMOR.ValidValuesMD = YesNoValues();
            fieldMGRMOR.DefaultValue = "N";
            fields.Add(fieldMGRMOR);

            // The default value is free text of up to 254 characters, whatever the attribute's
            // Type is.
            UDOTableField fieldDefaultValue = new UDOTableField();
            fieldDefaultValue.SetName("DefaultValue");
            fieldDefaultValue.SetDescription("Default Value");
            fieldDefaultValue.SetType(BoFieldTypes.db_Alpha);
            fieldDefaultValue.SetEditSize(254);
            fields.Add(fieldDefaultValue);

            // Memo fields such as Remarks and SQLQuery get no edit size.
            UDOTableField fieldRemarks = new UDOTableField();
            fieldRemarks.SetName("Remarks");
            fieldRemarks.SetDescription("Remarks");
            fieldRemarks.SetType(BoFieldTypes.db_Memo);
            fields.Add(fieldRemarks);

            UDOTableField fieldDisplayInWMS = new UDOTableField();
            fieldDisplayInWMS.SetName("DisplayInWMS");
            fieldDisplayInWMS.SetDescription("DisplayInWMS");
            fieldDisplayInWMS.SetType(BoFieldTypes.db_Alpha);
            fieldDisplayInWMS.SetEditSize(1);
            fieldDisplayInWMS.ValidValuesMD = YesNoValues();
            fieldDisplayInWMS.DefaultValue = "N";
            fields.Add(fieldDisplayInWMS);

            UDOTableField fieldCommonWMS = new UDOTableField();
            fieldCommonWMS.SetName("CommonWMS");
            fieldCommonWMS.SetDescription("CommonWMS");
            fieldCommonWMS.SetType(BoFieldTypes.db_Alpha);
            fieldCommonWMS.SetEditSize(1);
            fieldCommonWMS.ValidValuesMD = YesNoValues();
            fieldCommonWMS.DefaultValue = "N";
            fields.Add(fieldCommonWMS);

            UDOTableField fieldMandatoryScanWMS = new UDOTableField();
            fieldMandatoryScanWMS.SetName("MandatoryScanWMS");
            fieldMandatoryScanWMS.SetDescription("Mandatory Scann WMS");
            fieldMandatoryScanWMS.SetType(BoFieldTypes.db_Alpha);
            fieldMandatoryScanWMS.SetEditSize(1);
            fieldMandatoryScanWMS.ValidValuesMD = YesNoValues();
            fieldMandatoryScanWMS.DefaultValue = "N";
            fields.Add(fieldMandatoryScanWMS);

            UDOTableField fieldDescriptionWMS = new UDOTableField();
            fieldDescriptionWMS.SetName("DescriptionWMS");
            fieldDescriptionWMS.SetDescription("Description WMS");
            fieldDescriptionWMS.SetType(BoFieldTypes.db_Alpha);
            fieldDescriptionWMS.SetEditSize(50);
            fields.Add(fieldDescriptionWMS);

            // UseSQLQuery is a Y/N flag kept next to the memo field SQLQuery, which holds the
            // query text.
            UDOTableField fieldUseSQLQuery = new UDOTableField();
            fieldUseSQLQuery.SetName("UseSQLQuery");
            fieldUseSQLQuery.SetDescription("Use SQL Query");
            fieldUseSQLQuery.SetType(BoFieldTypes.db_Alpha);
            fieldUseSQLQuery.SetEditSize(1);
            fieldUseSQLQuery.ValidValuesMD = YesNoValues();
            fieldUseSQLQuery.DefaultValue = "N";
            fields.Add(fieldUseSQLQuery);

            UDOTableField fieldSQLQuery = new UDOTableField();
            fieldSQLQuery.SetName("SQLQuery");
            fieldSQLQuery.SetDescription("SQL Query");
            fieldSQLQuery.SetType(BoFieldTypes.db_Memo);
            fields.Add(fieldSQLQuery);

            // UNPSequence is numeric, defaults to "0", and is exposed as int U_UNPSequence on the
            // bean.
            UDOTableField fieldUNPSequence = new UDOTableField();
            fieldUNPSequence.SetName("UNPSequence");
            fieldUNPSequence.SetDescription("UNP Sequence");
            fieldUNPSequence.SetType(BoFieldTypes.db_Numeric);
            fieldUNPSequence.SetEditSize(3);
            fieldUNPSequence.DefaultValue = "0";
            fields.Add(fieldUNPSequence);

            return fields;
        }

        /// <summary>
        /// Appends one find column with the given alias and label; the passed list is changed in
        /// place.
        /// </summary>
        private static void AddFindColumn(List<IUDOFindColumn> findColumns, string alias, string description)
        {
            UDOFindColumn column = new UDOFindColumn();
            column.SetColumnAlias(alias);
            column.SetColumnDescription(description);
            findColumns.Add(column);
        }

        /// <summary>
        /// The find list covers Code, Name and most U_ fields, but leaves out Length, Direction,
        /// TrimFrom, TrimTo, DefaultValue, Remarks and UNPSequence. Code and Name carry no U_
        /// prefix, matching the bean's Code and Name properties.
        /// </summary>
        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            List<IUDOFindColumn> findColumns = new List<IUDOFindColumn>();

            AddFindColumn(findColumns, "Code", "Code");
            AddFindColumn(findColumns, "Name", "Name");
            AddFindColumn(findColumns, "U_Type", "Type");
            AddFindColumn(findColumns, "U_GS1Dsc", "GS1Dsc");
            AddFindColumn(findColumns, "U_DataSource", "DataSource");
            AddFindColumn(findColumns, "U_SourceField", "SourceField");
            AddFindColumn(findColumns, "U_ClusteringID", "ClusteringID");
            AddFindColumn(findColumns, "U_MGRPO", "MGRPO");
            AddFindColumn(findColumns, "U_MGRMOR", "MGRMOR");
            AddFindColumn(findColumns, "U_DisplayInWMS", "DisplayInWMS");
            AddFindColumn(findColumns, "U_CommonWMS", "CommonWMS");
            AddFindColumn(findColumns, "U_MandatoryScanWMS", "MandatoryScanWMS");
            AddFindColumn(findColumns, "U_DescriptionWMS", "DescriptionWMS");
            AddFindColumn(findColumns, "U_UseSQLQuery", "UseSQLQuery");
            AddFindColumn(findColumns, "U_SQLQuery", "SQLQuery");

            return findColumns;
        }

        /// <summary>
        /// Empty override: this table declares no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
        }
    }
}
