/*
 * Defines a master-data user-defined object table for CA document batch numbers, built on
 * TransactionBatchNumberTable. CreateUDOTable combines three inputs: the header fields from
 * GetFieldsForHeaderTable, a unique key from CreateKeys, and its own table, archive and
 * registration names. GetFieldsForHeaderTable takes the inherited CreateFieldsForHeaderTable list
 * and appends one CABaseDocEntry field to it.
 */
namespace CylaLia.Serialization.DBInstall.SerializationDocument.TransactionBatchNumber
{
    using System.Collections.Generic;

    using CylaLia.BaseLayer.Connection;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.DI.Setup.Attributes;
    using CylaLia.Core2.DI.Setup.UDO.Model;

    public class CATransactionBatchNumberTable : TransactionBatchNumberTable
    {
        /// <summary>
        /// Passed as RegisteredUDOCode, while TABLE_NAME serves as both the table name and
        /// RegisteredUDOName.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_CA_Doc_BN";

        /// <summary>
        ///     Table Name
        /// </summary>
        public const string TABLE_NAME = "CT_SR_OCAB";

        /// <summary>
        ///     Table description
        /// </summary>
        public const string TABLE_DESCRIPTION = "SR CA Document Batch";

        /// <summary>
        ///     ArchiveTable Name
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ACAB";

        public CATransactionBatchNumberTable(IDIConnection connection) : base(connection) { }

        protected override IUDOTable CreateUDOTable()
        {
            // Archive, close, delete and find are enabled, while cancel, log and year transfer are
            // off. Unlike the CA serial table, this table receives the keys from CreateKeys, so it
            // gets a unique index.
            var table = new UDOTable(GetFieldsForHeaderTable(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, CreateKeys())
                        {
                            ArchiveTableName = ARCHIVE_TABLE_NAME,
                            RegisteredUDOName = TABLE_NAME,
                            RegisteredUDOCode = OBJECT_CODE,
                            CanArchive = BoYesNoEnum.tYES,
                            CanCancel = BoYesNoEnum.tNO,
                            CanClose = BoYesNoEnum.tYES,
                            CanDelete = BoYesNoEnum.tYES,
                            CanFind = BoYesNoEnum.tYES,
                            CanLog = BoYesNoEnum.tNO,
                            CanYearTransfer = BoYesNoEnum.tNO,
                        };

            return table;
        }
        /// <summary>
        /// Starts from the inherited header field list and adds CABaseDocEntry, a numeric field
        /// with edit size 11, to the end of it.
        /// </summary>
        protected System.Collections.Generic.List<IUDOField> GetFieldsForHeaderTable()
        {
            System.Collections.Generic.List<IUDOField> fields = CreateFieldsForHeaderTable();
            var baseDocEntryField = new UDOTableField();
            baseDocEntryField.SetName("CABaseDocEntry");
            baseDocEntryField.SetDescription("Base DocEntry");
            baseDocEntryField.SetType(BoFieldTypes.db_Numeric);
            baseDocEntryField.SetEditSize(11);
            fields.Add(baseDocEntryField);

            return fields;
        }
        private List<IUDOTableKey> CreateKeys()
        {
            var keys = new List<IUDOTableKey>();

            // The key covers the ItemCode and DistNumber columns of TABLE_NAME. Because Unique is
            // set to tYES, a second row with the same pair of values is rejected, while rows that
            // share only one of the two values are allowed.
            IUDOTableKey index = new UDOTableKey("Index", TABLE_NAME, new[] { "ItemCode", "DistNumber" });
            index.Unique = BoYesNoEnum.tYES;
            keys.Add(index);

            return keys;
        }
    }
}
