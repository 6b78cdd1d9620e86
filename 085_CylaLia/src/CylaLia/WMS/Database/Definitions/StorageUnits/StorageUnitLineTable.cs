/*
 * Defines the storage for storage unit lines: a table of the master-data-lines type registered
 * under CT_WMS_STU1. CreateUDOTable joins the field list from CreateFields with an empty key list
 * and sets the archive, registration and flag settings the same way as the other definitions. Each
 * line holds either an item or a storage unit (ItemType IT or SU), its quantity, its tracking type
 * and the batch or serial it refers to.
 */
#region USING
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using System;
using System.Collections.Generic;
#endregion

namespace CylaLia.WMS.Database.Definitions.StorageUnits
{
    [TableInstall()]
    public class StorageUnitLineTable : UDOManager
    {
        public const string OBJECT_CODE = "CT_WMS_STU1";
        public const string HEADER_TABLE_NAME = "CT_WMS_STU1";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Storage Unit Lines";

        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_STU1";

        public StorageUnitLineTable(IDIConnection connection) : base(connection)
        {
        }


        protected override IUDOTable CreateUDOTable()
        {
            var fields = CreateFields();
            var tableKeys = CreateTableKeys();
            // The master-data-lines type makes this a lines table, unlike the master-data type
            // used for the config table.
            var udoTable = new UDOTable(fields, HEADER_TABLE_NAME, HEADER_TABLE_DESCRIPTION, BoUTBTableType.bott_MasterDataLines, tableKeys);
            udoTable.ArchiveTableName = ARCHIVE_TABLE_NAME;

            udoTable.RegisteredUDOName = OBJECT_CODE;
            udoTable.RegisteredUDOCode = OBJECT_CODE;
            udoTable.CanArchive = BoYesNoEnum.tYES;
            udoTable.CanDelete = BoYesNoEnum.tYES;
            udoTable.CanLog = BoYesNoEnum.tYES;

            return udoTable;
        }
        #region Functions
        /// <summary>
        /// Empty, so no index is declared on the lines.
        /// </summary>
        private List<IUDOTableKey> CreateTableKeys()
        {
            var tableKeys = new List<IUDOTableKey>();
            return tableKeys;
        }

        private List<IUDOField> CreateFields()
        {
            var fieldList = new List<IUDOField>();
            IUDOField itemCodeField = new UDOTableField();
            itemCodeField.SetName("ItemCode");
            itemCodeField.SetDescription("ItemCode");
            itemCodeField.SetType(BoFieldTypes.db_Alpha);
            itemCodeField.SetEditSize(50);
            fieldList.Add(itemCodeField);

            IUDOField qField = new UDOTableField();
            qField.SetName("Quantity");
            qField.SetDescription("Quantity");
            qField.SetType(BoFieldTypes.db_Float);
            qField.SetSubType(BoFldSubTypes.st_Quantity);
            qField.SetEditSize(10);
            fieldList.Add(qField);

            IUDOField manageTypeField = new UDOTableField();
            manageTypeField.SetName("ManageType");
            manageTypeField.SetDescription("Item Manage Type");
            manageTypeField.SetType(BoFieldTypes.db_Alpha);
            manageTypeField.SetEditSize(1);
            // Edit size 1 fits each of the single-letter codes N, B and S; a longer code would
            // need a larger size.
            manageTypeField.ValidValuesMD = new Dictionary<string, string>
            {
                {"N","None"},
                { "B", "Batches" },
                { "S", "Serial Numbers" }
            };

            fieldList.Add(manageTypeField);

            IUDOField manageTypeAbsEntry = new UDOTableField();
            manageTypeAbsEntry.SetName("SnOrBtnAbs");
            manageTypeAbsEntry.SetDescription("Manage Type Entry");
            manageTypeAbsEntry.SetType(BoFieldTypes.db_Numeric);
            manageTypeAbsEntry.SetEditSize(10);
            // SnOrBtnAbs holds a number of up to size 10, while DistNumber below keeps the batch
            // or serial as text.
            fieldList.Add(manageTypeAbsEntry);

            IUDOField remarksField = new UDOTableField();
            remarksField.SetName("Remarks");
            remarksField.SetDescription("Remarks");
            remarksField.SetType(BoFieldTypes.db_Alpha);
            remarksField.SetEditSize(254);
            // Remarks allow up to 254 characters of free text.
            fieldList.Add(remarksField);

            IUDOField itemTypeField = new UDOTableField();
            itemTypeField.SetName("ItemType");
            itemTypeField.SetDescription("Item Type");
            itemTypeField.SetType(BoFieldTypes.db_Alpha);
            itemTypeField.SetEditSize(2);
            // A line saved without an ItemType gets IT, so plain items are the default and a
            // storage unit line must be marked SU. Edit size 2 fits both codes, and the field is
            // mandatory.
            itemTypeField.DefaultValue = "IT";
            itemTypeField.Mandatory = BoYesNoEnum.tYES;
            itemTypeField.ValidValuesMD = new Dictionary<string, string>
            {
                {"IT","Item"},
                {"SU","Storage Unit"}
            };
            fieldList.Add(itemTypeField);

            IUDOField distNumberField = new UDOTableField();
            distNumberField.SetName("DistNumber");
            distNumberField.SetDescription("Batch or Serial");
            distNumberField.SetType(BoFieldTypes.db_Alpha);
            // 254 matches BatchNumber and SerialNumber in the storage unit action table.
            distNumberField.SetEditSize(254);
            fieldList.Add(distNumberField);

            // LineNum is not declared here: Core2's UDOTable gives every line table its LineNum field.

            IUDOField DraftLineNumField = new UDOTableField();
            // DraftLineNum is a plain numeric field of size 10.
            DraftLineNumField.SetName("DraftLineNum");
            DraftLineNumField.SetDescription("Draft Line Number");
            DraftLineNumField.SetType(BoFieldTypes.db_Numeric);
            DraftLineNumField.SetEditSize(10);
            fieldList.Add(DraftLineNumField);

            return fieldList;
        }

        /// <summary>
        /// No child tables are attached here.
        /// </summary>
        protected override void SetChildTables()
        {
        }
        #endregion
    }
}
