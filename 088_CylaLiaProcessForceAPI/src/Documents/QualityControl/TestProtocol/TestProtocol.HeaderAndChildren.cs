using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CylaLia.Core.DI.Attributes;
using CylaLia.Core.DI.Database;
using CylaLia.ProcessForce.API.Core;
using CylaLia.ProcessForce.API.Core.Factory;
using CylaLia.ProcessForce.API.Core.Structures;
using CylaLia.ProcessForce.API.Documents.BusinessPartnerRelations;
using CylaLia.ProcessForce.API.Documents.ItemDetails;
using CylaLia.ProcessForce.API.Enumerators;
using CylaLia.ProcessForce.API.Queries.QualityControl;

namespace CylaLia.ProcessForce.API.Documents.QualityControl.TestProtocol
{
    /// <summary>
    /// The header fields, child collections and display lookups of the test protocol.
    /// </summary>
    [RequireLicence(RequiredLicenceType.QualityControl)]
    internal partial class TestProtocol : UDOBean, ITestProtocol
    {
        /// <summary>
        /// Set while the protocol itself rewrites its property lines, so that the lines do not copy
        /// the business partner relations of the property master again.
        /// </summary>
        public bool ChangedFromUdo = false;

        public TestProtocol()
        {
            NewMechanism = true;
            DocumentType = UDOTypes.MasterData;
            UDOCode = "CT_PF_TestPrcl";
            TableName = "CT_PF_OTCL";

            // Every typed child property below looks up its key in Childs; ChildDictionary maps the
            // child tables CT_PF_TCL2 … CT_PF_TCL10 to those keys.
            Childs = new Dictionary<string, ChildBeans>();
            // Each key must be added here once. The typed properties below index Childs with it
            // and throw KeyNotFoundException for a missing key.
            Childs.Add(TestProtocolConstants.Properties, new TestProtocolProperties(true, this));
            Childs.Add(TestProtocolConstants.Resources, new TestProtocolResources(true, this));
            Childs.Add(TestProtocolConstants.Items, new TestProtocolItems(true, this));
            Childs.Add(TestProtocolConstants.Attachments, new TestProtocolAttachments(true, this));
            Childs.Add(TestProtocolConstants.ItemProperties, new TestProtocolItemProperties(true, this));
            // Both relation collections are of the same class, so they need separate instances
            // under separate keys. One shared instance would hold the relations of test properties
            // and of item properties together.
            Childs.Add(TestProtocolConstants.PropertiesBusinessPartnerRelations, new BusinessPartnerRelationsThirdLevel(true, this));
            Childs.Add(TestProtocolConstants.ItemPropertiesBusinessPartnerRelations, new BusinessPartnerRelationsThirdLevel(true, this));
            Childs.Add(TestProtocolConstants.FrequencyRules, new TestProtocolFrequencyRules(true, this));
            Childs.Add(TestProtocolConstants.QualityPlans, new TestProtocolQualityPlans(true, this));

            // The keys are child table names; every value must be a key already added to Childs.
            ChildDictionary = new Dictionary<string, string>();
            ChildDictionary.Add("CT_PF_TCL2", TestProtocolConstants.Properties);
            ChildDictionary.Add("CT_PF_TCL3", TestProtocolConstants.Resources);
            ChildDictionary.Add("CT_PF_TCL4", TestProtocolConstants.Items);
            ChildDictionary.Add("CT_PF_TCL5", TestProtocolConstants.Attachments);
            ChildDictionary.Add("CT_PF_TCL6", TestProtocolConstants.ItemProperties);
            ChildDictionary.Add("CT_PF_TCL7", TestProtocolConstants.PropertiesBusinessPartnerRelations);
            ChildDictionary.Add("CT_PF_TCL8", TestProtocolConstants.ItemPropertiesBusinessPartnerRelations);
            ChildDictionary.Add("CT_PF_TCL9", TestProtocolConstants.FrequencyRules);
            ChildDictionary.Add("CT_PF_TCL10", TestProtocolConstants.QualityPlans);

            // The display values filled in FillAllUserDataSource.
            UDSDeclaration.Add(new UDSDeclaration("DS_GroupTableCode", "GrpTCDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_GroupName", "GrpNamDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ItemName", "ItmNamDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_ItemUnitOfMeasure", "ItmUoMDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_RevisionName", "RevNamDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_WarehouseName", "WhsNamDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TestProtocolTemplateTableCode", "TmplTCDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TestProtocolTemplateName", "TmplNamDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_UsedCount", "UsdCntDs", typeof(string)));
            UDSDeclaration.Add(new UDSDeclaration("DS_TransactionOperationTableCode", "TrOprTCDs", typeof(string)));
        }

