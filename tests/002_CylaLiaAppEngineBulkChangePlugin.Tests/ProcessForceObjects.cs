using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;

namespace CylaLia.AppEngine.BulkChangePlugin.Tests
{
    /// <summary>
    /// Installs into the test's company, through the DI API's metadata objects as an add-on installer does, the
    /// ProcessForce objects the plug-in works on: the bill of materials (UDO CT_PF_OBOMCode, @CT_PF_OBOM, its line
    /// tables, its log @CT_PF_ABOM) and the manufacturing orders' table @CT_PF_OMOR. 088 holds no installer of its
    /// @CT_PF_* objects, so each is read off its bean in 088: its UDO code and tables, and a field for each U_ property.
    /// </summary>
    internal static class ProcessForceObjects
    {
        public static void Install(string server, string companyDB, string userName, string password)
        {
            var company = new Company { Server = server, CompanyDB = companyDB, UserName = userName, Password = password, DbServerType = BoDataServerTypes.dst_HANADB };
            Check(company, company.Connect());
            try
            {
                var pf = typeof(CylaLia.ProcessForce.API.IProcessForceCompany).Assembly;
                var bom = Activator.CreateInstance(pf.GetType("CylaLia.ProcessForce.API.Documents.BillOfMaterials.BillOfMaterial", true), true);
                var table = (string)Field(bom, "TableName");
                Table(company, table, BoUTBTableType.bott_MasterData, bom.GetType());
                var childs = (System.Collections.IDictionary)Field(bom, "Childs");
                var children = ((Dictionary<string, string>)Field(bom, "ChildDictionary")).ToList();
                foreach (var child in children)
                    Table(company, child.Key, BoUTBTableType.bott_MasterDataLines, childs[child.Value].GetType());

                var udo = (UserObjectsMD)company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
                udo.Code = (string)Field(bom, "UDOCode");
                udo.Name = table;
                udo.TableName = table;
                udo.ObjectType = BoUDOObjType.boud_MasterData;
                udo.CanDelete = BoYesNoEnum.tYES;
                udo.CanFind = BoYesNoEnum.tYES;
                udo.CanLog = BoYesNoEnum.tYES;
                udo.LogTableName = "CT_PF_ABOM";
                for (int i = 0; i < children.Count; i++)
                {
                    if (i > 0) udo.ChildTables.Add();
                    udo.ChildTables.SetCurrentLine(i);
                    udo.ChildTables.TableName = children[i].Key;
                    udo.ChildTables.ObjectName = children[i].Key;
                }
                Check(company, udo.Add());

                var mor = Activator.CreateInstance(pf.GetType("CylaLia.ProcessForce.API.Documents.ManufacturingOrder.ManufacturingOrder", true), true);
                Table(company, (string)Field(mor, "TableName"), BoUTBTableType.bott_Document, mor.GetType());
            }
            finally
            {
                company.Disconnect();
            }
        }

        private static object Field(object bean, string name)
        {
            for (var type = bean.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (field != null) return field.GetValue(bean);
            }
            throw new MissingFieldException(bean.GetType().Name, name);
        }

        private static void Table(Company company, string table, BoUTBTableType type, Type bean)
        {
            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            md.TableName = table;
            md.TableDescription = table;
            md.TableType = type;
            Check(company, md.Add());
            foreach (var property in bean.GetProperties().Where(p => p.Name.StartsWith("U_", StringComparison.Ordinal) && p.Name != "U_LineNum")
                         .GroupBy(p => p.Name).Select(g => g.First()))
            {
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@" + table;
                field.Name = property.Name.Substring(2);
                field.Description = field.Name;
                var t = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                if (t == typeof(int)) field.Type = BoFieldTypes.db_Numeric;
                else if (t == typeof(double) || t == typeof(decimal)) { field.Type = BoFieldTypes.db_Float; field.SubType = BoFldSubTypes.st_Quantity; }
                else if (t == typeof(DateTime)) field.Type = BoFieldTypes.db_Date;
                else { field.Type = BoFieldTypes.db_Alpha; field.EditSize = 254; }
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
