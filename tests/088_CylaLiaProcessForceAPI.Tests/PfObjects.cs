using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.Core.Connection;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// Installs the ProcessForce objects the jobs use (the wordbook, item details and item revisions, the bill of
    /// materials, the manufacturing order, cost categories and item costing) into the test's company through the DI
    /// API's metadata objects, as an add-on installer does. 088 holds no installer of its @CT_PF_* objects (the
    /// ProcessForce add-on that installs them is not part of the code), so each object is read off its bean in 088: its
    /// UDO code, table and child tables, and a field for each U_ property, typed as the property is. Fields the jobs read
    /// by query only and ProcessForce's settings (@CT_PF_CONFIG) are named here.
    /// </summary>
    internal static class PfObjects
    {
        public static void Install(string token)
        {
            Install(ConnectionHolder.GetCompany(token));
        }

        public static void Install(Company company)
        {
            Install(company, "CylaLia.ProcessForce.API.Documents.Wordbook.Wordbook");
            Install(company, "CylaLia.ProcessForce.API.Documents.ItemDetails.ItemDetails");
            Install(company, "CylaLia.ProcessForce.API.Documents._Item_Details_.ItemDetails.RevisionsHelper.ItemRevisions");
            // the bill of materials keeps its versions in its log table (who changed it last)
            Install(company, "CylaLia.ProcessForce.API.Documents.BillOfMaterials.BillOfMaterial", "CT_PF_ABOM");
            Install(company, "CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder");
            // the manufacturing orders' documents: lines of their own object (CT_PF_MOR5_CODE), read by DocEntry
            Table(company, "CT_PF_MOR5", BoUTBTableType.bott_DocumentLines, Bean("CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrderDocuments"));
            Install(company, "CylaLia.ProcessForce.API.Documents.CostCategory.CostCategory");
            Install(company, "CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.ItemCosting");
            // item costing's rolled costs by warehouse (object CT_PF_ITC4, outside the item costing's own children)
            Table(company, "CT_PF_ITC4", BoUTBTableType.bott_MasterDataLines, Bean("CylaLia.ProcessForce.API.Documents.Costing.ItemCosting.ItemCostingRolledCost"));
            // Fields the bill of materials' path reads by query only (no bean declares them): the item's formulas.
            Fields(company, "@CT_PF_OIDT", BoFieldTypes.db_Memo, "InheritFmla", "YieldFml", "CoPrYFml", "ByPrYFml", "ScrYFml",
                "ItemsFml", "CoPrFml", "ScrapFml", "PhanFml");
            // ProcessForce's fields on the item master data.
            Fields(company, "OITM", BoFieldTypes.db_Alpha, "ILeadTime", "ILeadTimeScope");
            Fields(company, "OITM", BoFieldTypes.db_Float, "MaxOrdrQty");
            Settings(company,
                "RevCode", "code00", "RevName", "Code 00", "AEAddress", "",
                "UpdateQCTestProtocolsItemsProperties", "N", "UseRscBlc", "N",
                // what a manufacturing order reads (sales orders' references are not updated)
                "MrpInSemiCr", "N", "MrpInSemiMx", "N", "SumSemiFG", "N", "DflSchMtd", "B", "TimeZone", "N", "DfltPrty", "100",
                "DURSO", "Y", "SynchDueDate", "N", "ProdOrdSync", "N",
                // the items' default formula: a line's result is its quantity and factor over the header's, scrap added
                "DflMatExpr", "=U_Quantity()*U_Factor()*Items.U_Factor(<sequence>)*Items.U_Quantity(<sequence>)*100/(100-Items.U_ScrapPercentage(<sequence>))");
        }

        /// <summary>
        /// ProcessForce's general settings: the table @CT_PF_CONFIG (no object) with the fields the jobs read and its one
        /// row, as the add-on's installer and general settings leave them.
        /// </summary>
        private static void Settings(Company company, params string[] namesAndValues)
        {
            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            md.TableName = "CT_PF_CONFIG";
            md.TableDescription = "ProcessForce settings";
            md.TableType = BoUTBTableType.bott_NoObject;
            Check(company, md.Add());
            var names = namesAndValues.Where((v, i) => i % 2 == 0).ToArray();
            Fields(company, "@CT_PF_CONFIG", BoFieldTypes.db_Alpha, names);
            var row = company.UserTables.Item("CT_PF_CONFIG");
            row.Code = "1";
            row.Name = "1";
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row.UserFields.Fields.Item("U_" + namesAndValues[i]).Value = namesAndValues[i + 1];
            Check(company, row.Add());
        }

        internal static void Fields(Company company, string table, BoFieldTypes type, params string[] names)
        {
            foreach (var name in names)
            {
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = table;
                field.Name = name;
                field.Description = name;
                field.Type = type;
                field.EditSize = type == BoFieldTypes.db_Alpha ? 254 : 0;
                if (type == BoFieldTypes.db_Float)
                    field.SubType = BoFldSubTypes.st_Quantity;
                Check(company, field.Add());
            }
        }

        /// <summary>
        /// A bean's header table, its child tables (ChildDictionary: table, Childs key) and the UDO over them (with its
        /// log table, if named).
        /// </summary>
        internal static void Install(Company company, string beanTypeName, string logTable = null)
        {
            var beanType = Bean(beanTypeName);
            var bean = Activator.CreateInstance(beanType, true);
            var table = (string)beanType.GetField("TableName").GetValue(bean);
            var childTables = (beanType.GetField("ChildDictionary").GetValue(bean) as IDictionary<string, string>) ?? new Dictionary<string, string>();
            var childs = (IDictionary)beanType.GetField("Childs").GetValue(bean);

            // a document (DocEntry) or master data (Code)
            var kind = beanType.GetField("DocumentType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(bean)?.ToString();
            // a user table of no object (the bean numbers its rows itself): no UDO over it
            if (kind == "NoObject")
            {
                Table(company, table, BoUTBTableType.bott_NoObject, beanType);
                return;
            }
            bool document = kind == "Document";
            Table(company, table, document ? BoUTBTableType.bott_Document : BoUTBTableType.bott_MasterData, beanType);
            foreach (var child in childTables)
                Table(company, child.Key, document ? BoUTBTableType.bott_DocumentLines : BoUTBTableType.bott_MasterDataLines, childs[child.Value].GetType());

            var udo = (UserObjectsMD)company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            udo.Code = (string)beanType.GetField("UDOCode").GetValue(bean);
            udo.Name = table;
            udo.TableName = table;
            udo.ObjectType = document ? BoUDOObjType.boud_Document : BoUDOObjType.boud_MasterData;
            udo.CanDelete = BoYesNoEnum.tYES;
            udo.CanFind = BoYesNoEnum.tYES;
            if (logTable != null)
            {
                udo.CanLog = BoYesNoEnum.tYES;
                udo.LogTableName = logTable;
            }
            foreach (var child in childTables.Keys)
            {
                udo.ChildTables.TableName = child;
                udo.ChildTables.Add();
            }
            Check(company, udo.Add());
        }

        private static Type Bean(string name) => typeof(IProcessForceCompany).Assembly.GetType(name, true);

        /// <summary>The table and a field for each U_ property of its bean, typed as the property (or its UDF attribute) is.</summary>
        private static void Table(Company company, string table, BoUTBTableType type, Type beanType)
        {
            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            md.TableName = table;
            md.TableDescription = table;
            md.TableType = type;
            Check(company, md.Add());
            foreach (var property in beanType.GetProperties().Where(p => p.Name.StartsWith("U_", StringComparison.Ordinal)).GroupBy(p => p.Name).Select(g => g.First()))
            {
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@" + table;
                field.Name = property.Name.Substring(2);
                field.Description = field.Name;
                // 088's UDF attribute (internal to it): the field's SAP type and subtype
                var udf = property.GetCustomAttributes(true).FirstOrDefault(a => a.GetType().Name == "UDFAttribute");
                // Core's TimeType (a time of day, HHMM) and TimeSpanType (a duration in seconds)
                var time = property.GetCustomAttributes(true).Any(a => a.GetType().Name == "TimeType");
                var kind = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                field.Type = udf != null ? (BoFieldTypes)udf.GetType().GetProperty("FieldType").GetValue(udf)
                    : property.GetCustomAttributes(true).Any(a => a.GetType().Name == "TimeSpanType") ? BoFieldTypes.db_Numeric
                    : kind == typeof(double) || kind == typeof(decimal) ? BoFieldTypes.db_Float
                    : kind == typeof(int) ? BoFieldTypes.db_Numeric
                    : kind == typeof(DateTime) ? BoFieldTypes.db_Date
                    : BoFieldTypes.db_Alpha;
                if (field.Type == BoFieldTypes.db_Float)
                    field.SubType = udf != null ? (BoFldSubTypes)udf.GetType().GetProperty("SubType").GetValue(udf) : BoFldSubTypes.st_Quantity;
                else if (time && udf == null)
                    field.SubType = BoFldSubTypes.st_Time;
                field.EditSize = field.Type == BoFieldTypes.db_Numeric ? 11 : field.Type == BoFieldTypes.db_Alpha ? 254 : 0;
                Check(company, field.Add());
            }
        }

        private static void Check(Company company, int result)
        {
            if (result != 0)
                throw new InvalidOperationException(company.GetLastErrorDescription());
        }
    }
}