        /// <summary>
        /// The user-entered protocol code is required. Code and Name are then both set to a key
        /// generated for CT_PF_OTCL.
        /// </summary>
        protected override bool BeforeAdd()
        {
            if (string.IsNullOrEmpty(U_TestPrclCode))
                throw new UDOException("The code value for a test protocol must be defined.", UDOCode);
            // Code and Name both get the generated key, as for the other master data objects.
            string code = new CylaLia.Core.DI.Tools.CodeGenerator(TableName).GenerateCode(Token);
            // An empty generated code stops the add before Code and Name are written.
            if (string.IsNullOrEmpty(code))
                throw new UDOException("The code value could not be generated.", UDOCode);
            // Code and Name are overwritten on every add, so a value set on them beforehand is
            // lost.
            FieldDictionary[nameof(Code)].Value = code;
            FieldDictionary[nameof(Name)].Value = code;
            return base.BeforeAdd();
        }

        #region System fields

        /// <summary>
        /// Code holds the generated key from BeforeAdd, not the user-entered U_TestPrclCode.
        /// </summary>
        public string Code { get => FieldDictionary[nameof(Code)].Value; set => FieldDictionary[nameof(Code)].Value = value; }

        public string Name { get => FieldDictionary[nameof(Name)].Value; set => FieldDictionary[nameof(Name)].Value = value; }

        public int DocEntry => FieldDictionary[nameof(DocEntry)].Value;

        public string Canceled => FieldDictionary[nameof(Canceled)].Value;

        public string Object => FieldDictionary[nameof(Object)].Value;

        public int LogInst => FieldDictionary[nameof(LogInst)].Value;

        public int UserSign => FieldDictionary[nameof(UserSign)].Value;

        public string Transfered => FieldDictionary[nameof(Transfered)].Value;

        public DateTime CreateDate => FieldDictionary[nameof(CreateDate)].Value;

        [TimeType]
        public DateTime CreateTime => FieldDictionary[nameof(CreateTime)].Value;

        public DateTime UpdateDate => FieldDictionary[nameof(UpdateDate)].Value;

        [TimeType]
        public DateTime UpdateTime => FieldDictionary[nameof(UpdateTime)].Value;

        public string DataSource => FieldDictionary[nameof(DataSource)].Value;

        #endregion

        #region User fields

        public string U_TestPrclCode { get => FieldDictionary[nameof(U_TestPrclCode)].Value; set => FieldDictionary[nameof(U_TestPrclCode)].Value = value; }

        public string U_TestPrclName { get => FieldDictionary[nameof(U_TestPrclName)].Value; set => FieldDictionary[nameof(U_TestPrclName)].Value = value; }

        public string U_GrpCode { get => FieldDictionary[nameof(U_GrpCode)].Value; set => FieldDictionary[nameof(U_GrpCode)].Value = value; }

        public string U_ItemCode { get => FieldDictionary[nameof(U_ItemCode)].Value; set => FieldDictionary[nameof(U_ItemCode)].Value = value; }

        public string U_RevCode { get => FieldDictionary[nameof(U_RevCode)].Value; set => FieldDictionary[nameof(U_RevCode)].Value = value; }

        public string U_TemplateCode { get => FieldDictionary[nameof(U_TemplateCode)].Value; set => FieldDictionary[nameof(U_TemplateCode)].Value = value; }

        public string U_Project { get => FieldDictionary[nameof(U_Project)].Value; set => FieldDictionary[nameof(U_Project)].Value = value; }

        public double U_FrqQuantity { get => FieldDictionary[nameof(U_FrqQuantity)].Value; set => FieldDictionary[nameof(U_FrqQuantity)].Value = value; }

        public string U_FrqPercentage { get => FieldDictionary[nameof(U_FrqPercentage)].Value; set => FieldDictionary[nameof(U_FrqPercentage)].Value = value; }

