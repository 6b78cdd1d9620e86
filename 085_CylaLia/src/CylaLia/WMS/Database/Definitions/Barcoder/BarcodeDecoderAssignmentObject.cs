/*
 * Defines a master-data user table and registered object that ties a WMS transaction and form id
 * to a barcode decoder code, with an order id and a free-text condition on each record.
 * CreateUDOTable, which overrides the UDOManager hook, asks CreateFieldsForHeaderTable for the
 * five column definitions and CreateTableKeys for an empty key list, then wraps both in a
 * UDOTable. One constant serves as the table name, the registered name and the registered code,
 * and archiving, deletion and logging are all switched on. SetChildTables adds nothing, so the
 * object has no line tables.
 */
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WMS.Database.Services;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;
using System.Text;

namespace CylaLia.WMS.Database.Definitions.Barcoder
{
    [TableInstall()]
    public class BarcodeDecoderAssignmentObject : UDOManager
    {
        /// <summary>
        /// Kept equal to HEADER_TABLE_NAME; CreateUDOTable uses it as both the registered name and
        /// the registered code.
        /// </summary>
        public const string OBJECT_CODE = "CT_WMS_OBDA";

        public const string HEADER_TABLE_NAME = "CT_WMS_OBDA";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Barcode Decoder Assignment";

        /// <summary>
        /// Becomes ArchiveTableName, and CreateUDOTable also sets CanArchive to tYES.
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_OBDA";


        public BarcodeDecoderAssignmentObject(IDIConnection connection)
            : base(connection)
        {
        }

        protected override IUDOTable CreateUDOTable()
        {

            // Each call builds new field and key lists, so no definition shares a list with
            // another.
            List<IUDOField>     HeaderTableFields = CreateFieldsForHeaderTable();
            List<IUDOTableKey>  TableKeys = CreateTableKeys();

            return new UDOTable(HeaderTableFields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_MasterData, TableKeys)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES,
                CanDelete = BoYesNoEnum.tYES,
                CanLog = BoYesNoEnum.tYES
            };
        }

        private List<IUDOTableKey> CreateTableKeys()
        {
            List<IUDOTableKey> TableKeys = new List<IUDOTableKey>() { };

            return TableKeys;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> HeaderTableFields = new List<IUDOField>();

            IUDOField OrderId =new UDOTableField();
            OrderId.SetName("OrderId");
            OrderId.SetDescription("Order Id");
            // Numeric, with no SetEditSize call, unlike the alpha fields below.
            OrderId.SetType(BoFieldTypes.db_Numeric);
            HeaderTableFields.Add(OrderId);

            IUDOField WMSTransaction = new UDOTableField();
            WMSTransaction.SetName("WMSTransaction");
            WMSTransaction.SetDescription("WMS Transaction");
            WMSTransaction.SetType(BoFieldTypes.db_Alpha);
            WMSTransaction.SetEditSize(254);
            HeaderTableFields.Add(WMSTransaction);

            IUDOField WMSFormId = new UDOTableField();
            WMSFormId.SetName("WMSFormId");
            WMSFormId.SetDescription("WMS Form Id");
            WMSFormId.SetType(BoFieldTypes.db_Alpha);
            WMSFormId.SetEditSize(254);
            HeaderTableFields.Add(WMSFormId);

            IUDOField Condition =new UDOTableField();
            Condition.SetName("Condition");
            Condition.SetDescription("Condition");
            // Memo type, set without an edit size, unlike the 254-character alpha fields above.
            Condition.SetType(BoFieldTypes.db_Memo);
            HeaderTableFields.Add(Condition);

            IUDOField BarcodeDecoderCode = new UDOTableField();
            BarcodeDecoderCode.SetName("BarcodeDecoderCode");
            BarcodeDecoderCode.SetDescription("Condition");
            BarcodeDecoderCode.SetType(BoFieldTypes.db_Alpha);
            // Caps the decoder code at 50 characters, narrower than the 254 allowed for the
            // transaction and the form id.
            BarcodeDecoderCode.SetEditSize(50);
            HeaderTableFields.Add(BarcodeDecoderCode);

            return HeaderTableFields;
        }
        protected override void SetChildTables()
        {
        }

    }
}
