/*
 * Provides costing helpers that create a default cost category through the DI API general service,
 * read item and company settings with QueryManager simple queries, and collect revaluation
 * dimensions for an item. GetRevaluationData calls CheckItemCostManagedByWarehouses to choose
 * between the per-warehouse row in OITW and the item master row in OITM. Each method takes a token
 * that selects the company connection used for the call.
 */
using CylaLia.Core.Connection;
using CylaLia.Core.DI.Database;
using CylaLia.Core.DI.Tools;
using CylaLia.ProcessForce.API.Costing;
using CylaLia.ProcessForce.API.DynamicCosting;
using CylaLia.ProcessForce.API.DynamicCosting.RollOver.Data;
using CylaLia.ProcessForce.API.Scheduling;
using CylaLia.ProcessForce.Scheduling;
using SAPbobsCOM;
using System;
using System.Reflection.Emit;
using System.Runtime.Remoting.Contexts;

namespace CylaLia.ProcessForce.API.Documents.Costing
{
    internal partial class CostingTools
    {
        /// <summary>
        /// Adds a cost category record with only the code "00000001", then loads it back by that
        /// code and fills in cost code "000", a translated default name, and the active and default
        /// flags.
        /// </summary>
        public static void Create000CostCategory(string token)
        {
            SAPbobsCOM.CompanyService oCompanyService = null;
            SAPbobsCOM.GeneralService oGeneralService = null;
            SAPbobsCOM.GeneralData oGeneralData = null;
            SAPbobsCOM.GeneralDataParams oGeneralParams = null;
            try
            {
                oCompanyService = CylaLia.Core.Connection.ConnectionHolder.GetCompany(token).GetCompanyService();
                oGeneralService = oCompanyService.GetGeneralService("CT_PF_CostCategory");
                oGeneralData = oGeneralService.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralData) as SAPbobsCOM.GeneralData;
                oGeneralData.SetProperty("Code", "00000001");
                oGeneralParams = oGeneralService.Add(oGeneralData);
                oGeneralParams = oGeneralService.GetDataInterface(SAPbobsCOM.GeneralServiceDataInterfaces.gsGeneralDataParams) as SAPbobsCOM.GeneralDataParams;
                // The params object is keyed on the same code that was just added, so GetByParams
                // reads the new record.
                oGeneralParams.SetProperty("Code", "00000001");

                oGeneralData = oGeneralService.GetByParams(oGeneralParams);
                oGeneralData.SetProperty("U_CostCode", "000");
                oGeneralData.SetProperty("U_CostName", CylaLia.Core.Translations.Translation.GetTranslatedMessage("CT_PF_CostCategory_DefaultCostName"));
                oGeneralData.SetProperty("U_Active", "Y");
                oGeneralData.SetProperty("U_Default", "Y");
                oGeneralService.Update(oGeneralData);
            }
            finally
            {
                // Runs even when Add, GetByParams or Update throws, so the COM references are
                // released before the exception propagates.
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(oGeneralData);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(oGeneralParams);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(oGeneralService);
                CylaLia.Core.DI.Tools.Memory.ReleaseComObject(oCompanyService);
            }
        }

        public static bool IsPhantom(string token, string itemCode)
        {

            // A null or empty item code returns false without running a query.
            if (string.IsNullOrEmpty(itemCode)) return false;
            QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OITM";
            QM.SetSimpleResultFields("Phantom");
            QM.SetSimpleWhereFields("ItemCode");
            using (CTRecordset recordset = QM.ExecuteSimpleParameters(token, itemCode))
            {
                // An unknown item counts as not phantom, and only an exact "Y" in the Phantom
                // column gives true.
                if (recordset.RecordCount == 0)
                    return false;
                else
                   return recordset.Fields.Item("Phantom").Value == "Y";
            }
        }

        /// <summary>
        /// Reads the company-wide PriceSys setting from OADM. No row, an empty value or "N" gives
        /// false. Any other value, for example "Y", gives true.
        /// </summary>
        public static bool CheckItemCostManagedByWarehouses(String Token)
        {
            CylaLia.Core.DI.Database.QueryManager QM = new QueryManager();
            QM.SimpleTableName = "OADM";
            QM.SetSimpleResultFields("PriceSys");

            using (CTRecordset recordset = QM.ExecuteSimpleParameters(Token))
            {
                if (recordset.RecordCount == 0)
                    return false;

                string priceSys = recordset.Fields.Item("PriceSys").Value;

                if (string.IsNullOrEmpty(priceSys) || priceSys == "N") return false;

                return true;
            }
        }

        /// <summary>
        /// Returns a new ItemToRevaluate in every case. Its fields keep their defaults when no
        /// matching row is found.
        /// </summary>
        internal static ItemToRevaluate GetRevaluationData(string token, string itemCode, string whsCode)
        {
            ItemToRevaluate itemToRevaluate = new ItemToRevaluate();

            QueryManager QM = new QueryManager();
            QM.SetSimpleResultFields("U_OcrCode", "U_OcrCode2", "U_OcrCode3", "U_OcrCode4", "U_OcrCode5", "U_ProjectCode");

            // When this is true, the lookup needs both the item and the warehouse. Otherwise
            // whsCode is not used.
            bool managedByWarehouses = CheckItemCostManagedByWarehouses(token);
            if (managedByWarehouses)
            {
                QM.SimpleTableName = "OITW";
                QM.SetSimpleWhereFields("ItemCode", "WhsCode");
            }
            else
            {
                QM.SimpleTableName = "OITM";
                QM.SetSimpleWhereFields("ItemCode");
            }

            // The number of parameters passed must match the where fields set in the matching
            // branch above: two for OITW, one for OITM.
            using (CTRecordset recordset = managedByWarehouses ? QM.ExecuteSimpleParameters(token, itemCode, whsCode) : QM.ExecuteSimpleParameters(token, itemCode))
            {
                if (recordset.RecordCount == 0)
                    return itemToRevaluate;

                // U_OcrCode maps to distribution rule 1, and U_OcrCode2 through U_OcrCode5 map to
                // rules 2 through 5.
                itemToRevaluate.DistributionRule1 = recordset.Fields.Item("U_OcrCode").Value;
                itemToRevaluate.DistributionRule2 = recordset.Fields.Item("U_OcrCode2").Value;
                itemToRevaluate.DistributionRule3 = recordset.Fields.Item("U_OcrCode3").Value;
                itemToRevaluate.DistributionRule4 = recordset.Fields.Item("U_OcrCode4").Value;
                itemToRevaluate.DistributionRule5 = recordset.Fields.Item("U_OcrCode5").Value;
                itemToRevaluate.ProjectCode = recordset.Fields.Item("U_ProjectCode").Value;
            }

            return itemToRevaluate;
        }
    }
}
