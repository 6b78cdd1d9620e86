/*
 * Describes a document-type user-defined table that records serial numbers allocated within pools,
 * each with a Free or Used status. CreateUDOTable builds the table definition from three private
 * builders (header fields, find columns and a unique key), then sets the registration, archive and
 * permission flags on the result. Pool code plus serial number must be unique, and a new row
 * starts as Free. The table has only header rows and no child tables.
 */
namespace CylaLia.Serialization.DBInstall.AllocatedSerialNumber
{
    using CylaLia.BaseLayer.Connection;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.DI.Setup.Attributes;
    using CylaLia.Core2.DI.Setup.UDO.Model;
    using System;
    using System.Collections.Generic;

    [TableInstall]
    internal class AllocatedSerialNumberTable : UDOManager
    {
        /// <summary>
        /// The bean interface also reads the object code and the table name, prefixing the name
        /// with "@", so renaming either one here changes where the bean maps.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_AllocatedSN";
        public const string TABLE_NAME = "CT_SR_OASN";
        public const string TABLE_DESCRIPTION = "SR Allocated Serial Numbers";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_AASN";

        /// <summary>
        /// Stored values are the member names, not their numbers: ToString() gives "F" or "U",
        /// which fits the one-character Status field. Renaming a member changes both the stored
        /// data and the valid values.
        /// </summary>
        public enum SNStatus
        {
            F = 0,
            U = 1,
        }

        public AllocatedSerialNumberTable(IDIConnection connection) : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            var fieldList = CreateFieldsForHeaderTable();
            var findColumnsList = CreateFindColumnsList();

            // Uses the overload that takes keys, so the unique pool/serial index is installed
            // together with the table. RegisteredUDOName repeats the table name rather than the
            // description.
            return new UDOTable(fieldList, findColumnsList, TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_Document, CreateKeys())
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

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> fields = new List<IUDOField>();

            UDOTableField fieldPoolCode = new UDOTableField();
            fieldPoolCode.SetName("PoolCode");
            fieldPoolCode.SetDescription("Pool Code");
            fieldPoolCode.SetType(BoFieldTypes.db_Alpha);
            // Pool code allows 50 characters and the serial number allows 38. The unique key below
            // combines the two.
            fieldPoolCode.SetEditSize(50);
            fields.Add(fieldPoolCode);

            UDOTableField fieldSerialNumber = new UDOTableField();
            fieldSerialNumber.SetName("SerialNumber");
            fieldSerialNumber.SetDescription("SerialNumber");
            fieldSerialNumber.SetType(BoFieldTypes.db_Alpha);
            fieldSerialNumber.SetEditSize(38);
            fields.Add(fieldSerialNumber);

            // The default is SNStatus.F.ToString(), i.e. "F", so a row saved without a status
            // counts as Free.
            UDOTableField fieldStatus = new UDOTableField
            {
                DefaultValue = SNStatus.F.ToString()
            };
            fieldStatus.SetName("Status");
            fieldStatus.SetDescription("Status");
            fieldStatus.SetType(BoFieldTypes.db_Alpha);
            fieldStatus.SetEditSize(1);
            fieldStatus.ValidValuesMD = new Dictionary<string, string>()
            {
                { SNStatus.F.ToString(), "Free" },
                { SNStatus.U.ToString(), "Used" },
            };
            fields.Add(fieldStatus);

            return fields;
        }

        private List<IUDOFindColumn> CreateFindColumnsList()
        {
            List<IUDOFindColumn> findColumns = new List<IUDOFindColumn>();

            UDOFindColumn columnPoolCode = new UDOFindColumn();
            // Find column aliases carry the U_ prefix that the field names lack, which matches the
            // U_ properties on the bean.
            columnPoolCode.SetColumnAlias("U_PoolCode");
            columnPoolCode.SetColumnDescription("PoolCode");
            findColumns.Add(columnPoolCode);

            UDOFindColumn columnSerialNumber = new UDOFindColumn();
            columnSerialNumber.SetColumnAlias("U_SerialNumber");
            columnSerialNumber.SetColumnDescription("SerialNumber");
            findColumns.Add(columnSerialNumber);

            UDOFindColumn columnStatus= new UDOFindColumn();
            columnStatus.SetColumnAlias("U_Status");
            columnStatus.SetColumnDescription("Status");
            findColumns.Add(columnStatus);

            return findColumns;
        }

        protected override void SetChildTables()
        {
        }

        private List<IUDOTableKey> CreateKeys()
        {
            var keys = new List<IUDOTableKey>();
            // Unique index over PoolCode and SerialNumber. Serial "A1" may exist in both pool P1
            // and pool P2, but a second "A1" row in P1 is refused.
            var key = new UDOTableKey("Index", TABLE_NAME, "PoolCode", "SerialNumber") { Unique = BoYesNoEnum.tYES };
            keys.Add(key);
            return keys;
        }
    }
}
