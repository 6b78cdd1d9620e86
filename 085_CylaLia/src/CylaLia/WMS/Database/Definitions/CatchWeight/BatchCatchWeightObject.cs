/*
 * Defines a master-data table and registered object whose records each hold an item code, a
 * warehouse code and a batch distribution number, along with a catch-weight quantity and a status.
 * CreateUDOTable combines the five columns from CreateFieldsForHeaderTable with the empty key list
 * from CreateTableKeys. It turns on archiving, deletion and logging and uses one constant as the
 * table name, the registered name and the registered code. SetChildTables adds no children.
 */
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.WMS.Database.Services;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.CatchWeight
{
    [TableInstall]
    public class BatchCatchWeightObject : UDOManager
    {
        public const string OBJECT_CODE = "CT_CW_OBTN";

        public const string HEADER_TABLE_NAME = "CT_CW_OBTN";
        public const string HEADER_TABLE_DESCRIPTION = "Catch Weight Batch Number";

        public const string ARCHIVE_TABLE_NAME = "ACT_CW_OBTN";

        public BatchCatchWeightObject(IDIConnection connection) : base(connection)
        {

        }

        /// <summary>
        /// Nothing is added, so the batch record stands alone without line tables.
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

            IUDOField ItemCode = new UDOTableField();
            ItemCode.SetName("ItemCode");
            ItemCode.SetDescription("Item Code");
            ItemCode.SetType(BoFieldTypes.db_Alpha);
            ItemCode.SetEditSize(50);
            HeaderTableFields.Add(ItemCode);

            IUDOField Warehouse  = new UDOTableField();
            // The column is stored as WhsCode, not under the local variable name; edit size 8
            // limits warehouse codes to eight characters.
            Warehouse.SetName("WhsCode");
            Warehouse.SetDescription("Warehouse Code");
            Warehouse.SetType(BoFieldTypes.db_Alpha);
            Warehouse.SetEditSize(8);
            HeaderTableFields.Add(Warehouse);

            IUDOField DistNumber  = new UDOTableField();
            DistNumber.SetName("DistNumber");
            DistNumber.SetDescription("Dist Number");
            DistNumber.SetType(BoFieldTypes.db_Alpha);
            // Edit size 36 limits the distribution number to 36 characters.
            DistNumber.SetEditSize(36);
            HeaderTableFields.Add(DistNumber);

            IUDOField Quantity = new UDOTableField();
            Quantity.SetName("Quantity");
            Quantity.SetDescription("Quantity");
            // Float with the quantity subtype, so quantities keep decimals rather than being whole
            // numbers like the numeric fields.
            Quantity.SetType(BoFieldTypes.db_Float);
            Quantity.SetSubType(BoFldSubTypes.st_Quantity);
            Quantity.SetEditSize(11);
            HeaderTableFields.Add(Quantity);

            var Status = new UDOTableField();
            Status.SetName("Status");
            Status.SetDescription("Status");
            Status.SetType(BoFieldTypes.db_Numeric);
            Status.SetEditSize(1);
            // Mandatory with a default of 1, so a new record given no status starts as Open.
            Status.Mandatory = BoYesNoEnum.tYES;
            Status.DefaultValue = "1";
            // The keys come from int.ToString, giving the stored strings 0 to 4; each maps to its
            // label, so a stored 2 shows as Production.
            Status.ValidValuesMD = new Dictionary<string, string>()
            {
                {0.ToString(),"Close"},
                {1.ToString(),"Open"},
                {2.ToString(),"Production"},
                {3.ToString(),"PickAndPack"},
                {4.ToString(),"Counting"},
            };

            HeaderTableFields.Add(Status);

            return HeaderTableFields;
        }

        private List<IUDOTableKey> CreateTableKeys()
        {
            // Returns an empty key list, so no column combination is declared unique.
            return new List<IUDOTableKey>() { };
        }

    }
}