        public string U_FrqUoM { get => FieldDictionary[nameof(U_FrqUoM)].Value; set => FieldDictionary[nameof(U_FrqUoM)].Value = value; }

        public string U_FrqRemarks { get => FieldDictionary[nameof(U_FrqRemarks)].Value; set => FieldDictionary[nameof(U_FrqRemarks)].Value = value; }

        public string U_FrqTimeBtwnTests { get => FieldDictionary[nameof(U_FrqTimeBtwnTests)].Value; set => FieldDictionary[nameof(U_FrqTimeBtwnTests)].Value = value; }

        public int U_FrqAfterNoBatch { get => FieldDictionary[nameof(U_FrqAfterNoBatch)].Value; set => FieldDictionary[nameof(U_FrqAfterNoBatch)].Value = value; }

        public string U_FrqRecInspDate { get => FieldDictionary[nameof(U_FrqRecInspDate)].Value; set => FieldDictionary[nameof(U_FrqRecInspDate)].Value = value; }

        public DateTime U_FrqSpecDate { get => FieldDictionary[nameof(U_FrqSpecDate)].Value; set => FieldDictionary[nameof(U_FrqSpecDate)].Value = value; }

        public DateTime U_FrqLastTestDate { get => FieldDictionary[nameof(U_FrqLastTestDate)].Value; set => FieldDictionary[nameof(U_FrqLastTestDate)].Value = value; }

        public DateTime U_FrqNextTestDate { get => FieldDictionary[nameof(U_FrqNextTestDate)].Value; set => FieldDictionary[nameof(U_FrqNextTestDate)].Value = value; }

        /// <summary>
        /// Stored as "Y" or "N": the enum value 1 maps to "Y", 2 to "N", and the default is No. The
        /// same mapping holds for the other Y/N fields below.
        /// </summary>
        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_TrsMnfPickRcpt { get => FieldDictionary[nameof(U_TrsMnfPickRcpt)].Value; set => FieldDictionary[nameof(U_TrsMnfPickRcpt)].Value = value; }

        public string U_TrsMnfPickRcptBp { get => FieldDictionary[nameof(U_TrsMnfPickRcptBp)].Value; set => FieldDictionary[nameof(U_TrsMnfPickRcptBp)].Value = value; }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_TrsMnfPickRcptEmptyBpNot4All { get => FieldDictionary[nameof(U_TrsMnfPickRcptEmptyBpNot4All)].Value; set => FieldDictionary[nameof(U_TrsMnfPickRcptEmptyBpNot4All)].Value = value; }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_TrsMnfGdsRcpt { get => FieldDictionary[nameof(U_TrsMnfGdsRcpt)].Value; set => FieldDictionary[nameof(U_TrsMnfGdsRcpt)].Value = value; }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_TrsMnfOrder { get => FieldDictionary[nameof(U_TrsMnfOrder)].Value; set => FieldDictionary[nameof(U_TrsMnfOrder)].Value = value; }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_TrsLinkSNsBatchesAuto { get => FieldDictionary[nameof(U_TrsLinkSNsBatchesAuto)].Value; set => FieldDictionary[nameof(U_TrsLinkSNsBatchesAuto)].Value = value; }

        public string U_TrsOprCode { get => FieldDictionary[nameof(U_TrsOprCode)].Value; set => FieldDictionary[nameof(U_TrsOprCode)].Value = value; }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_TrsInvBtchReTest { get => FieldDictionary[nameof(U_TrsInvBtchReTest)].Value; set => FieldDictionary[nameof(U_TrsInvBtchReTest)].Value = value; }

        [DefaultValue(YesNoType.No)]
        [EnumType(new int[] { 1, 2 }, new string[] { "Y", "N" }, 2)]
        public YesNoType U_TrsInvSnReTest { get => FieldDictionary[nameof(U_TrsInvSnReTest)].Value; set => FieldDictionary[nameof(U_TrsInvSnReTest)].Value = value; }

        public string U_Instructions { get => FieldDictionary[nameof(U_Instructions)].Value; set => FieldDictionary[nameof(U_Instructions)].Value = value; }

        #endregion

        #region Display fields

        /// <summary>
        /// Display fields are declared in the constructor through UDSDeclaration and filled for
        /// display only.
        /// </summary>
        public string DS_GroupTableCode { get => FieldDictionary[nameof(DS_GroupTableCode)].Value; set => FieldDictionary[nameof(DS_GroupTableCode)].Value = value; }

