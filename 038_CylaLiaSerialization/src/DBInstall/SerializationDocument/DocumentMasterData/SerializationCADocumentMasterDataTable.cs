/*
 * Defines a second serialization document object, CT_SR_CA_Document on table CT_SR_OCAD, that
 * extends the base document table. It reuses the base header fields through the inherited builder
 * and appends two fields that point at a base record. It registers with its own constants, which
 * hide the base class constants of the same names.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.Serialization.DBInstall.SerializationDocument.DocumentMasterData
{
    [TableInstall]
    public class SerializationCADocumentMasterDataTable : SerializationDocumentMasterDataTable
    {
        public const string OBJECT_CODE = "CT_SR_CA_Document";
        public const string TABLE_NAME = "CT_SR_OCAD";
        public const string TABLE_DESCRIPTION = "SR CA Document";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ACAD";

        public SerializationCADocumentMasterDataTable(BaseLayer.Connection.IDIConnection connection) :
            base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // Compared with the base document, logging and year transfer are switched off here,
            // and no find columns or keys are passed.
            return new UDOTable(GetFieldsForHeaderTable(),
                TABLE_NAME,
                TABLE_DESCRIPTION,
                // Master data: its bean and the plug-in key it by Code (a document table has no Code column).
                BoUTBTableType.bott_MasterData)
            { ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = TABLE_NAME,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanCancel = BoYesNoEnum.tNO,
                CanClose = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanFind = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tNO,
                CanYearTransfer = BoYesNoEnum.tNO
            };

        }
        /// <summary>
        /// Calls the base builder, which returns a new list on each call, so appending here leaves
        /// the base table's definition unchanged. The result is Status, TransType, TransEntry,
        /// CABaseDocEntry and CABaseCode, in that order.
        /// </summary>
        protected List<IUDOField> GetFieldsForHeaderTable()
        {

            var retList = CreateFieldsForHeaderTable();
            var baseDocEntry = new UDOTableField(); baseDocEntry.SetName("CABaseDocEntry"); baseDocEntry.SetDescription("Base DocEntry"); baseDocEntry.SetType(BoFieldTypes.db_Numeric); baseDocEntry.SetEditSize(11);
            retList.Add(baseDocEntry);
            var baseCode = new UDOTableField(); baseCode.SetName("CABaseCode"); baseCode.SetDescription("Base Code"); baseCode.SetType(BoFieldTypes.db_Alpha); baseCode.SetEditSize(50);
            retList.Add(baseCode);

            return retList;
        }
    }
}
