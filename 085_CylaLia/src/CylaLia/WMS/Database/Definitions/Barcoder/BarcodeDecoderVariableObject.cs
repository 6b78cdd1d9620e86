/*
 * Describes the schema of a user-defined object that stores barcode decoder variables, for a
 * framework to install from this definition. CreateUDOTable combines the field list from
 * CreateFieldsForHeaderTable with an empty key list into one master-data-lines table. It also sets
 * the table's archive name, registers the object under the code that equals the table name, and
 * enables archiving, deletion and logging. No child tables are declared, so the object consists of
 * this single table.
 */
using System;
using System.Collections.Generic;
using CylaLia.Core2.DI.Setup.Attributes;
using CylaLia.Core2.DI.Setup.UDO.Model;
using CylaLia.BaseLayer.Connection;
using CylaLia.BaseLayer.DI;

namespace CylaLia.WMS.Database.Definitions.Barcoder
{
    [TableInstall]
    public class BarcodeDecoderVariableObject : UDOManager
    {
        //***************** CODE CONSTANTS *****************//
        public const string OBJECT_CODE = "CT_WMS_BAR2";
        public const string HEADER_TABLE_NAME = "CT_WMS_BAR2";
        public const string HEADER_TABLE_DESCRIPTION = "WMS Barcode Decoder Variables";
        public const string ARCHIVE_TABLE_NAME = "ACT_WMS_BAR2";


        public BarcodeDecoderVariableObject(IDIConnection Connection) : base(Connection)
        {

        }
        
        /// <summary>
        /// Returns a new empty list on each call, so the table gets no user keys.
        /// </summary>
        private List<IUDOTableKey> CreateTableKeys()
        {
            List<IUDOTableKey> udoTableKeys = new List<IUDOTableKey>();
            return udoTableKeys;
        }

        protected override IUDOTable CreateUDOTable()
        {
            var udoFields = CreateFieldsForHeaderTable();
            var udoTableKeys = CreateTableKeys();
            // The table type is the master data lines value (2) rather than plain master data (1).
            IUDOTable headerTable = new UDOTable(udoFields,
                                           HEADER_TABLE_NAME,
                                           HEADER_TABLE_DESCRIPTION,
                                           BoUTBTableType.bott_MasterDataLines,
                                           udoTableKeys);
            headerTable.ArchiveTableName = ARCHIVE_TABLE_NAME;
            // The registered name and code both reuse the table name, so OBJECT_CODE and
            // HEADER_TABLE_NAME must stay equal.
            headerTable.RegisteredUDOName = OBJECT_CODE;
            headerTable.RegisteredUDOCode = OBJECT_CODE;
            headerTable.CanArchive = BoYesNoEnum.tYES;
            headerTable.CanDelete = BoYesNoEnum.tYES;
            headerTable.CanLog = BoYesNoEnum.tYES;
            return headerTable;
        }

        private List<IUDOField> CreateFieldsForHeaderTable()
        {
            List<IUDOField> hederTableFields = new List<IUDOField>();
            IUDOField fId = new UDOTableField();
            fId.SetName("Id");
            fId.SetDescription("Variable Id");
            // Id sets no edit size, unlike the two one-digit numeric fields below.
            fId.SetType(BoFieldTypes.db_Numeric);
            hederTableFields.Add(fId);
            IUDOField fName = new UDOTableField();
            fName.SetName("Name");
            fName.SetDescription("Variable Name");
            fName.SetType(BoFieldTypes.db_Alpha);
            // Every free-text alpha field uses the same edit size of 254.
            fName.SetEditSize(254);
            hederTableFields.Add(fName);
            IUDOField fDescription = new UDOTableField();
            fDescription.SetName("Description");
            fDescription.SetDescription("Variable Description");
            fDescription.SetType(BoFieldTypes.db_Alpha);
            fDescription.SetEditSize(254);
            hederTableFields.Add(fDescription);
            IUDOField fGs1Code = new UDOTableField();
            fGs1Code.SetName("GS1Code");
            fGs1Code.SetDescription("Variable GS1Code");
            fGs1Code.SetType(BoFieldTypes.db_Alpha);
            fGs1Code.SetEditSize(254);
            hederTableFields.Add(fGs1Code);
            IUDOField fGs1Name = new UDOTableField();
            fGs1Name.SetName("GS1Name");
            fGs1Name.SetDescription("Variable GS1Name");
            fGs1Name.SetType(BoFieldTypes.db_Alpha);
            fGs1Name.SetEditSize(254);
            hederTableFields.Add(fGs1Name);
            IUDOField fIsGlobalOutput = new UDOTableField();
            fIsGlobalOutput.SetName("IsGlobalOutput");
            fIsGlobalOutput.SetDescription("Is Global Output");
            fIsGlobalOutput.SetType(BoFieldTypes.db_Numeric);
            // An edit size of 1 limits the numeric value to a single digit, as it does for
            // PassToOutput.
            fIsGlobalOutput.SetEditSize(1);
            hederTableFields.Add(fIsGlobalOutput);
            IUDOField fPassToOutput = new UDOTableField();
            fPassToOutput.SetName("PassToOutput");
            fPassToOutput.SetDescription("Pass To Output");
            fPassToOutput.SetType(BoFieldTypes.db_Numeric);
            fPassToOutput.SetEditSize(1);
            hederTableFields.Add(fPassToOutput);
            IUDOField fType = new UDOTableField();
            fType.SetName("Type");
            fType.SetDescription("Variable Type");
            fType.SetType(BoFieldTypes.db_Alpha);
            // 16 is exactly the length of "InternalVariable", the longest allowed value:
            // "Internal" (8) plus "Variable" (8).
            fType.SetEditSize(16);
            // Each valid value's stored key and its shown description are the same string.
            fType.ValidValuesMD = new Dictionary<string, string>
            {
                {"Input","Input"}, {"InternalVariable","InternalVariable"}, {"Output","Output"}
            };
            hederTableFields.Add(fType);
            return hederTableFields;
        }
        /// <summary>
        /// Left empty because this object declares no child tables.
        /// </summary>
        protected override void SetChildTables()
        {
            
        }
    }
}
