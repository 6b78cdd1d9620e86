using System;
using System.Linq;
using CylaLia.Core.Connection;
using SAPbobsCOM;

namespace CylaLia.ProcessForce.API.Tests
{
    /// <summary>
    /// Installs the ProcessForce object the jobs use, the wordbook (a licensed master-data object), into the test's
    /// company through the DI API's metadata objects, as an add-on installer does. 088 holds no installer of its
    /// @CT_PF_* objects (the ProcessForce add-on that installs them is not part of the code), so the object is read
    /// off its bean in 088: its UDO code and table, and a text field for each of its U_ properties.
    /// </summary>
    internal static class PfObjects
    {
        public static void Install(string token)
        {
            var company = ConnectionHolder.GetCompany(token);
            var beanType = typeof(IProcessForceCompany).Assembly.GetType("CylaLia.ProcessForce.API.Documents.Wordbook.Wordbook", true);
            var bean = Activator.CreateInstance(beanType, true);
            var table = (string)beanType.GetField("TableName").GetValue(bean);

            var md = (UserTablesMD)company.GetBusinessObject(BoObjectTypes.oUserTables);
            md.TableName = table;
            md.TableDescription = table;
            md.TableType = BoUTBTableType.bott_MasterData;
            Check(company, md.Add());
            foreach (var name in beanType.GetProperties().Select(p => p.Name).Where(n => n.StartsWith("U_", StringComparison.Ordinal)).Distinct())
            {
                var field = (UserFieldsMD)company.GetBusinessObject(BoObjectTypes.oUserFields);
                field.TableName = "@" + table;
                field.Name = name.Substring(2);
                field.Description = field.Name;
                field.Type = BoFieldTypes.db_Alpha;
                field.EditSize = 254;
                Check(company, field.Add());
            }

            var udo = (UserObjectsMD)company.GetBusinessObject(BoObjectTypes.oUserObjectsMD);
            udo.Code = (string)beanType.GetField("UDOCode").GetValue(bean);
            udo.Name = table;
            udo.TableName = table;
            udo.ObjectType = BoUDOObjType.boud_MasterData;
            udo.CanDelete = BoYesNoEnum.tYES;
            udo.CanFind = BoYesNoEnum.tYES;
            Check(company, udo.Add());
        }

        private static void Check(Company company, int result)
        {
            if (result != 0)
                throw new InvalidOperationException(company.GetLastErrorDescription());
        }
    }
}
