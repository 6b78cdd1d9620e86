using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CylaLia.ProcessForce.API;
using SAPbobsCOM;

namespace CylaLia.AppEngine.Host.Tests
{
    /// <summary>
    /// The ProcessForce tables a test company needs, put in by the test through the DI API (ProcessForce's own
    /// setup is not part of the suite): a ProcessForce object's header and child tables with the fields of its
    /// beans and its UDO, and the configuration table @CT_PF_CONFIG.
    /// </summary>
    internal static class ProcessForceTables
    {
        /// <summary>The tables of a ProcessForce object, by its bean's name in 088 (as Documents.Wordbook.Wordbook).</summary>
        public static void Install(Company company, string bean)
        {
            var beanType = typeof(IProcessForceCompany).Assembly.GetType("CylaLia.ProcessForce.API." + bean, true);
            Install(company, beanType, Activator.CreateInstance(beanType, true));
        }

        private static void Install(Company company, Type beanType, object bean)
        {
            var table = (string)beanType.GetField("TableName").GetValue(bean);
            // A master-data object declares its key Code; a document is keyed by DocEntry.
            var document = !beanType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Any(p => p.Name == "Code");
            if (Exists(company, table)) return;

            Table(company, table, document ? BoUTBTableType.bott_Document : BoUTBTableType.bott_MasterData, Fields(beanType));
            var udo = (UserObjectsMD)company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            udo.Code = (string)beanType.GetField("UDOCode").GetValue(bean);
            udo.Name = table;
            udo.TableName = table;
            udo.ObjectType = document ? BoUDOObjType.boud_Document : BoUDOObjType.boud_MasterData;
            udo.CanDelete = BoYesNoEnum.tYES;
            udo.CanFind = BoYesNoEnum.tYES;
            var children = (Dictionary<string, string>)beanType.GetField("ChildDictionary").GetValue(bean);
            var childs = (System.Collections.IDictionary)beanType.GetField("Childs").GetValue(bean);
            foreach (var child in children ?? new Dictionary<string, string>())
            {
                Table(company, child.Key, document ? BoUTBTableType.bott_DocumentLines : BoUTBTableType.bott_MasterDataLines,
                    Fields(childs[child.Value].GetType()));
                udo.ChildTables.TableName = child.Key;
                udo.ChildTables.Add();
            }
            Check(company, udo.Add());
        }

        /// <summary>A user table with the given fields (name, type, edit size, subtype).</summary>
        public static void Table(Company company, string table, BoUTBTableType type, IEnumerable<Tuple<string, BoFieldTypes, int, BoFldSubTypes>> fields)
        {
            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            md.TableName = table;
            md.TableDescription = table;
            md.TableType = type;
            Check(company, md.Add());
            foreach (var f in fields)
            {
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@" + table;
                field.Name = f.Item1;
                field.Description = f.Item1;
                field.Type = f.Item2;
                if (f.Item2 == BoFieldTypes.db_Float) field.SubType = BoFldSubTypes.st_Quantity;
                if (f.Item4 != BoFldSubTypes.st_None) field.SubType = f.Item4;
                // ProcessForce keeps a time of day (U_StartTime, U_EndTime …) as SAP's time field (HHMM).
                if (f.Item2 == BoFieldTypes.db_Date && f.Item1.EndsWith("Time", StringComparison.Ordinal)) field.SubType = BoFldSubTypes.st_Time;
                if (f.Item3 > 0) field.EditSize = f.Item3;
                Check(company, field.Add());
            }
        }

        public static Tuple<string, BoFieldTypes, int, BoFldSubTypes> Field(string name, BoFieldTypes type = BoFieldTypes.db_Alpha, int size = 254,
            BoFldSubTypes subType = BoFldSubTypes.st_None) =>
            Tuple.Create(name, type, size, subType);

        /// <summary>A field for each U_ property of a bean; a time (Core's TimeType attribute) is a date field of subtype time (HHMM).</summary>
        private static IEnumerable<Tuple<string, BoFieldTypes, int, BoFldSubTypes>> Fields(Type beanType) =>
            beanType.GetProperties().Where(p => p.Name.StartsWith("U_", StringComparison.Ordinal))
                .GroupBy(p => p.Name).Select(g => g.First())
                .Select(p => Field(p.Name.Substring(2), FieldType(p.PropertyType), FieldType(p.PropertyType) == BoFieldTypes.db_Alpha ? 254 : 0,
                    p.GetCustomAttributes(true).Any(a => a.GetType().Name == "TimeType") ? BoFldSubTypes.st_Time : BoFldSubTypes.st_None));

        private static BoFieldTypes FieldType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(int) || type == typeof(long) || type == typeof(short)) return BoFieldTypes.db_Numeric;
            if (type == typeof(double) || type == typeof(decimal) || type == typeof(float)) return BoFieldTypes.db_Float;
            if (type == typeof(DateTime)) return BoFieldTypes.db_Date;
            return BoFieldTypes.db_Alpha;
        }

        private static bool Exists(Company company, string table)
        {
            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            return md.GetByKey(table);
        }

        private static void Check(Company company, int result)
        {
            if (result != 0)
                throw new InvalidOperationException(company.GetLastErrorDescription());
        }
    }
}
