/*
 * Defines the batch-number object CT_SR_Doc_BN as master-data table CT_SR_OSDB, with archive table
 * CT_SR_ASDB. CreateUDOTable combines the header fields from CreateFieldsForHeaderTable with the
 * key list from CreateKeys, then sets the object's capabilities through the IUDOTable interface.
 * The fields hold a batch of an item together with its dates, inspection, quality-control,
 * revision and origin details. The single key is a unique index on ItemCode and DistNumber, so
 * both builders must agree on those two field names.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;
using System;

namespace CylaLia.Serialization.DBInstall.SerializationDocument.TransactionBatchNumber
{
    [TableInstall]
    public class TransactionBatchNumberTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_SR_Doc_BN";
        public const string TABLE_NAME = "CT_SR_OSDB";
        public const string TABLE_DESCRIPTION = "SR Document Batch";
        public const string ARCHIVE_TABLE_NAME = "CT_SR_ASDB";
        public TransactionBatchNumberTable(BaseLayer.Connection.IDIConnection connection) :
            base(connection)
        {
        }

        /// <summary>
        /// Both builders run before the constructor call, so the field list and the key list are
        /// complete when the table is created. The result is typed as IUDOTable, and the capability
        /// flags are set through that interface.
        /// </summary>
        protected override IUDOTable CreateUDOTable()
        {
            // Unlike the other document tables here, this one is built with a key list, so the
            // unique index is created along with the table.
            // Master data: its bean and the plug-in key it by Code (a document table has no Code column).
            var UDOTable = new UDOTable(CreateFieldsForHeaderTable(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, CreateKeys()) as IUDOTable;
            // Archive, log, close, delete, find and year transfer are enabled and cancel is
            // disabled, the same set as the base serialization document.
            UDOTable.ArchiveTableName = ARCHIVE_TABLE_NAME;
            UDOTable.RegisteredUDOName = TABLE_NAME;
            UDOTable.RegisteredUDOCode = OBJECT_CODE;
            UDOTable.CanArchive = BoYesNoEnum.tYES;
            UDOTable.CanLog = BoYesNoEnum.tYES;
            UDOTable.CanCancel = BoYesNoEnum.tNO;
            UDOTable.CanClose = BoYesNoEnum.tYES;
            UDOTable.CanDelete = BoYesNoEnum.tYES;
            UDOTable.CanFind = BoYesNoEnum.tYES;
            UDOTable.CanLog = BoYesNoEnum.tYES;
            UDOTable.CanYearTransfer = BoYesNoEnum.tYES;
            return UDOTable;
        }
        /// <summary>
        /// Empty override: the batch object has no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
        }
        /// <summary>
        /// Returns a new list of header fields on each call. ItemCode and DistNumber here must keep
        /// the names that CreateKeys uses for the unique index.
        /// </summary>
        protected List<IUDOField> CreateFieldsForHeaderTable()
        {
            var ret = new List<IUDOField>();

            // ItemCode allows 50 characters and is the first half of the unique key built in
            // CreateKeys.
            IUDOField field = new UDOTableField();
            field.SetName("ItemCode");
            field.SetDescription("Item Code");
            field.SetType(BoFieldTypes.db_Alpha);
            field.SetEditSize(50);
            ret.Add(field);


            field = new UDOTableField();
            field.SetName("SysNumber");
            field.SetDescription("System Number");
            field.SetType(BoFieldTypes.db_Numeric);
            field.SetEditSize(10);
            ret.Add(field);

            // Each date field uses edit size 10. ExpiryTime is also a date type but has the time
            // subtype, so it holds a time of day and not a calendar date.
            field = new UDOTableField(); field.SetName("VndDate"); field.SetDescription("Vendors Manufacturing Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("ExpiryDate"); field.SetDescription("Expiry Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("ExpiryTime"); field.SetDescription("Expiry Time"); field.SetType(BoFieldTypes.db_Date); field.SetSubType(BoFldSubTypes.st_Time); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("ConsDate"); field.SetDescription("Consume by Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("SupNumber"); field.SetDescription("Supplier Batch"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(36); ret.Add(field);
            field = new UDOTableField(); field.SetName("LstInDate"); field.SetDescription("Last Inspection Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("InDate"); field.SetDescription("Inspection Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("NxtInDate"); field.SetDescription("Next Inspection Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("WExDate"); field.SetDescription("Warning Date Prior Expiry"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("WCoDate"); field.SetDescription("Warning Date Prior Consume"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("BaseEntry"); field.SetDescription("Base Entry"); field.SetType(BoFieldTypes.db_Numeric); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("BaseType"); field.SetDescription("Base Type"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(10); ret.Add(field);
            // DistNumber is the batch itself, at most 36 characters. Together with ItemCode it
            // forms the unique key, so one item cannot hold the same batch twice.
            field = new UDOTableField(); field.SetName("DistNumber"); field.SetDescription("Batch"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(36); ret.Add(field);
            field = new UDOTableField(); field.SetName("MnfDocEntry"); field.SetDescription("Manufacturing DocEntry"); field.SetType(BoFieldTypes.db_Numeric); field.SetEditSize(11); ret.Add(field);
            field = new UDOTableField(); field.SetName("Revision"); field.SetDescription("Revision Code"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(20); ret.Add(field);
            field = new UDOTableField(); field.SetName("RevisionDesc"); field.SetDescription("Revision Description"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(100); ret.Add(field);
            // Status is one character and starts at R. Unlike the document Status, no valid-values
            // list is set, so this definition does not limit which character is stored.
            field = new UDOTableField(); field.SetName("Status"); field.SetDescription("Status"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(1); field.DefaultValue = "R"; ret.Add(field);
            field = new UDOTableField(); field.SetName("AdmDate"); field.SetDescription("Admission Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            // Notes is text capped at 254 characters, while Remarks below is a memo with no edit
            // size, for longer text.
            field = new UDOTableField(); field.SetName("Notes"); field.SetDescription("Notes"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(254); ret.Add(field);
            field = new UDOTableField(); field.SetName("LotNumber"); field.SetDescription("Lot Number"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(36); ret.Add(field);
            field = new UDOTableField(); field.SetName("MnfSerial"); field.SetDescription("Manufacturing Serial"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(36); ret.Add(field);
            field = new UDOTableField(); field.SetName("QCStatus"); field.SetDescription("QC Status"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(1); ret.Add(field);
            field = new UDOTableField(); field.SetName("QCAction"); field.SetDescription("QC Action"); field.SetType(BoFieldTypes.db_Alpha); field.SetEditSize(1); ret.Add(field);
            field = new UDOTableField(); field.SetName("QCADate"); field.SetDescription("QC Action Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);
            field = new UDOTableField(); field.SetName("QCSDate"); field.SetDescription("QC Status Date"); field.SetType(BoFieldTypes.db_Date); field.SetEditSize(10); ret.Add(field);


            // These four fields are created first and appended afterwards. The list order comes
            // from the Add calls, so Remarks, BestBefDate, Origin and AncestorsSignature end the
            // list in that order.
            var remarksfield = new UDOTableField(); remarksfield.SetName("Remarks"); remarksfield.SetDescription("Remarks"); remarksfield.SetType(BoFieldTypes.db_Memo);
            var bestBeforeDateField = new UDOTableField(); bestBeforeDateField.SetName("BestBefDate"); bestBeforeDateField.SetDescription("Best Before Date"); bestBeforeDateField.SetType(BoFieldTypes.db_Date); bestBeforeDateField.SetEditSize(10);
            // Origin takes a three-character country code.
            var originField = new UDOTableField(); originField.SetName("Origin"); originField.SetDescription("Country Code of Origin"); originField.SetType(BoFieldTypes.db_Alpha); originField.SetEditSize(3);
            var ancestorsSignature = new UDOTableField(); ancestorsSignature.SetName("AncestorsSignature"); ancestorsSignature.SetDescription("Ancestors Signature"); ancestorsSignature.SetType(BoFieldTypes.db_Memo);
            ret.Add(remarksfield);
            ret.Add(bestBeforeDateField);
            ret.Add(originField);
            ret.Add(ancestorsSignature);
            return ret;
        }

        /// <summary>
        /// Builds one key named Index on this table over ItemCode and DistNumber and marks it
        /// unique. A second row for item A1 with batch B7 is rejected, while batch B7 for item A2
        /// is allowed.
        /// </summary>
        private List<IUDOTableKey> CreateKeys()
        {
            var ret = new List<IUDOTableKey>();

            IUDOTableKey index = new UDOTableKey("Index", TABLE_NAME, new string[] { "ItemCode", "DistNumber" });
            index.Unique = BoYesNoEnum.tYES;
            ret.Add(index);
            return ret;
        }
    }
}
