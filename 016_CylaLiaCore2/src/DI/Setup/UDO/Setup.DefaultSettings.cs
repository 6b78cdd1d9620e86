/*
 * Makes sure a single configuration record with code 1 exists in the CT_PF_Config general service,
 * and writes default values into it. SetPFDefaultSettings first calls PFConfigurationExists, which
 * looks up that one row through QueryManager. It then either builds a new record seeded with
 * U_DbVer 0 or loads the existing one, passes it through the default setters, and adds or updates
 * it. CreateConfigurationEntry adds the seeded record on its own and releases each COM object it
 * obtained.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Core2.Connection;
using CylaLia.Core2.DI.Database;
using CylaLia.Core2.DI.Tools;
using PostSharp.Patterns.Diagnostics;
using System;

namespace CylaLia.Core2.DI.Setup.UDO
{
    public partial class Setup
    {
        private void CleanMemory()
        {
        }

        public static void SetPFDefaultSettings(string Token)
        {
            // True when no row with code 1 was found. The same flag later chooses Add or Update,
            // so an existing record is updated rather than added again.
            bool statusFlag = !PFConfigurationExists(Token);
            var company = ConnectionHolder.GetCompany(Token).GetCompanyService();
            GeneralData generalData = null;
            var tablesService = company.GetGeneralService(@"CT_PF_Config");

            if (statusFlag)
            {
                generalData = tablesService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData) as GeneralData;
                generalData.SetProperty(@"Code", @"1");
                // U_DbVer is seeded with 0 only for a new record; a loaded record keeps its stored
                // value.
                generalData.SetProperty(@"U_DbVer", @"0");
            }
            else
            {
                var filter = tablesService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
                filter.SetProperty(@"Code", @"1");
                generalData = tablesService.GetByParams(filter);
            }

            // The setters run on new and loaded records alike, so U_DfltProd and U_ProdOrdSync are
            // reset to N on every call.
            SetDefaultFormulas(ref generalData);
            SetDefaultProduction(ref generalData);
            SetDefaultProductionOrderSynchronization(ref generalData);

            if (statusFlag)
            {
                tablesService.Add(generalData);
            }
            else
            {
                tablesService.Update(generalData);
            }
        }

        private static bool PFConfigurationExists(string Token)
        {
            var name = @"CT_PF_CONFIG";
            string code = @"1";
            bool result;

            try
            {
                var queryManager = new QueryManager();
                // The @ prefix forms the user table name, and the query selects Code where Code
                // equals the value passed to ExecuteSimpleParameters.
                queryManager.SimpleTableName = @"@" + name;
                queryManager.SetSimpleWhereFields("Code");
                queryManager.SetSimpleResultFields("Code");
                var sqlResult = queryManager.ExecuteSimpleParameters(Token, code);
                // Any returned row counts as existing; the record set is released on both
                // branches.
                if (sqlResult.RecordCount == 0)
                {
                    queryManager.RecordSet.CleanMemory();
                    result = false;
                }
                else
                {
                    queryManager.RecordSet.CleanMemory();
                    result = true;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            return result;
        }

        private static void CreateConfigurationEntry(string Token)
        {
            var company = ConnectionHolder.GetCompany(Token).GetCompanyService();
            var tablesService = company.GetGeneralService(@"CT_PF_Config");
            var generalData = tablesService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData) as GeneralData;

            try
            {
                generalData.SetProperty(@"Code", @"1");
                generalData.SetProperty(@"U_DbVer", @"0");

                var addResult = tablesService.Add(generalData);
                // The object returned by Add is released at once because nothing reads it.
                Memory.ReleaseComObject(addResult);
            }
            finally
            {
                // These releases run even when Add throws.
                Memory.ReleaseComObject(generalData);
                Memory.ReleaseComObject(tablesService);
                Memory.ReleaseComObject(company);
            }
        }

        private static void SetDefaultProductionOrderSynchronization(ref GeneralData generalData)
        {
            generalData.SetProperty(@"U_ProdOrdSync", @"N");
        }

        public static void SetDefaultProduction(ref GeneralData generalData)
        {
            generalData.SetProperty(@"U_DfltProd", @"N");
        }
    }
}