        public string DS_GroupName { get => FieldDictionary[nameof(DS_GroupName)].Value; set => FieldDictionary[nameof(DS_GroupName)].Value = value; }

        public string DS_ItemName { get => FieldDictionary[nameof(DS_ItemName)].Value; set => FieldDictionary[nameof(DS_ItemName)].Value = value; }

        public string DS_ItemUnitOfMeasure { get => FieldDictionary[nameof(DS_ItemUnitOfMeasure)].Value; set => FieldDictionary[nameof(DS_ItemUnitOfMeasure)].Value = value; }

        public string DS_RevisionName { get => FieldDictionary[nameof(DS_RevisionName)].Value; set => FieldDictionary[nameof(DS_RevisionName)].Value = value; }

        public string DS_WarehouseName { get => FieldDictionary[nameof(DS_WarehouseName)].Value; set => FieldDictionary[nameof(DS_WarehouseName)].Value = value; }

        public string DS_TestProtocolTemplateTableCode { get => FieldDictionary[nameof(DS_TestProtocolTemplateTableCode)].Value; set => FieldDictionary[nameof(DS_TestProtocolTemplateTableCode)].Value = value; }

        public string DS_TestProtocolTemplateName { get => FieldDictionary[nameof(DS_TestProtocolTemplateName)].Value; set => FieldDictionary[nameof(DS_TestProtocolTemplateName)].Value = value; }

        public string DS_UsedCount { get => FieldDictionary[nameof(DS_UsedCount)].Value; set => FieldDictionary[nameof(DS_UsedCount)].Value = value; }

        public string DS_TransactionOperationTableCode { get => FieldDictionary[nameof(DS_TransactionOperationTableCode)].Value; set => FieldDictionary[nameof(DS_TransactionOperationTableCode)].Value = value; }

        #endregion

        #region Child collections

        /// <summary>
        /// Each getter returns the current child of its collection as the interface type; a child
        /// not of that type gives null.
        /// </summary>
        public ITestProtocolProperties Properties { get => Childs[TestProtocolConstants.Properties].CurrentChild as ITestProtocolProperties; set => Childs[TestProtocolConstants.Properties].CurrentChild = value as ChildBeans; }

        public ITestProtocolResources Resources { get => Childs[TestProtocolConstants.Resources].CurrentChild as ITestProtocolResources; set => Childs[TestProtocolConstants.Resources].CurrentChild = value as ChildBeans; }

        public ITestProtocolItems Items { get => Childs[TestProtocolConstants.Items].CurrentChild as ITestProtocolItems; set => Childs[TestProtocolConstants.Items].CurrentChild = value as ChildBeans; }

        public ITestProtocolFrequencyRules FrequencyRules { get => Childs[TestProtocolConstants.FrequencyRules].CurrentChild as ITestProtocolFrequencyRules; set => Childs[TestProtocolConstants.FrequencyRules].CurrentChild = value as ChildBeans; }

        public ITestProtocolQualityPlans QualityPlans { get => Childs[TestProtocolConstants.QualityPlans].CurrentChild as ITestProtocolQualityPlans; set => Childs[TestProtocolConstants.QualityPlans].CurrentChild = value as ChildBeans; }

        public ITestProtocolAttachments Attachments { get => Childs[TestProtocolConstants.Attachments].CurrentChild as ITestProtocolAttachments; set => Childs[TestProtocolConstants.Attachments].CurrentChild = value as ChildBeans; }

        public ITestProtocolItemProperties ItemProperties { get => Childs[TestProtocolConstants.ItemProperties].CurrentChild as ITestProtocolItemProperties; set => Childs[TestProtocolConstants.ItemProperties].CurrentChild = value as ChildBeans; }

        /// <summary>
        /// Both relation properties share one interface but read different collections, those of
        /// CT_PF_TCL7 and CT_PF_TCL8.
        /// </summary>
        public IBusinessPartnerRelationsThridLevel PropertiesBusinessPartnerRelations { get => Childs[TestProtocolConstants.PropertiesBusinessPartnerRelations].CurrentChild as IBusinessPartnerRelationsThridLevel; set => Childs[TestProtocolConstants.PropertiesBusinessPartnerRelations].CurrentChild = value as ChildBeans; }

