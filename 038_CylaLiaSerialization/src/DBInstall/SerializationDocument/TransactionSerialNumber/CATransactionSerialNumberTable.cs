/*
 * Defines the CA variant of the document serial number table. It reuses the header fields that
 * TransactionSerialNumberTable.CreateFieldsForHeaderTable builds, appends CABaseDocEntry, and
 * registers the result under its own table, archive and UDO names. Child tables stay empty through
 * the inherited SetChildTables override.
 */
namespace CylaLia.Serialization.DBInstall.SerializationDocument.TransactionSerialNumber
{
    using CylaLia.Core2.DI.Setup.UDO.Model;
    using CylaLia.BaseLayer.Connection;
    using CylaLia.BaseLayer.DI;
    using CylaLia.Core2.DI.Setup.Attributes;

    public class CATransactionSerialNumberTable : TransactionSerialNumberTable
    {
        /// <summary>
        /// These constants have the same names as the base class constants and hide them. Inside
        /// this class they resolve to the CA values, while code that names
        /// TransactionSerialNumberTable still gets CT_SR_OSDS and the other base values.
        /// </summary>
        public const string OBJECT_CODE = "CT_SR_CA_Doc_SN";

        /// <summary>
        ///     Table Name
        /// </summary>
        public const string TABLE_NAME = "CT_SR_OCAS";

        /// <summary>
        ///     Table description
        /// </summary>
        public const string TABLE_DESCRIPTION = "SR CA Document Serial";

        /// <summary>
        ///     ArchiveTable Name
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ACAS";

        public CATransactionSerialNumberTable(IDIConnection connection) : base(connection) { }

        protected override IUDOTable CreateUDOTable()
        {
            // No keys are passed, so unlike the CA batch table no unique index is declared. CanLog
            // and CanYearTransfer are off here, whereas the base serial table turns both on.
            var table = new UDOTable(GetFieldsForHeaderTable(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData)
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
        /// The base method builds a new list on each call, so appending to it here leaves the base
        /// table's fields unchanged. The result holds the 72 inherited fields plus CABaseDocEntry,
        /// 73 in total.
        /// </summary>
        public System.Collections.Generic.List<IUDOField> GetFieldsForHeaderTable()
        {
            System.Collections.Generic.List<IUDOField> fields = CreateFieldsForHeaderTable();
            var baseDocEntryField = new UDOTableField();
            baseDocEntryField.SetName("CABaseDocEntry");
            baseDocEntryField.SetDescription("Base DocEntry");
            baseDocEntryField.SetType(BoFieldTypes.db_Numeric);
            // Edit size 11 differs from the inherited BaseDocEntry field, which uses 10.
            baseDocEntryField.SetEditSize(11);
            fields.Add(baseDocEntryField);

            return fields;
        }
    }
}
