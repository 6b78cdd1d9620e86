using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.ProcessForce.API;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.AppEngine.Plugin.Tests
{
    /// <summary>
    /// Installs a ProcessForce object in the test's company through the DI API's metadata objects, as an add-on
    /// installer does (ProcessForce's installer is not in the repository): read off its bean in 088, its UDO code,
    /// table and child tables, and a field for each U_ property typed as the property is (088's UDF attribute, or a
    /// time where the property carries Core's TimeType).
    /// </summary>
    internal static class PfObjects
    {
        /// <summary>The object of a bean, by its name under CylaLia.ProcessForce.API (as Documents.Team.Team); once.</summary>
        public static void Install(Company company, string bean)
        {
            var beanType = typeof(IProcessForceCompany).Assembly.GetType("CylaLia.ProcessForce.API." + bean, true);
            var instance = Activator.CreateInstance(beanType, true);
            var table = (string)beanType.GetField("TableName").GetValue(instance);
            if (((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey(table)) return;
            var childTables = (beanType.GetField("ChildDictionary").GetValue(instance) as IDictionary<string, string>) ?? new Dictionary<string, string>();
            var childs = (IDictionary)beanType.GetField("Childs").GetValue(instance);

            // a document (DocEntry) or master data (Code)
            bool document = beanType.GetField("DocumentType", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(instance)?.ToString() == "Document";
            Table(company, table, document ? BoUTBTableType.bott_Document : BoUTBTableType.bott_MasterData, beanType);
            foreach (var child in childTables)
                Table(company, child.Key, document ? BoUTBTableType.bott_DocumentLines : BoUTBTableType.bott_MasterDataLines, childs[child.Value].GetType());

            var udo = (UserObjectsMD)company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            udo.Code = (string)beanType.GetField("UDOCode").GetValue(instance);
            udo.Name = table;
            udo.TableName = table;
            udo.ObjectType = document ? BoUDOObjType.boud_Document : BoUDOObjType.boud_MasterData;
            udo.CanDelete = BoYesNoEnum.tYES;
            udo.CanFind = BoYesNoEnum.tYES;
            foreach (var child in childTables.Keys)
            {
                udo.ChildTables.TableName = child;
                udo.ChildTables.Add();
            }
            Check(company, udo.Add());
        }

        /// <summary>
        /// ProcessForce's general settings: the table @CT_PF_CONFIG (no object) with the fields named and its one row,
        /// as the add-on's installer and general settings leave them; once.
        /// </summary>
        public static void Settings(Company company, params string[] namesAndValues)
        {
            if (((UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables)).GetByKey("CT_PF_CONFIG")) return;
            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            md.TableName = "CT_PF_CONFIG";
            md.TableDescription = "ProcessForce settings";
            md.TableType = BoUTBTableType.bott_NoObject;
            Check(company, md.Add());
            for (int i = 0; i < namesAndValues.Length; i += 2)
            {
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@CT_PF_CONFIG";
                field.Name = namesAndValues[i];
                field.Description = namesAndValues[i];
                field.Type = BoFieldTypes.db_Alpha;
                field.EditSize = 254;
                Check(company, field.Add());
            }
            var row = company.UserTables.Item("CT_PF_CONFIG");
            row.Code = "1";
            row.Name = "1";
            for (int i = 0; i < namesAndValues.Length; i += 2)
                row.UserFields.Fields.Item("U_" + namesAndValues[i]).Value = namesAndValues[i + 1];
            Check(company, row.Add());
        }

        private static void Table(Company company, string table, BoUTBTableType type, Type beanType)
        {
            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            md.TableName = table;
            md.TableDescription = table;
            md.TableType = type;
            Check(company, md.Add());
            var interfaces = beanType.GetInterfaces();
            foreach (var property in beanType.GetProperties().Where(p => p.Name.StartsWith("U_", StringComparison.Ordinal)).GroupBy(p => p.Name).Select(g => g.First()))
            {
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@" + table;
                field.Name = property.Name.Substring(2);
                field.Description = field.Name;
                var attributes = property.GetCustomAttributes(true)
                    .Concat(interfaces.Select(i => i.GetProperty(property.Name)).Where(p => p != null).SelectMany(p => p.GetCustomAttributes(true))).ToList();
                // 088's UDF attribute (internal to it): the field's SAP type and subtype
                var udf = attributes.FirstOrDefault(a => a.GetType().Name == "UDFAttribute");
                var time = attributes.Any(a => a.GetType().Name == "TimeType");
                var kind = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                field.Type = udf != null ? (BoFieldTypes)udf.GetType().GetProperty("FieldType").GetValue(udf)
                    : kind == typeof(double) || kind == typeof(decimal) ? BoFieldTypes.db_Float
                    : kind == typeof(int) ? BoFieldTypes.db_Numeric
                    : kind == typeof(DateTime) ? BoFieldTypes.db_Date
                    : BoFieldTypes.db_Alpha;
                if (field.Type == BoFieldTypes.db_Float)
                    field.SubType = udf != null ? (BoFldSubTypes)udf.GetType().GetProperty("SubType").GetValue(udf) : BoFldSubTypes.st_Quantity;
                if (field.Type == BoFieldTypes.db_Date && time)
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