        public IBusinessPartnerRelationsThridLevel ItemPropertiesBusinessPartnerRelations { get => Childs[TestProtocolConstants.ItemPropertiesBusinessPartnerRelations].CurrentChild as IBusinessPartnerRelationsThridLevel; set => Childs[TestProtocolConstants.ItemPropertiesBusinessPartnerRelations].CurrentChild = value as ChildBeans; }

        #endregion

        /// <summary>
        /// Replaces the item property lines with the properties of the protocol item's details. Each
        /// new line copies the relations of its item property through the line's own change handler.
        /// </summary>
        public void UpdateItemPropertiesFromItemDetails()
        {
            // Without an item code, or when no item details exist for it, the lines stay as they
            // are.
            if (string.IsNullOrEmpty(U_ItemCode))
                return;
            var itemDetails = UdoFactoryClass.CreateDocument(Token, ObjectTypes.ItemDetails) as IItemDetails;
            if (itemDetails == null || !itemDetails.GetByItemCode(U_ItemCode))
                return;

            // Runs from the last row down so that a deletion only shifts rows already checked.
            // With rows 0 to 3, deleting row 2 moves row 3 down, but row 3 was visited first. Rows
            // without a property code are kept.
            for (int pos = ItemProperties.Count - 1; pos >= 0; pos--)
            {
                ItemProperties.SetCurrentLine(pos);
                if (!string.IsNullOrEmpty(ItemProperties.U_PrpCode))
                    ItemProperties.DelRowAtPos(pos);
            }
            // The list is taken before any line is written. Only properties with a code are
            // copied, so there may be fewer new lines than item details properties.
            foreach (IItemDetailsProperties property in itemDetails.Properties.Where(p => !string.IsNullOrEmpty(p.U_PrpCode)).ToList())
            {
                // Each property is written into the last row and then committed with Add.
                // U_PrpCode goes first, so the fields written after it end with the item details'
                // values whatever the code's change handler fills.
                ItemProperties.SetCurrentLine(ItemProperties.Count - 1);
                ItemProperties.U_PrpCode = property.U_PrpCode;
                ItemProperties.U_Expression = property.U_Expression;
                ItemProperties.U_RangeValueFrom = property.U_RangeValueFrom;
                ItemProperties.U_RangeValueTo = property.U_RangeValueTo;
                // The item details' word code becomes the line's reference code.
                ItemProperties.U_RefCode = property.U_WordCode;
                ItemProperties.U_Remarks = property.U_Remarks;
                ItemProperties.Add();
            }
        }

        /// <summary>
        /// The display values of the property lines, keyed "TP" (test properties) and "IP" (item
        /// properties), then by line number, then by column name. Both kinds are always present.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<string, string>>> GetPropertiesUserDataSources()
        {
            // Both kinds are added up front because FillUserDataSources keeps only rows whose kind
            // is already a key. Callers can then index "TP" and "IP" even when the recordset is
            // empty.
            var result = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>
            {
                { "TP", new Dictionary<int, Dictionary<string, string>>() },
                { "IP", new Dictionary<int, Dictionary<string, string>>() }
            };
            // The recordset is disposed once its values are copied into plain dictionaries.
            using (CTRecordset rs = new QualityControlBaseQueries().GetTestProtocolPropertiesUserDataSources(Token, Code))
                FillUserDataSources(rs, result, "PropertyTableCode", "PropertyName", "ReferenceTableCode", "ReferenceName", "PropertyCreateDate", "PropertyUpdateDate", "UnitOfMeasure");
            return result;
        }

        /// <summary>
        /// The display values of the item lines ("ITM") and resource lines ("RSC"), keyed as in
        /// GetPropertiesUserDataSources.
        /// </summary>
        private Dictionary<string, Dictionary<int, Dictionary<string, string>>> GetItemsAndResourcesUserDataSources()
        {
            // Same rule as in GetPropertiesUserDataSources: only "ITM" and "RSC" rows are kept.
            var result = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>
            {
                { "ITM", new Dictionary<int, Dictionary<string, string>>() },
                { "RSC", new Dictionary<int, Dictionary<string, string>>() }
            };
            using (CTRecordset rs = new QualityControlBaseQueries().GetTestProtocolItemsResourcesUserDataSources(Token, Code))
                FillUserDataSources(rs, result, "Name", "UnitOfMeasure", "CreateDate", "UpdateDate");
            return result;
        }

