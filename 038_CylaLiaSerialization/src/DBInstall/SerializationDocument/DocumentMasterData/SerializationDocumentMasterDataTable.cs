/*
 * Defines the serialization document object CT_SR_Document as master-data table CT_SR_OSDO, with
 * archive table CT_SR_ASDO. CreateUDOTable builds the table from CreateFieldsForHeaderTable and
 * then sets the object's capabilities one by one. That builder is protected so the CA document
 * subclass can reuse the same header fields. The object has no child tables, find columns or keys.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System;
using System.Collections.Generic;

namespace CylaLia.Serialization.DBInstall.SerializationDocument.DocumentMasterData
{
    [TableInstall]
    public class SerializationDocumentMasterDataTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_SR_Document";
        public const string TABLE_NAME = "CT_SR_OSDO";
        public const string TABLE_DESCRIPTION = "SR Document";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASDO";

        public SerializationDocumentMasterDataTable(BaseLayer.Connection.IDIConnection connection) :
            base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {
            // Master data: its bean and the plug-in key it by Code (a document table has no Code column).
            var ret = new UDOTable(CreateFieldsForHeaderTable(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData);
            ret.ArchiveTableName = ARCHIVE_TABLE_NAME;
            ret.RegisteredUDOName = TABLE_NAME;
            ret.RegisteredUDOCode = OBJECT_CODE;
            ret.CanArchive = BoYesNoEnum.tYES;
            ret.CanLog = BoYesNoEnum.tYES;
            ret.CanCancel = BoYesNoEnum.tNO;
            ret.CanClose = BoYesNoEnum.tYES;
            ret.CanDelete = BoYesNoEnum.tYES;
            ret.CanFind = BoYesNoEnum.tYES;
            ret.CanLog = BoYesNoEnum.tYES;
            ret.CanYearTransfer = BoYesNoEnum.tYES;
            return ret;
        }
        protected override void SetChildTables()
        {
        }
        /// <summary>
        /// Returns a new list on each call, so callers may add fields to it without touching other
        /// definitions.
        /// </summary>
        protected List<IUDOField> CreateFieldsForHeaderTable()
        {
            var ret = new List<IUDOField>();


            // Status holds two-letter codes, so edit size 2 fits each of the six valid values. A
            // new record starts at OP, and a longer code would not fit.
            var field = new UDOTableField(); field.SetName("Status"); field.SetDescription("Document Status"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(2); field.DefaultValue = "OP"; field.ValidValuesMD = new Dictionary<string, string>()
            {
                { "OP", "Open" },
                { "FI", "Finish" },
                { "CL", "Close" },
                { "RA", "Ready for accept" },
                { "VR", "Verification" },
                { "AC", "Accepted" },
            };
            ret.Add(field);

            // TransType is kept as text while TransEntry is numeric, so a type code and an entry
            // number are stored in separate columns.
            field = new UDOTableField();
            field.SetName("TransType");
            field.SetDescription("Transaction Type");
            field.SetType(BoFieldTypes.db_Alpha);
            field.SetEditSize(20);
            ret.Add(field);

            field = new UDOTableField();
            field.SetName("TransEntry");
            field.SetDescription("Transaction Entry");
            field.SetType(BoFieldTypes.db_Numeric);
            field.SetEditSize(10);
            ret.Add(field);
            return ret;
        }
    }
}
