/*
 * Moves SU records to a target warehouse or bin, records each move on a new transfer document, and
 * reads SU status. TransferLicensePlates finds each plate's record by its SU code, updates its
 * location and adds an OUT/IN line pair per item to one transfer document, which is saved once at
 * the end. The status queries and the record lookup build SQL text around values passed through
 * EscapeSql.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using CylaLia.WebAPI.Model.BusinessItem.Base;
using CylaLia.WebAPI.Tools;
using OpenNETCF.IoC;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CylaLia.WebAPI.LicensePlates
{
    public partial class LicensePlateManager
    {
        public static void TransferLicensePlates(WMSConnection conn, List<LicensePlate> licensePlates, int baseDocEntry, int baseDocType)
        {
            // A null or empty list returns before any service is opened or code generated, so no
            // empty transfer document is created.
            if (licensePlates == null || licensePlates.Count == 0)
            {
                return;
            }
            var cService = conn.Company.GetCompanyService();
            var lpService = cService.GetGeneralService("CT_WMS_OSTU");
            var transferService = cService.GetGeneralService("CT_WMS_OIRG");
            GeneralData transferData = (GeneralData)transferService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            transferData.SetProperty("U_TrgDocEnt", baseDocEntry);
            transferData.SetProperty("U_TrgDocType", baseDocType);
            // One document code is generated per call, so all plates in the list share a single
            // transfer document.
            var document_Code = ((ManagedObjectCollection<object>)RootWorkItem.Items).Get<CodeGenerator>("CT_WMS_OIRG").GenerateCode(conn); ;
            transferData.SetProperty("Code", document_Code);
            GeneralDataCollection oirg1 = transferData.Child("CT_WMS_IRG1");
            foreach (var licensePlate in licensePlates)
            {
                GeneralDataParams finder = (GeneralDataParams)lpService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams);
                // The record's key is found by matching U_Code against the plate's SUCode, then
                // loaded through GetByParams.
                finder.SetProperty("Code", conn.ExecuteScalar<string>(string.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", EscapeSql(Convert.ToString((object)licensePlate["SUCode"])))));
                GeneralData lp = lpService.GetByParams(finder);
                lp.SetProperty("U_WhsCode", licensePlate["ToWhsCode"]);
                // Without a ToBinCode header property the bin code is cleared, and U_BinAbs is
                // left as it was.
                if (licensePlate.Header.Count(p => p.Name.Equals("ToBinCode",StringComparison.InvariantCultureIgnoreCase)) == 0)
                    lp.SetProperty("U_BinCode", "");
                else
                {
                    lp.SetProperty("U_BinCode", licensePlate["ToBinCode"]);
                    lp.SetProperty("U_BinAbs", licensePlate["ToBinAbs"]);
                }
                lpService.Update(lp);
                // The line counter restarts at 1 for each plate, so U_LplLineId is unique only
                // within one plate.
                var lp_line = 1;
                // Only the first child collection is read. Each item adds two lines with the same
                // id, so three items give six lines with ids 1, 1, 2, 2, 3, 3.
                foreach (var child in licensePlate.Childs[0].Properties)
                {
                    //from
                    var oirg1_data = oirg1.Add();
                    oirg1_data.SetProperty("U_ItemCode", child["ItemCode"]);
                    oirg1_data.SetProperty("U_WhsCode", licensePlate["WhsCode"]);
                    oirg1_data.SetProperty("U_LplCode", licensePlate["Code"]);
                    oirg1_data.SetProperty("U_LplLineId", lp_line);
                    oirg1_data.SetProperty("U_Quantity", child["Quantity"]);
                    oirg1_data.SetProperty("U_Direction", "OUT");
                    //to
                    oirg1_data = oirg1.Add();
                    oirg1_data.SetProperty("U_ItemCode", child["ItemCode"]);
                    oirg1_data.SetProperty("U_WhsCode", licensePlate["ToWhsCode"]);
                    oirg1_data.SetProperty("U_LplCode", licensePlate["Code"]);
                    oirg1_data.SetProperty("U_LplLineId", lp_line);
                    oirg1_data.SetProperty("U_Quantity", child["Quantity"]);
                    oirg1_data.SetProperty("U_Direction", "IN");
                    lp_line++;
                }
            }
            // Plate updates are saved one by one above, so if this Add fails they are not undone
            // here.
            transferService.Add(transferData);
            ((IDisposable)cService).Dispose();
        }
        public static bool IsSUAvailbleForOperation(WMSConnection conn, string code, bool allowCR = false)
        {
            // True when any row with this code has status 'O', or also 'CR' when allowCR is set.
            return conn.ExecuteScalar<int>("SELECT COUNT(*) FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'" + EscapeSql(code) + "' AND (\"U_Status\" = 'O' " + ((allowCR) ? "OR \"U_Status\" = 'CR'" : "") + " )") > 0;
        }
        public static string GetSUStatus(WMSConnection conn, string code)
        {
            return conn.ExecuteScalar<string>("SELECT \"U_Status\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'" + EscapeSql(code) + "' ");
        }
        private static string EscapeSql(string value)
        {
            // Doubling single quotes keeps the value inside its N'...' literal; null stays null.
            return value?.Replace("'", "''");
        }
    }
}
