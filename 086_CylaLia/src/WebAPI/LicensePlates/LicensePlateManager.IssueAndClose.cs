/*
 * Marks license plate records in the CT_WMS_OSTU user table with status "C" and, when plates are
 * issued, records their contents in a CT_WMS_OIRG issue register. Both methods open a company
 * service from the connection, look up each record's internal Code by its U_Code with a scalar
 * query, fetch it through the general service and update it. IssueLicensePlates also builds one
 * register header linked to the base document and adds one line per content entry before saving.
 * Each method disposes the company service and then throws if the company reports a positive last
 * error code.
 */
using CylaLia.BaseLayer.DI;
using CylaLia.Connection;
using CylaLia.WebAPI.Model.BusinessItem;
using System.Collections.Generic;
using CylaLia.WebAPI.Tools;
using OpenNETCF.IoC;
using System;

namespace CylaLia.WebAPI.LicensePlates
{
    public partial class LicensePlateManager
    {
        public static void IssueLicensePlates(WMSConnection conn, List<LicensePlate> licensePlates, int baseDocEntry, int baseDocType)
        {
            // An empty list returns before any service is opened, so no register is saved and no
            // code is generated.
            if (licensePlates.Count == 0)
                return;

            var cs = conn.Company.GetCompanyService();
            var bcService = cs.GetGeneralService("CT_WMS_OSTU");
            var docService = cs.GetGeneralService("CT_WMS_OIRG");

            GeneralData issueRegister = (GeneralData)docService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralData);
            issueRegister.SetProperty("U_TrgDocEnt", baseDocEntry);
            issueRegister.SetProperty("U_TrgDocType", baseDocType);
            
            // The code generator is resolved from the RootWorkItem registry by the register's
            // table name.
            string code = RootWorkItem.Items.Get<CodeGenerator>("CT_WMS_OIRG").GenerateCode(conn);
            issueRegister.SetProperty("Code", code);

            var tLines = issueRegister.Child("CT_WMS_IRG1");

            foreach (var item in licensePlates)
            {
                var generalDataParam = bcService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
                // Single quotes are doubled so the plate code stays inside the N'...' literal; for
                // example A'1 becomes A''1.
                string sql = string.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", ((object)item["Code"])?.ToString().Replace("'", "''"));
                object value = conn.ExecuteScalar<string>(sql);
                generalDataParam.SetProperty("Code", value);
                var generalData = bcService.GetByParams(generalDataParam);
                generalData.SetProperty("U_Status", "C");
                bcService.Update(generalData);

                int lineId = 1;
                // Only the first child collection of the plate supplies register lines.
                foreach (var item2 in item.Childs[0].Properties)
                {
                    // issue register - target
                    var target = tLines.Add();
                    target.SetProperty("U_ItemCode", item2["ItemCode"]);
                    target.SetProperty("U_WhsCode", item["WhsCode"]);
                    target.SetProperty("U_LplCode", item["Code"]);
                    target.SetProperty("U_LplLineId", lineId);
                    target.SetProperty("U_Quantity", item2["Quantity"]);
                    target.SetProperty("U_Direction", "OUT");
                    lineId++;
                }
            }

            // saving issuregiseter to database
            docService.Add(issueRegister);

            #region wms issue register


            cs.Dispose();
            // The error is read from the company after disposal, so the message carries the last
            // code and description it reports.
            if (conn.Company.GetLastErrorCode() > 0)
                throw new Exception($"Inventory register saving error with SAP code: {conn.Company.GetLastErrorCode()} and message: {conn.Company.GetLastErrorDescription()}");
            #endregion
        }

        /// <summary>
        /// Applies the same status update as IssueLicensePlates without writing a register.
        /// </summary>
        public static void CloseSU(WMSConnection conn, List<LicensePlate> licensePlates)
        {
            if (licensePlates.Count == 0)
                return;

            var cs = conn.Company.GetCompanyService();
            var bcService = cs.GetGeneralService("CT_WMS_OSTU");

            foreach (var item in licensePlates)
            {
                var generalDataParam = bcService.GetDataInterface(GeneralServiceDataInterfaces.gsGeneralDataParams) as GeneralDataParams;
                // Unlike the issue path, the lookup uses the item's "SUCode" value rather than
                // "Code".
                string sql = string.Format("SELECT \"Code\" FROM \"@CT_WMS_OSTU\" WHERE \"U_Code\" = N'{0}'", ((object)item["SUCode"])?.ToString().Replace("'", "''"));
                object value = conn.ExecuteScalar<string>(sql);
                generalDataParam.SetProperty("Code", value);
                var generalData = bcService.GetByParams(generalDataParam);
                generalData.SetProperty("U_Status", "C");
                bcService.Update(generalData);
            }

            cs.Dispose();
            if (conn.Company.GetLastErrorCode() > 0)
                throw new Exception($"Inventory register saving error with SAP code: {conn.Company.GetLastErrorCode()} and message: {conn.Company.GetLastErrorDescription()}");
        }
    }
}