        /// <summary>
        /// Each row names its kind in "Type" and its line in "LineNum"; rows of other kinds are skipped.
        /// </summary>
        private static void FillUserDataSources(CTRecordset rs, Dictionary<string, Dictionary<int, Dictionary<string, string>>> result, params string[] columns)
        {
            // Reads RecordCount rows from the current position, one MoveNext per row. A null value
            // becomes an empty string, and a later row with the same kind and line number replaces
            // the earlier one.
            for (int i = 0; i < rs.RecordCount; i++)
            {
                string type = rs.Fields.Item("Type").Value.ToString();
                if (result.ContainsKey(type))
                {
                    var values = new Dictionary<string, string>();
                    foreach (string column in columns)
                    {
                        object value = rs.Fields.Item(column).Value;
                        values[column] = value == null ? string.Empty : value.ToString();
                    }
                    // A LineNum that Convert.ToInt32 cannot convert throws and stops the fill.
                    result[type][Convert.ToInt32(rs.Fields.Item("LineNum").Value)] = values;
                }
                // MoveNext sits outside the kind check so a skipped row still advances the
                // recordset. Inside the check, the loop would read the same row over and over.
                rs.MoveNext();
            }
        }

        /// <summary>
        /// Name, type, transaction type and unit type of a counter scheme, as its frequency rule shows
        /// them.
        /// </summary>
        internal class CounterSchemeData
        {
            public string Name { get; set; }
            public string Type { get; set; }
            public string TransactionType { get; set; }
            public string UoMType { get; set; }
        }

        /// <summary>
        /// The counter schemes the frequency rules name, keyed by their code.
        /// </summary>
        private Dictionary<string, CounterSchemeData> GetCounterScheme()
        {
            // Codes are de-duplicated and blanks dropped. With no code, the query is not run and
            // the result is empty.
            var result = new Dictionary<string, CounterSchemeData>();
            var codes = FrequencyRules.Where(r => !string.IsNullOrEmpty(r.U_CounterSchemeCode)).Select(r => r.U_CounterSchemeCode).Distinct().ToList();
            if (codes.Count == 0)
                return result;
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OCTR";
            qm.SetSimpleResultFields("Code", "Name", "U_Type", "U_TransactionType", "U_UoMType");
            qm.SetSimpleWhereFields("Code");
            // Codes not found in @CT_PF_OCTR get no entry, so lookups must allow a missing key.
            using (var rs = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(codes)))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    result[rs.Fields.Item("Code").Value.ToString()] = new CounterSchemeData
                    {
                        Name = rs.Fields.Item("Name").Value.ToString(),
                        Type = rs.Fields.Item("U_Type").Value.ToString(),
                        TransactionType = rs.Fields.Item("U_TransactionType").Value.ToString(),
                        UoMType = rs.Fields.Item("U_UoMType").Value.ToString()
                    };
                    // Each pass advances the recordset once; without it every pass would read the
                    // first row again.
                    rs.MoveNext();
                }
            }
            return result;
        }

        /// <summary>
        /// The names of the quality plans the protocol lists, keyed by their code.
        /// </summary>
        private Dictionary<string, string> GetQualityPlans()
        {
            // Same rules as GetCounterScheme: no codes means no query, and codes not found in
            // @CT_PF_OQPL have no entry.
            var result = new Dictionary<string, string>();
            var codes = QualityPlans.Where(p => !string.IsNullOrEmpty(p.U_QualityPlanCode)).Select(p => p.U_QualityPlanCode).Distinct().ToList();
            if (codes.Count == 0)
                return result;
            var qm = new QueryManager();
            qm.SimpleTableName = "@CT_PF_OQPL";
            qm.SetSimpleResultFields("Code", "Name");
            qm.SetSimpleWhereFields("Code");
            using (var rs = qm.ExecuteSimpleParameters(Token, QueryManager.GenerateSqlInStatment(codes)))
            {
                for (int i = 0; i < rs.RecordCount; i++)
                {
                    result[rs.Fields.Item("Code").Value.ToString()] = rs.Fields.Item("Name").Value.ToString();
                    rs.MoveNext();
                }
            }
            return result;
        }
    }
}
