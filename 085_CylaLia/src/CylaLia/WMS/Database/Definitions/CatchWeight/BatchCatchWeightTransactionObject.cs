/*
 * Defines a master-data table and registered object for catch-weight batch transactions. Each
 * record links a box and a base document line to an item, a warehouse, a batch number, a quantity
 * and a status. CreateUDOTable combines the nine columns from CreateFieldsForHeaderTable with an
 * empty key list and enables archiving, deletion and logging, using one constant as the table
 * name, the registered name and the registered code. The item, warehouse, batch, quantity and
 * status columns repeat those of BatchCatchWeightObject with the same types and sizes.
 */
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WMS.Database.Services;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.CatchWeight
{
    [TableInstall]
    public class BatchCatchWeightTransactionObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_CW_OBTR";

        public const string HEADER_TABLE_NAME = "CT_CW_OBTR";
        public const string HEADER_TABLE_DESCRIPTION = "Catch Weight Batch Transaction";

        public const string ARCHIVE_TABLE_NAME = "ACT_CW_OBTR";

        public BatchCatchWeightTransactionObject(IDIConnection connection) : base(connection)
        {

        }

        /// <summary>
        /// No child tables are attached.
        /// </summary>
        protected override void SetChildTables()
        {
        }
        protected override IUDOTable CreateUDOTable()
        {
            List<IUDOField> HeaderTableFields = CreateFieldsForHeaderTable();
            List<IUDOTableKey> TableKeys = CreateTableKeys();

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

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> HeaderTableFields = new List<IUDOField>();

            IUDOField BoxDocEntry = new UDOTableField();
            BoxDocEntry.SetName("BoxDocEntry");
            BoxDocEntry.SetDescription("Box Doc Entry");
            BoxDocEntry.SetType(BoFieldTypes.db_Numeric);
            // Ten-digit numeric entry, the same size as the base document entry and line number
            // below.
            BoxDocEntry.SetEditSize(10);
            HeaderTableFields.Add(BoxDocEntry);

            // BaseDocEntry, BaseLineNum and BaseDocType together point to one line of a base
            // document; BaseDocType is free text of up to 50 characters rather than a numeric type
            // code.
            IUDOField BaseDocEntry = new UDOTableField();
            BaseDocEntry.SetName("BaseDocEntry");
            BaseDocEntry.SetDescription("Base Document Doc Entry");
            BaseDocEntry.SetType(BoFieldTypes.db_Numeric);
            BaseDocEntry.SetEditSize(10);
            HeaderTableFields.Add(BaseDocEntry);

            IUDOField BaseLineNum = new UDOTableField();
            BaseLineNum.SetName("BaseLineNum");
            BaseLineNum.SetDescription("Base Document Line Number");
            BaseLineNum.SetType(BoFieldTypes.db_Numeric);
            BaseLineNum.SetEditSize(10);
            HeaderTableFields.Add(BaseLineNum);

            IUDOField BaseDocType = new UDOTableField();
            BaseDocType.SetName("BaseDocType");
            BaseDocType.SetDescription("Base Document Type");
            BaseDocType.SetType(BoFieldTypes.db_Alpha);
            BaseDocType.SetEditSize(50);
            HeaderTableFields.Add(BaseDocType);

            IUDOField ItemCode = new UDOTableField();
            ItemCode.SetName("ItemCode");
            ItemCode.SetDescription("Item Code");
            ItemCode.SetType(BoFieldTypes.db_Alpha);
            ItemCode.SetEditSize(50);
            HeaderTableFields.Add(ItemCode);

            IUDOField Warehouse = new UDOTableField();
            // Stored as WhsCode, matching the column name in BatchCatchWeightObject.
            Warehouse.SetName("WhsCode");
            Warehouse.SetDescription("Warehouse Code");
            Warehouse.SetType(BoFieldTypes.db_Alpha);
            Warehouse.SetEditSize(8);
            HeaderTableFields.Add(Warehouse);

            IUDOField DistNumber = new UDOTableField();
            DistNumber.SetName("DistNumber");
            DistNumber.SetDescription("Dist Number");
            DistNumber.SetType(BoFieldTypes.db_Alpha);
            DistNumber.SetEditSize(36);
            HeaderTableFields.Add(DistNumber);

            IUDOField Quantity = new UDOTableField();
            Quantity.SetName("Quantity");
            Quantity.SetDescription("Quantity");
            Quantity.SetType(BoFieldTypes.db_Float);
            // The quantity subtype on a float keeps fractional catch weights.
            Quantity.SetSubType(BoFldSubTypes.st_Quantity);
            Quantity.SetEditSize(11);
            HeaderTableFields.Add(Quantity);

            {
                // The surrounding braces limit Status to this block; the field matches the Status
                // field of BatchCatchWeightObject exactly.
                var Status = new UDOTableField();
                Status.SetName("Status");
                Status.SetDescription("Status");
                Status.SetType(BoFieldTypes.db_Numeric);
                Status.SetEditSize(1);
                // Mandatory with a default of 1, so a transaction recorded without a status is
                // Open.
                Status.Mandatory = BoYesNoEnum.tYES;
                Status.DefaultValue = "1";
                // The stored values are the strings 0 to 4 from int.ToString, so a stored 3 is
                // shown as PickAndPack; a change here should be mirrored in BatchCatchWeightObject
                // to keep both tables on the same codes.
                Status.ValidValuesMD = new Dictionary<string, string>()
                {
                    {0.ToString(),"Close"},
                    {1.ToString(),"Open"},
                    {2.ToString(),"Production"},
                    {3.ToString(),"PickAndPack"},
                    {4.ToString(),"Counting"},
                };

                HeaderTableFields.Add(Status);
            }

            return HeaderTableFields;
        }

        /// <summary>
        /// Always returns an empty list, so no unique key is declared.
        /// </summary>
        private List<IUDOTableKey> CreateTableKeys()
        {
            return new List<IUDOTableKey>() { };
        }

    }
}
