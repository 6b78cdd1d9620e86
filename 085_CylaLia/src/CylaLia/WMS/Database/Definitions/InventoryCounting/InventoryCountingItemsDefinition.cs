/*
 * Declares the CT_WMS_INC2 table as a master-data lines table with nine fields that describe a
 * counting selection. The fields hold item code and bin code ranges, an item group, a warehouse,
 * and three Y/N flags for excluding zero-quantity items, freezing items and marking a row deleted.
 * CreateUDOTable builds the UDOTable from CreateFieldsForTable and the class constants using
 * positional arguments and passes no key list. Of the flags, it sets only CanArchive; delete and
 * log are left unset here. SetChildTables adds nothing.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2;
using CylaLia.Core2.DI.Setup;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System.Collections.Generic;

namespace CylaLia.WMS.Database.Definitions.InventoryCounting
{
    /// <summary>
    /// Inventory Counting Item Short Definition
    /// </summary>
    [TableInstall]
    public class InventoryCountingItemsDefinition : UDOManager
    {
        /// <summary>
        /// CT_WMS_INC2 - CT_WMS_INC2
        /// </summary>
        public const string OBJECT_CODE = @"CT_WMS_INC2";
        /// <summary>
        /// CT_WMS_INC2
        /// </summary>
        public const string TABLE_NAME = @"CT_WMS_INC2";
        /// <summary>
        /// WMS Inventory Items Definition
        /// </summary>
        public const string TABLE_DESCRIPTION = @"WMS Inventory Items Definition";
        /// <summary>
        /// ACT_WMS_INC2
        /// </summary>
        public const string ARCHIVE_TABLE_NAME = @"ACT_WMS_INC2";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connection"></param>
        public InventoryCountingItemsDefinition(BaseLayer.Connection.IDIConnection connection) : base(connection)
        {
        }

        /// <inheritdoc />
        protected override IUDOTable CreateUDOTable()
        {
            // Arguments are positional in the order fields, name, description, type, and the
            // fields are built inline; the table type is lines rather than plain master data.
            IUDOTable definition = new UDOTable(CreateFieldsForTable(), TABLE_NAME, TABLE_DESCRIPTION, BoUTBTableType.bott_MasterDataLines)
            {
                ArchiveTableName = ARCHIVE_TABLE_NAME,
                RegisteredUDOName = OBJECT_CODE,
                RegisteredUDOCode = OBJECT_CODE,
                CanArchive = BoYesNoEnum.tYES
            };

            return definition;
        }

        /// <summary>
        /// Create &amp; Return Creation &amp; Update Fields for a table
        /// </summary>
        /// <returns></returns>
        private List<IUDOField> CreateFieldsForTable()
        {
            List<IUDOField> fields = new List<IUDOField>();
            // Each bound of the item range has its own 50-character column, so a range such as
            // A001 to A999 stores A001 in ItemCodeFrom and A999 in ItemCodeTo.
            IUDOField documentTypeField = new UDOTableField();
            documentTypeField.SetName("ItemCodeFrom");
            documentTypeField.SetDescription("Item code from");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            documentTypeField.SetEditSize(50);
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            documentTypeField.SetName("ItemCodeTo");
            documentTypeField.SetDescription("Item code to");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            documentTypeField.SetEditSize(50);
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            documentTypeField.SetName("ItmsGrpCod");
            documentTypeField.SetDescription("Item group");
            // Item group is numeric with edit size 6, so group numbers of up to six digits fit,
            // for example 100 or 123456.
            documentTypeField.SetType(BoFieldTypes.db_Numeric);
            documentTypeField.SetEditSize(6);
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            documentTypeField.SetName("WhsCode");
            documentTypeField.SetDescription("Warehouse");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            // The warehouse code is limited to 8 characters, a single value rather than a From/To
            // pair.
            documentTypeField.SetEditSize(8);
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            documentTypeField.SetName("BinCodeFrom");
            documentTypeField.SetDescription("Bin code from");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            // Both bin bounds allow 228 characters, far wider than the item code bounds.
            documentTypeField.SetEditSize(228);
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            documentTypeField.SetName("BinCodeTo");
            documentTypeField.SetDescription("Bin code to");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            documentTypeField.SetEditSize(228);
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            documentTypeField.SetName("ExcludeWithZeroQ");
            documentTypeField.SetDescription("Exclude items with zero quantity");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            documentTypeField.SetEditSize(1);
            // Valid values limit this one-character field to Y or N, with Yes and No as their
            // descriptions; each flag gets its own new dictionary, so editing one list does not
            // affect the others.
            documentTypeField.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            documentTypeField.SetName("FreezeItem");
            documentTypeField.SetDescription("Frezee Item");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            documentTypeField.SetEditSize(1);
            documentTypeField.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            fields.Add(documentTypeField);

            documentTypeField = new UDOTableField();
            // Deleted is an ordinary Y/N column set up exactly like the two flags above.
            documentTypeField.SetName("Deleted");
            documentTypeField.SetDescription("Deleted");
            documentTypeField.SetType(BoFieldTypes.db_Alpha);
            documentTypeField.SetEditSize(1);
            documentTypeField.ValidValuesMD = new Dictionary<string, string>() { { "Y", "Yes" }, { "N", "No" } };
            fields.Add(documentTypeField);

            return fields;
        }

        /// <inheritdoc />
        protected override void SetChildTables()
        {
        }
    }
}
