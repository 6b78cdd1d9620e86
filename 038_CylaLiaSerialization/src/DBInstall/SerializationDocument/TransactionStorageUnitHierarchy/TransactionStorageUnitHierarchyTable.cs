/*
 * Describes the storage unit hierarchy table as a master-data user-defined object with an archive
 * table and no child tables. CreateUDOTable takes its column list from CreateFieldsForHeaderTable
 * and wraps it with the registration codes and permission flags. That method is protected so a
 * subclass can reuse the columns and extend them. Each row stores a storage unit by code and SSCC,
 * its parent and source SSCC, a numeric base entry, and layer, confirmation and pack size data.
 */
using System.Collections.Generic;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;

namespace CylaLia.Serialization.DBInstall.SerializationDocument.TransactionStorageUnitHierarchy
{
    [TableInstall]
    public class TransactionStorageUnitHierarchyTable : UDOManager
    {
        /// <summary>
        /// Inside this class these constants always bind to the values below, even though the CA
        /// subclass declares constants with the same names.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_Doc_SU";
        public const string TABLE_NAME = "CT_SR_ODSU";
        public const string TABLE_DESCRIPTION = "SR Document SU";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ADSU";
        public TransactionStorageUnitHierarchyTable(IDIConnection connection) : base(connection)
        {
        }
        protected override IUDOTable CreateUDOTable()
		{
			// Cancelling is disabled, while archiving, logging, closing, deleting, finding and
			// year transfer are enabled.
			var columns = CreateFieldsForHeaderTable();
			var udoTable = new UDOTable(columns, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
			{
				ArchiveTableName = TransactionStorageUnitHierarchyTable.ARCHIVE_TABLE_NAME,
				RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = TransactionStorageUnitHierarchyTable.OBJECT_CODE,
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

        /// <summary>
        /// Left empty, so no child tables are registered, and the CA subclass inherits this.
        /// </summary>
        protected override void SetChildTables()
        {
        }


        /// <summary>
        /// Returns a fresh list on each call with eleven columns. A subclass that appends to it
        /// does not affect other callers.
        /// </summary>
        protected List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> result = new List<IUDOField>();

            IUDOField udoTableField = new UDOTableField();
            udoTableField.SetName("Code");
            udoTableField.SetDescription("Storage Unit Code");
            udoTableField.SetType(BoFieldTypes.db_Alpha);
            udoTableField.SetEditSize(50);
            result.Add(udoTableField);

            IUDOField udoTableField2 = new UDOTableField();
            udoTableField2.SetName("SSCC");
            udoTableField2.SetDescription("Storage Unit SSCC");
            udoTableField2.SetType(BoFieldTypes.db_Alpha);
            udoTableField2.SetEditSize(50);
            result.Add(udoTableField2);

            IUDOField udoTableField3 = new UDOTableField();
            udoTableField3.SetName("ParentSSCC");
            udoTableField3.SetDescription("Storage Unit Parent SSCC");
            udoTableField3.SetType(BoFieldTypes.db_Alpha);
            udoTableField3.SetEditSize(50);
            result.Add(udoTableField3);

            IUDOField udoTableField4 = new UDOTableField();
            udoTableField4.SetName("SourceSSCC");
            udoTableField4.SetDescription("Source Storage Unit SSCC");
            udoTableField4.SetType(BoFieldTypes.db_Alpha);
            // SourceSSCC allows 100 characters, twice the size of the other SSCC columns.
            udoTableField4.SetEditSize(100);
            result.Add(udoTableField4);

            IUDOField udoTableField5 = new UDOTableField();
            udoTableField5.SetName("BaseEntry");
            udoTableField5.SetDescription("Doc Entry Ser Doc");
            udoTableField5.SetType(BoFieldTypes.db_Numeric);
            udoTableField5.SetEditSize(10);
            result.Add(udoTableField5);

            IUDOField udoTableField6 = new UDOTableField();
            udoTableField6.SetName("Direction");
            udoTableField6.SetDescription("Direction");
            udoTableField6.SetType(BoFieldTypes.db_Alpha);
            // No valid-value list is attached, so this table does not restrict the three-character
            // direction code.
            udoTableField6.SetEditSize(3);
            result.Add(udoTableField6);

            IUDOField udoTableField7 = new UDOTableField();
            udoTableField7.SetName("LayerId");
            udoTableField7.SetDescription("Layer Id");
            udoTableField7.SetType(BoFieldTypes.db_Numeric);
            udoTableField7.SetEditSize(3);
            result.Add(udoTableField7);

            IUDOField udoTableField8 = new UDOTableField();
            udoTableField8.SetName("BaseParentCode");
            udoTableField8.SetDescription("Base Parent SU Code");
            udoTableField8.SetType(BoFieldTypes.db_Alpha);
            udoTableField8.SetEditSize(50);
            result.Add(udoTableField8);

            IUDOField LayerStatus = new UDOTableField();
            LayerStatus.SetName("LayerStatus");
            LayerStatus.SetDescription("Layer Status");
            LayerStatus.SetType(BoFieldTypes.db_Alpha);
            LayerStatus.SetEditSize(1);
            // New rows start open ("O"), and the valid values limit the one-character column to O
            // or F.
            LayerStatus.DefaultValue = "O";
            LayerStatus.ValidValuesMD = new Dictionary<string, string>
            {
                {
                    "O", "Open"
                },
                {
                    "F", "Finish"
                }
            };
            result.Add(LayerStatus);

            IUDOField Confirm = new UDOTableField();
            Confirm.SetName("Confirm");
            Confirm.SetDescription("Confirm Status");
            Confirm.SetType(BoFieldTypes.db_Alpha);
            Confirm.SetEditSize(1);
            // Rows start unconfirmed ("N"), and only N or Y are accepted.
            Confirm.DefaultValue = "N";
            Confirm.ValidValuesMD = new Dictionary<string, string>
            {
                {
                    "N", "No"
                },
                {
                    "Y", "Yes"
                }
            };
            result.Add(Confirm);

            // The variable named ConfirmDate defines the MaxPackSize column. It is a float with
            // the quantity subtype, and no edit size is set.
            IUDOField ConfirmDate = new UDOTableField();
            ConfirmDate.SetName("MaxPackSize");
            ConfirmDate.SetDescription("Max Pack Size");
            ConfirmDate.SetType(BoFieldTypes.db_Float);
            ConfirmDate.SetSubType(BoFldSubTypes.st_Quantity);
            result.Add(ConfirmDate);

            return result;
        }

    }
}
