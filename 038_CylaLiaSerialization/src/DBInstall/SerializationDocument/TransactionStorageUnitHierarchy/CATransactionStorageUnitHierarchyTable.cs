/*
 * Defines the CA variant of the storage unit hierarchy table, a header-only master-data table. It
 * takes the base hierarchy's column set, adds two base-reference columns and registers the result
 * under its own table, archive and object codes. Child tables come from the inherited empty
 * SetChildTables, so the object has none.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.UDO.Model;

namespace CylaLia.Serialization.DBInstall.SerializationDocument.TransactionStorageUnitHierarchy
{
    public class CATransactionStorageUnitHierarchyTable : TransactionStorageUnitHierarchyTable
    {
        public const string OBJECT_CODE = "CT_SR_CA_Doc_SU";
        public const string TABLE_NAME = "CT_SR_OCAU";
        public const string TABLE_DESCRIPTION = "SR CA Document SU";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ACAU";
        public CATransactionStorageUnitHierarchyTable(IDIConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// Unqualified constant names here bind to this class's constants, which hide the base
        /// class's constants of the same names. The table, archive table and object code therefore
        /// differ from the base table's, while the permission flags repeat the base's.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
		{
			var columns = GetFieldsForHeaderTable();
			var udoTable = new UDOTable(columns, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
			{
				ArchiveTableName = ARCHIVE_TABLE_NAME,
				RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
				CanArchive = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES,
				CanCancel = BoYesNoEnum.tNO,
				CanClose = BoYesNoEnum.tYES,
				CanDelete = BoYesNoEnum.tYES,
				CanFind = BoYesNoEnum.tYES,
				CanYearTransfer = BoYesNoEnum.tYES
			};

			return udoTable;
		}

        protected List<IUDOField> GetFieldsForHeaderTable()
        {
            // CreateFieldsForHeaderTable builds a new list on every call, so adding to it here
            // leaves the base table's own column set unchanged.
            List<IUDOField> result = CreateFieldsForHeaderTable();

            var udoTableField = new UDOTableField();
            udoTableField.SetName("CABaseDocEntry");
            udoTableField.SetDescription("Base DocEntry");
            udoTableField.SetType(BoFieldTypes.db_Numeric);
            udoTableField.SetEditSize(11);
            result.Add(udoTableField);

            var udoTableField2 = new UDOTableField();
            udoTableField2.SetName("CABaseCode");
            udoTableField2.SetDescription("Base Code");
            udoTableField2.SetType(BoFieldTypes.db_Alpha);
            udoTableField2.SetEditSize(50);
            result.Add(udoTableField2);

            return result;
        }
    }
}
