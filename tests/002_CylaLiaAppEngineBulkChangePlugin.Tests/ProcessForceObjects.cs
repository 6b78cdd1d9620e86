using System;
using System.Collections.Generic;
using System.Linq;
using SAPbobsCOM;

namespace CylaLia.AppEngine.BulkChangePlugin.Tests
{
    /// <summary>
    /// Installs into the test's company, through the DI API's metadata objects as an add-on installer does, the
    /// ProcessForce table the plug-in's setup adds its fields to: the bills of materials' @CT_PF_OBOM. 088 holds no
    /// installer of its @CT_PF_* objects, so the table is read off its bean in 088: its name and a field for each U_
    /// property.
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
            foreach (var property in bean.GetProperties().Where(p => p.Name.StartsWith("U_", StringComparison.Ordinal))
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
